using UnityEngine;
using System;

[Serializable()]
public class ep202C2_Stage : MonoBehaviour {

	private 	ep202C2StageSTATE 	gameSTATE 	= 	ep202C2StageSTATE.eStart;

	private 	Vector3 			myPosition;			// 物件原始位置
	private 	Vector3 			myScale;			// 物件原始大小
		
	public virtual void Start () {
		
	}
	
	public virtual void Update () {
		
		GameState();	// 設定狀態
		
	}

	/// <summary>
	/// 狀態控制器
	/// </summary>
	public virtual void 		GameState() {
		
		
		switch(gameSTATE) {

			// 無動作
			case ep202C2StageSTATE.eNothing:
				break;
			
			
			// 開始遊戲
			case ep202C2StageSTATE.eStart:
				
				// 初始座標,大小
				SaveBasePosition();	
				SaveBaseScale();	
				
				
				gameSTATE	=	ep202C2StageSTATE.eNothing;
	
				break;
			
			// 觸發
			case ep202C2StageSTATE.eOnTriggerEnter:
				
				SizeUp();
				
				gameSTATE	=	ep202C2StageSTATE.eNothing;
				break;
			
			
			// 離開觸發區
			case ep202C2StageSTATE.eOnTriggerExit:
				
				SizeDown();
				
				gameSTATE	=	ep202C2StageSTATE.eNothing;
				
				break;
				
		}	// end switch
		
	}
	
	
	
	
	/// <summary>
	/// 觸發感應開始
	/// </summary>
	/// <param name='other'>
	/// A <see cref="Collider"/>
	/// </param>
	public virtual void 		OnTriggerEnter(Collider other) {
		
		// The trigger only sets the state; the resize happens in the next Update, and a later
		// event in the same frame replaces this one.
		gameSTATE	=	ep202C2StageSTATE.eOnTriggerEnter;	
		
	}
	
	
	/// <summary>
	/// 觸發感應結束 
	/// </summary>
	/// <param name='other'>
	/// A <see cref="Collider"/>
	/// </param>
	public virtual void 		OnTriggerExit(Collider other) {
		
		gameSTATE	=	ep202C2StageSTATE.eOnTriggerExit;	
		
	}
	
	
	/// <summary>
	/// 儲存物件初始座標
	/// </summary>
	public virtual	void	SaveBasePosition()
	{
		
		myPosition	=	gameObject.transform.position;		
		
	}
	
	
	/// <summary>
	/// 儲存物件初始大小
	/// </summary>
	public virtual void		SaveBaseScale()
	{
		
		myScale		=	gameObject.transform.localScale;
		
	}
	
	
	/// <summary>
	/// 觸發感應平台縮小
	/// </summary>
	public virtual void SizeDown() {
		
		// Tweens back to the scale saved at start over 0.3 seconds.
		iTween.ScaleTo(gameObject, myScale, 0.3f);
		
	}
	
	/// <summary>
	/// 觸發感應平台放大
	/// </summary>
	public virtual void SizeUp() 	{
		
		// Widens to 1.25 times on x and z while the height stays the same, e.g. 2 becomes 2.5.
		iTween.ScaleTo(gameObject, iTween.Hash("x", myScale.x*1.25f, "y", myScale.y*1.0f, "z", myScale.z*1.25f, "time", 0.3f, "delay", 0));

	}

}
