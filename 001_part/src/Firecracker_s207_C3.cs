/*
 * Runs one timed touch target for a firecracker. When enabled, it places a collider, a touch guide
 * and a colored guide at one spot, then grows the guide so a touch can be graded by how far the
 * guide has grown. If nobody touches it, the growth tween ends in CompleteFirecracker, which shows
 * the excellent-zone line, shrinks both guides and then destroys the object through ReSetObject. A
 * touch instead reaches HitAction, which halts the tweens, lets Result grade the guide's current
 * scale and spawn text and a firework, and destroys the object at once. The position, color index
 * and effect name are kept in fields so that both paths use the same values.
 */
using UnityEngine;

public class Firecracker_s207_C3 : MonoBehaviour {
	
	/// <summary>
	/// When set, the target stays at this object's own position instead of a random one.
	/// </summary>
	public bool isCombo;
	public GameObject touchGuideLine;
	public GameObject excellentZoneGuideLine;
	public GameObject[] text;
	public GameObject[] textReaction;
	
	public GameObject ObjectsContainer;
	/// <summary>
	/// Only range[0] and range[3] are read, as opposite corners of the area used for random
	/// placement.
	/// </summary>
	public Transform[] range;
	
	public GameObject success_sound;
	public GameObject fail_sound;
	
	private Vector2 nowPosition;
	
	public GameObject colliderObject;
	
	private GameObject nowEffect;
	private string nowEffectString;
	/// <summary>
	/// Indexed by the color index, so the entries must follow the order of arrColor, with one entry
	/// per color.
	/// </summary>
	public GameObject[] nowGuideObject;
	private Transform tmpEffect;
	
	private string[] arrFigure = { "Circle", "Heart", "Star"};
	private string[] arrColor = { "Blue", "Green", "Purple", "Red", "Yellow"};
	private string[] arrSize = { "Large", "Medium", "Small"};
	
	private int nowColorNumber;
	
	void OnEnable()
	{
		// Each enable starts a new round, so a clone begins its guide animation as soon as it is
		// activated.
		CreateFirecracker();
	}
	
