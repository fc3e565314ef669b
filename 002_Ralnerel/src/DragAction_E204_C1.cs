/*
 * Handles one draggable item source and the item dragged from it. While the controller's
 * isActiveItem is set, this object pulses between scale 1.0 and 1.2; ActionStart takes the created
 * item, records its base scale and turns on its trail, and the item pulses while isTargetPoint is
 * set. ActionEnd either hands the item and the hit target point to the controller when the hit
 * carries the TargetPoint tag, or plays the fail sound and asks target to remove the selection.
 */
using UnityEngine;

public class DragAction_E204_C1 : MonoBehaviour {
	
	
	public GameObject GameController;
	public GameObject target;

	private RaycastHit hit;

	public GameObject AddItem;
	public bool isTargetPoint;
	public bool isAddItem;

	private GameObject TargetPoint;

	private Vector3 scaleAddItem;
	private float scaleSize = 0.3f;
	private float scaleSize2 = 0.4f;

	public bool isLarger= true;
	public bool isLarger_TargetPoint= true;




	// Use this for initialization
	void Start () {
		isLarger= true;
		isLarger_TargetPoint = true;
		isTargetPoint = false;
		isAddItem = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	
		//select item trigger action - swing
		if(GameController.GetComponent<GameController_E204_C1>().isActiveItem)
		{
			if(isLarger)
			{	
				
				// Grows by 0.3 per second, so 1.0 to 1.2 takes about 0.67 seconds before the
				// shrink phase starts.
				this.transform.localScale = this.transform.localScale + Vector3.one*Time.deltaTime*scaleSize;
				
				if(this.transform.localScale.x >= 1.2f)
				{
					
					isLarger = false;
				}
			}
			else
			{
				
				this.transform.localScale = this.transform.localScale - Vector3.one*Time.deltaTime*scaleSize;
				
				if(this.transform.localScale.x <= 1.0f)
				{
					isLarger = true;
				}
				
			}
		}else{

			if(this.transform.localScale.x != 1.0f){
				this.transform.localScale = Vector3.one;
			}
		}

		
		if(AddItem != null &&isTargetPoint && !isAddItem)
		{
			if(isLarger_TargetPoint)
			{	

				// Pulses relative to the base scale recorded in ActionStart: a base of 0.5 grows
				// by 0.2 per second up to 0.6, then shrinks back to 0.5.
				AddItem.transform.localScale = AddItem.transform.localScale + scaleAddItem*Time.deltaTime*scaleSize2;
		
				if(AddItem.transform.localScale.x >= scaleAddItem.x*1.2f)
				{
					
					isLarger_TargetPoint = false;
				}
			}
			else
			{
				
				AddItem.transform.localScale = AddItem.transform.localScale - scaleAddItem*Time.deltaTime*scaleSize2;
		
				if(AddItem.transform.localScale.x <= scaleAddItem.x)
				{
					isLarger_TargetPoint = true;
				}
				
			}
		}else{

			// When the item is not pulsing it is snapped back to its recorded base scale.
			if(AddItem != null)
			{
				if(AddItem.transform.localScale.x != scaleAddItem.x)
				{
					AddItem.transform.localScale = scaleAddItem;
				}
			}
		}
	}
	
	void ActionStart(GameObject createItem)
	{
		Debug.Log("DragAction :: ActionStart");
		if(GameController.GetComponent<GameController_E204_C1>().isNotAddItem){
			target.SendMessage("RemoveSelectItem",SendMessageOptions.DontRequireReceiver);
		}
		//element
		AddItem = createItem;

		// Recorded before any pulsing so both pulse phases and the resets return to the item's own
		// size.
		scaleAddItem = AddItem.transform.localScale;
		isAddItem = false;

		Debug.Log("AddItem Add scale =" + AddItem.transform.localScale);

		// The created item must have a child named eff_startrail, or these lookups fail with a
		// null reference.
		createItem.transform.FindChild("eff_startrail").gameObject.SetActive(true);

		createItem.transform.FindChild("eff_startrail").gameObject.particleEmitter.emit = true;
		
		this.GameController.SendMessage("DeActiveEffHand");

		this.GameController.GetComponent<GameController_E204_C1>().isActiveItem =false;
		
		this.GameController.GetComponent<GameController_E204_C1>().SoundItemDrag.Play();
	}
	
	void ActionEnd(RaycastHit hit)
	{

		if(hit.transform.gameObject.CompareTag("TargetPoint"))
		{
			
			Debug.Log("DragAction :: ActionEnd TargetPoint TargetName =" + hit.transform.gameObject.name);
			
			TargetPoint = hit.transform.gameObject;
			
			AddItem.transform.FindChild("eff_startrail").localPosition = new Vector3(0,0,0);
			AddItem.transform.FindChild("eff_startrail").gameObject.particleEmitter.emit = false;

			isAddItem = true;
			AddItem.transform.localScale =scaleAddItem;
			this.GameController.GetComponent<GameController_E204_C1>().AddItem = AddItem;
			this.GameController.GetComponent<GameController_E204_C1>().targetPoint = TargetPoint;
			
			this.GameController.SendMessage("ActionStart");
			
			this.GameController.GetComponent<GameController_E204_C1>().soundItemSet.Play();
			
			// Clearing AddItem ends the pulse handling in Update for the placed item.
			AddItem = null;
		}
		else
		{

			Debug.Log("ActionEnd :: TargetPoint is NULL");

			// This branch also reads AddItem, so ActionEnd needs a prior ActionStart.
			Debug.Log("AddItem Remove scale =" + AddItem.transform.localScale);

			TargetPoint = null;
			
			this.GameController.GetComponent<GameController_E204_C1>().SoundItemFail.Play();
			
			target.SendMessage("RemoveSelectItem",SendMessageOptions.DontRequireReceiver);
			
		}
	}
	
	void EnableScaleAction()
	{
		isTargetPoint = true;
	}
	
	void DisableScaleAction()
	{
		isTargetPoint = false;
	}
	
	void ActionIng_Miss()
	{
		isTargetPoint = false;

		Debug.Log("ActionIng_Miss TargetPoint is false");
	}
}
