using UnityEngine;

public class moveTextureOffset: MonoBehaviour {

	public float scrollSpeed;  // 텍스춰 스크롤 속도
	public GameObject gm;
	
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
		// 게임 중일때만 이동한다.
		if( ( (snowMobileGameManager)gm.GetComponent(typeof(snowMobileGameManager)) ).GetGamePlay()  ) {		
			// The offset comes from absolute time, so the texture jumps rather than resuming when
			// play restarts.
			float newOffset = Time.time * scrollSpeed * (-1);
			renderer.material.SetTextureOffset ("_MainTex", new Vector2( newOffset, 0));		
		}
	}
	
	public float GetScrollSpeed() {
		return scrollSpeed;
	}
	
	public void SetScrollSpeed( float newValue ) {
		scrollSpeed = newValue;
	}
	
}