	void OnDisable()
	{
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/******************************** 함수 시작 ********************************/
	public void CreateFirecracker()
	{
		// 콤보 불꽃놀이가 아니면 위치 랜덤
		if (isCombo)
			nowPosition = new Vector2(transform.position.x, transform.position.y);
		else
			nowPosition = new Vector2(Random.Range(range[0].position.x, range[3].position.x), Random.Range(range[0].position.y, range[3].position.y));
		
		// 불꽃놀이 프리팹이름
		string figure = arrFigure[Random.Range(0, arrFigure.Length)];
		nowColorNumber = Random.Range(0, arrColor.Length);
		string color = arrColor[nowColorNumber];
		
		// 가이드 프리팹이름
		string nowGuideString = color + "Guide";
		// Holds figure plus color, such as HeartRed; Result appends the size to build the name of
		// the child to look up.
		nowEffectString = figure + color;
		
		// 이펙트 및 가이드 위치 지정
		colliderObject.transform.position = new Vector3(nowPosition.x, nowPosition.y, colliderObject.transform.position.z);
		touchGuideLine.transform.position = new Vector3(nowPosition.x, nowPosition.y, touchGuideLine.transform.position.z);
		excellentZoneGuideLine.transform.position = new Vector3(nowPosition.x, nowPosition.y, excellentZoneGuideLine.transform.position.z);
		
		// 기존 가이드 보이기
		touchGuideLine.SetActive(true);
		
		// 지시 가이드 보이기
		nowGuideObject[nowColorNumber].gameObject.transform.position = new Vector3(nowPosition.x, nowPosition.y, nowGuideObject[nowColorNumber].gameObject.transform.position.z);
		
		//애니메이션
		
		iTween.ScaleTo(nowGuideObject[nowColorNumber].gameObject, iTween.Hash("scale", new Vector3(10f, 10f, 10f), "easeType", "linear", "time", 1, 
					"oncomplete", "CompleteFirecracker", "oncompletetarget", gameObject ));
	}

	/// <summary>
	/// Called by iTween when the guide reaches scale 10 without a touch. The excellent line is
	/// shown briefly while both guides shrink to zero over 0.2 s after a 0.2 s wait, and the
	/// guide's tween then calls ReSetObject.
	/// </summary>
	public void CompleteFirecracker()
	{
		excellentZoneGuideLine.SetActive(true);
		touchGuideLine.SetActive(false);
		
		iTween.ScaleTo(nowGuideObject[nowColorNumber].gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "easeType", "linear", "time", 0.2f, "delay", 0.2f, 
					"oncomplete", "ReSetObject", "oncompletetarget", gameObject ));
		iTween.ScaleTo(excellentZoneGuideLine.gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "easeType", "linear", "time", 0.2f, "delay", 0.2f ));
	}
	
	public void ReSetObject()
	{
		Destroy(this.gameObject);
	}
		
	/// <summary>	플레이어가 터치했을때 결과 반응	</summary>
	public void Result()
	{
		// Freezes the guide so that its scale at the moment of the touch decides the grade.
		iTween.Stop(nowGuideObject[nowColorNumber].gameObject);
		
		// A scale x of 9 or more gives Large, 7 up to just below 9 gives Medium, and anything
		// lower gives Small; for example, 8.2 yields Medium and an effect name such as
		// HeartRedMedium.
		if( nowGuideObject[nowColorNumber].gameObject.transform.localScale.x >= 9)
		{
			nowEffectString += "Large";
			textReaction[0].gameObject.SetActive(true);
			// The grade text is cloned at z 5, rises 5 units after 0.3 s and is removed after 1 s.
			GameObject text_object = (GameObject)Instantiate( text[0].gameObject, new Vector3(nowPosition.x, nowPosition.y, 5.0f), text[0].gameObject.transform.rotation );
			text_object.gameObject.SetActive(true);
			iTween.MoveTo(text_object.gameObject, iTween.Hash("position", new Vector3(text_object.transform.position.x, text_object.transform.position.y + 5f, text_object.transform.position.z), "time", 0.7f, "delay", 0.3f, "easeType", iTween.EaseType.easeOutExpo));
			Destroy(text_object, 1);
		}
		else if (nowGuideObject[nowColorNumber].gameObject.transform.localScale.x < 9 && nowGuideObject[nowColorNumber].gameObject.transform.localScale.x >= 7)
		{
			nowEffectString += "Medium";
			textReaction[1].gameObject.SetActive(true);
			GameObject text_object = (GameObject)Instantiate( text[1].gameObject, new Vector3(nowPosition.x, nowPosition.y, 5.0f), text[1].gameObject.transform.rotation );
			text_object.gameObject.SetActive(true);
			iTween.MoveTo(text_object.gameObject, iTween.Hash("position", new Vector3(text_object.transform.position.x, text_object.transform.position.y + 5f, text_object.transform.position.z), "time", 0.7f, "delay", 0.3f, "easeType", iTween.EaseType.easeOutExpo));
			Destroy(text_object, 1);
		}
		else
		{
			nowEffectString += "Small";
			textReaction[2].gameObject.SetActive(true);
			GameObject text_object = (GameObject)Instantiate( text[2].gameObject, new Vector3(nowPosition.x, nowPosition.y, 5.0f), text[2].gameObject.transform.rotation );
			text_object.gameObject.SetActive(true);
			iTween.MoveTo(text_object.gameObject, iTween.Hash("position", new Vector3(text_object.transform.position.x, text_object.transform.position.y + 5f, text_object.transform.position.z), "time", 0.7f, "delay", 0.3f, "easeType", iTween.EaseType.easeOutExpo));
			Destroy(text_object, 1);
		}
		// The effect is a child of ObjectsContainer whose name must match figure, color and size
		// exactly.
		tmpEffect = ObjectsContainer.gameObject.transform.FindChild(nowEffectString);
		
		nowEffect = (GameObject)Instantiate( tmpEffect.gameObject, new Vector3(nowPosition.x, nowPosition.y, tmpEffect.gameObject.transform.position.z), Quaternion.identity );
		
		if (nowEffect)
		{
			success_sound.SetActive(true);
			nowEffect.SetActive(true);
			
			Destroy(nowEffect, 3);	// 파티클 지연시간이 최대 3초일 경우 	
		}
		else
			Debug.Log("//////////////////nowEffect/////////////////////// " + nowEffectString);
	}
	
	///<summary>	터치했을 때 일어나는 동작	</summary>
	public void HitAction()
	{
		// Both tweens are stopped first so that neither completion callback runs on this object
		// after the touch.
		iTween.Stop(nowGuideObject[nowColorNumber].gameObject);
		iTween.Stop(excellentZoneGuideLine.gameObject);
		Result();
		// The object is destroyed right after the result; the spawned text and effect are separate
		// clones and time out on their own.
		ReSetObject();
	}
	/******************************** 함수 끝 ********************************/
}
