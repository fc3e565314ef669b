using UnityEngine;
using System;

[Serializable()]
public class ep202C2_Object_Behavior : MonoBehaviour {

	/// <summary>
	/// The first Update saves the base position and scale; SizeDown before that would set the scale
	/// to zero.
	/// </summary>
	private 	ep202C2ObjectSTATE 	gameSTATE = ep202C2ObjectSTATE.eStart;
	
	private 	Vector3 			myPosition;			// 物件原始位置
	private 	Vector3 			myScale;			// 物件原始大小
	
	private 	Boolean 			success_On_Stage;	// 正確判定
	
	private 	Boolean 			onSizeUp;			// 物件是否改變大小

	
	public 		GameObject			drag_SE;			// 拖曳時的音效

	
	
	public virtual void Start () {
		
	}
	

	

	
	/// <summary>
	/// 狀態控制器
	/// </summary>
	public virtual void 		GameState() {
		
		
		switch(gameSTATE) {

			// 無動作
			case ep202C2ObjectSTATE.eNothing:
				break;
			
			
			// 開始遊戲
			case ep202C2ObjectSTATE.eStart:
				
				/***** 物件初始座標  *****/
				SaveBasePosition();	
				
				/***** 物件初始大小  *****/
				SaveBaseScale();	
				
				/***** 正確的定義  *****/
				success_On_Stage	=	false;
				
				/***** 物件大小改變是否開啟  *****/
				Set_onSizeUp(true);
				
				
				gameSTATE	=	ep202C2ObjectSTATE.eNothing;
	
				break;
			
			
			// 滑鼠按下
			case ep202C2ObjectSTATE.eMouseDown:
				
				if( Get_onSizeUp() )	SizeUp(); 				// 物件變大檢查
				
					
				gameSTATE	=	ep202C2ObjectSTATE.eNothing;	// 回復無動作
				break;
			
			
			// 滑鼠抬起
			case ep202C2ObjectSTATE.eMouseUp:
				
				// Scale is reset at once; SizeDown first stops any SizeUp tween that still runs.
				SizeDown();										// 物件變小
				
				if( Get_onSizeUp() ){
					SizeDown();
					Drag_Sound(false); 							// 關閉音效
				}
					
				
				gameSTATE	=	ep202C2ObjectSTATE.eNothing;	// 回復無動作
				
				break;				
			
			
			// 滑鼠拖曳
			case ep202C2ObjectSTATE.eMouseDrag:
			
				if(  Get_onSizeUp()  ) Drag_Sound(true); 		// 移動音效
				
				gameSTATE	=	ep202C2ObjectSTATE.eNothing;	// 回復無動作
				
				break;
				
		}	// end switch
		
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
	/// 遊戲狀態控制器
	/// </summary>
	public virtual void 		Update () 
	{

		GameState(); 	// 設定狀態

	}

	
		
	
	
	/// <summary>
	/// 回到初始位置 
	/// </summary>
	public virtual void	gotoBackPosition()
	{
		
		// 移動到初始位置
		
		gameObject.collider.enabled	=	false; 	// 關閉平台碰撞  	
		
		// The collider is off while the object returns so it cannot trigger the platforms on the
		// way; Arrived turns it back on.
		iTween.MoveTo(  gameObject, iTween.Hash("position", myPosition,
										       	"time", 0.2f,
										       	"delay", 0,
										       	"oncomplete", "Arrived",
										       	"oncompletetarget", gameObject ) );
			
	}
	
	
	public virtual void		Arrived()
	{
		
		gameObject.collider.enabled = true;
		SizeDown();
		
	}
	
	
	/// <summary>
	/// 觸發地區判定
	/// </summary>
	/// <param name="other">
	/// A <see cref="Collider"/>
	/// </param>
	public virtual void 		OnTriggerEnter(Collider other)
	{
		
		// 是否放置在正確位置 是 剛剛所選擇的物件
		if(  other.gameObject.name == "platform_001_202_b" ||
			 other.gameObject.name == "platform_001_202_m" ||  
			 other.gameObject.name == "platform_001_202_s" ) 
			 
			success_On_Stage	=	true;
		
		
	}
	
	
	public virtual void 		OnTriggerExit(Collider other) 
	{
		
		success_On_Stage	=	false;
		
	}
	
	
	
	public virtual Boolean 		Get_success_On_Stage(){
		
		return 		success_On_Stage;
		
	}
	
	
	/// <summary>
	/// Raises the mouse down event.
	/// </summary>
	public virtual void OnMouseDown(){
		
		if( Time.timeScale == 0 ) return;
		
		gameSTATE	=	ep202C2ObjectSTATE.eMouseDown;		// 按下狀態
		
	}
		
	
	
	/// <summary>
	/// Raises the mouse up.
	/// </summary>
	public virtual void OnMouseUp(){
	
		if( Time.timeScale == 0 ) return;
	
		gameSTATE	=	ep202C2ObjectSTATE.eMouseUp;		// 抬起狀態
		
	}

	
	
	/// <summary>
	/// Raises the mouse drag.
	/// </summary>
	public virtual void OnMouseDrag(){
		
		if( Time.timeScale == 0 ) return;
		
		gameSTATE	=	ep202C2ObjectSTATE.eMouseDrag;		// 拖曳狀態
		
	}
	
	
	/// <summary>
	/// 物件變大
	/// </summary>
	public virtual void		SizeUp()
	{
		
		// Grows to 1.2 times the saved scale, e.g. 1 to 1.2, over 0.2 seconds.
		iTween.ScaleTo(gameObject, iTween.Hash("x", myScale.x*1.2f, "y", myScale.y*1.2f, "z", myScale.z*1.2f, "time", 0.2f, "delay", 0));
	
	}
	
	
	/// <summary>
	/// 物件恢復原大小 
	/// </summary>
	public virtual void		SizeDown()
	{
		// Stops any scale tween, then snaps straight back to the saved scale.
		iTween.Stop(gameObject, "scale");
		gameObject.transform.localScale	=	myScale;
		
	}
	
		
	
	
	/// <summary>
	/// 物件移動時發聲
	/// </summary>
	/// <param name='b'>
	/// 開啟時 true, 關閉時 false 
	/// </param>
	public virtual void 	Drag_Sound(Boolean b)
	{
		drag_SE.SetActive(b);
	}
	
	
	
	/// <summary>
	/// 物件大小改變檢查
	/// </summary>
	/// <param name='b'>
	/// A <see cref="System.Boolean"/>
	/// </param>
	public virtual void 	Set_onSizeUp(Boolean b){
		
		Debug.Log("Set_onSizeUp = " + b);
		
		onSizeUp	=	b;
	}
	
	/// <summary>
	/// 限制只改變一次大小檢查
	/// </summary>
	public virtual Boolean 	Get_onSizeUp() 
	{
		return 	onSizeUp; 	
	}
	

	
	
	public virtual void 	Disable_onSizeUp()
	{
		onSizeUp	=	false;
	}
	
	
}
