using UnityEngine;

/// <summary>
/// Row of balloon icons that fills in as correct balloons are popped. The bar rises at stage start
/// and lowers again once it is full.
/// </summary>
public class UI_Icon_s207C2 : MonoBehaviour {
	
	public GameObject[] balloon_icon;
	private int count = 0;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/******************************** 함수 시작 ********************************/
	/// <summary>	Spine 튀어나오기	</summary>
	public void RisingUI()
	{
		iTween.MoveTo(gameObject, iTween.Hash("x", 0.0f, "y", -10.0f, "z", -8.0f, "time", 1, "delay", 0));
	}
	
	/// <summary>	Spine 집어넣기	</summary>
	public void DownUI()
	{
		// The bar drops 0.4 units below its raised height. The 1-second delay lets the last icon's
		// 0.3-second bounce finish first.
		iTween.MoveTo(gameObject, iTween.Hash("x", 0.0f, "y", -10.4f, "z", -8.0f, "time", 1, "delay", 1 ));
	}
	
	public void GetBalloon()
	{
		// Each call fills the next icon in order, so icons fill one per call in array order.
		iTween.ScaleTo(balloon_icon[count++].gameObject, iTween.Hash("x",0.5f, "y",0.5f, "z",0.5f, "time",0.3f, "delay",0, "easetype","easeOutBounce" ));	
		
		if (count >= balloon_icon.Length)
			DownUI();
	}
	/******************************** 함수 끝 ********************************/
}
