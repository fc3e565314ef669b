/*
 * Runs a round on two 3x3 boards. CreateQuestion shuffles the question order and lays the user and
 * rooster cards into slots, retrying until the layouts pass the line checks, then moves the cards
 * out. A tap on the user card matching the current answer stamps its slot and the rooster slot
 * with the same ID. It then either requests another spin or ends once three stamped user cards
 * fill a row or column. Cards and checks share state through SlotPoint IDs written in
 * SetIDAndPosition.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameController_e109W2G1 : MonoBehaviour
{
	
	public Touch_Controller_Multi touchController;
	public GameObject[] userItem;
	public GameObject[] roosterItem;
	public Transform[] userPosition;
	public Transform[] roosterPosition;
	public QuestionManager_e109W2G1 questionManager;
	public int[] userQuestionArray = new int[0];
	public int[] roosterQuestionArray = new int[0];
	public GameObject[] stamp;
	public GameObject dialogSuccess;
	public GameObject[] dialogFail;
	public GameObject dialogEnd;
	public GameObject[] line;
	public Transform[] guideHand;
	public GameObject guideHandParent;
	public GameObject backPlane;
	public GameObject soundStartCard;
	
	/// <summary>
	/// With slots numbered row by row, these six triples are the three rows and then the three
	/// columns. CheckSuccess uses a triple's position as the index into line.
	/// </summary>
	private int[] checkArray = new int[] {0,1,2,3,4,5,6,7,8,  0,3,6,1,4,7,2,5,8};
	
	/// <summary>
	/// The two diagonals, used only to reject layouts.
	/// </summary>
	private int[] checkBadArray = new int[] {0,4,8, 2,4,6};
	
	private int _SLOTTOTALCOUNT = 9;
	
	private GameObject[] successStar = new GameObject[3];

	public virtual void  Start (){
		
	}
	
	public virtual void  Update (){
		
	}
	

	public virtual void  CreateQuestion (){
		// SetSlotPosition must run before CheckQuestion, because CheckQuestion reads
		// userQuestionArray.
		bool retry = true;
		while(retry){
			questionManager.CreateQuestion();
			SetSlotPosition();
			if(CheckQuestion()) retry = false;
		}
		soundStartCard.SetActive(true);
		Invoke("GotoBasePosition", 1);
	}
	
	/// <summary>
	/// The user board must have exactly one row or column whose three slots all hold an ID of 0 or
	/// more. The rooster board must have none, and neither board may have such a diagonal.
	/// </summary>
	public virtual void  SetSlotPosition (){
		bool retry = true;
		bool limit = true;
		int safety = 0;
		while(retry){
			userQuestionArray = Shuffle(_SLOTTOTALCOUNT);
			SetIDAndPosition("user");
			if(CheckPosition(1, "user") == limit && !CheckDiagonalPosition("user")) retry = false;
			safety += 1;
			// After 100 tries the last shuffle is kept even if it failed.
			if(safety >= 100) {
				retry = false;
				print("==============userQuestionArray==============");
			}
		}
		
		retry = true;
		safety = 0;
		while(retry){
			roosterQuestionArray = Shuffle(_SLOTTOTALCOUNT);
			SetIDAndPosition("rooster");
			if(CheckPosition(0, "rooster") == limit && !CheckDiagonalPosition("rooster")) retry = false;
			safety += 1;
			if(safety >= 100) {
				retry = false;
				print("==============roosterQuestionArray==============");
			}
		}

	}
	
	/// <summary>
	/// userQuestionArray[i] is the card in slot i. That card takes slot i as its base position
	/// (and, for the user board, guide hand i), and the slot takes the card's ID.
	/// </summary>
	public virtual void  SetIDAndPosition ( string  s   ){
		int i = 0;
		switch(s.ToString()){
			case "user":
				for(i = 0; i < _SLOTTOTALCOUNT; i ++){
					(userItem[userQuestionArray[i]].GetComponent(typeof(CellItem_e109W2G1)) as CellItem_e109W2G1).SetBasePosition(userPosition[i]);
					(userItem[userQuestionArray[i]].GetComponent(typeof(CellItem_e109W2G1)) as CellItem_e109W2G1).SetGuideHand(guideHand[i]);
					userPosition[i].gameObject.SendMessage("SetID", (userItem[userQuestionArray[i]].GetComponent(typeof(CellItem_e109W2G1)) as CellItem_e109W2G1).GetID());
				}
				break;
			case "rooster":
				for(i = 0; i < _SLOTTOTALCOUNT; i ++){
					(roosterItem[roosterQuestionArray[i]].GetComponent(typeof(CellItem_e109W2G1)) as CellItem_e109W2G1).SetBasePosition(roosterPosition[i]);
					roosterPosition[i].gameObject.SendMessage("SetID", (roosterItem[roosterQuestionArray[i]].GetComponent(typeof(CellItem_e109W2G1)) as CellItem_e109W2G1).GetID());
				}
				break;
		}		
	}
	
	/// <summary>
	/// Returns true only when the number of triples with all three slot IDs at 0 or more equals
	/// limit. For example, if only slots 3, 4 and 5 qualify, triple {3,4,5} counts and the count is
	/// 1.
	/// </summary>
	public virtual bool  CheckPosition ( int  limit , string  target   ){
		int count = 0;
		int filledSlots = 0;
		int i = 0;
		int j = 0;
		for(i = 0; i < checkArray.Length; i += 3){
			filledSlots = 0;
			for(j = i; j < i + 3; j ++){
				switch(target.ToString()){
					case "user":
						if((userPosition[checkArray[j]].GetComponent(typeof(SlotPoint_e109W2G1)) as SlotPoint_e109W2G1).GetID() >= 0) filledSlots += 1;
						break;
					case "rooster":
						if((roosterPosition[checkArray[j]].GetComponent(typeof(SlotPoint_e109W2G1)) as SlotPoint_e109W2G1).GetID() >= 0) filledSlots += 1;
						break;
				}
			}
			if(filledSlots >= 3) count += 1;
		}
		return (count != limit ? false : true);		
	}
	
	public virtual bool  CheckDiagonalPosition ( string  target   ){
		int count = 0;
		int filledSlots = 0;
		int i = 0;
		int j = 0;
		for(i = 0; i < checkBadArray.Length; i += 3){
			filledSlots = 0;
			for(j = i; j < i + 3; j ++){
				switch(target.ToString()){
					case "user":
						if((userPosition[checkBadArray[j]].GetComponent(typeof(SlotPoint_e109W2G1)) as SlotPoint_e109W2G1).GetID() >= 0) filledSlots += 1;
						break;
					case "rooster":
						if((roosterPosition[checkBadArray[j]].GetComponent(typeof(SlotPoint_e109W2G1)) as SlotPoint_e109W2G1).GetID() >= 0) filledSlots += 1;
						break;
				}
			}
			if(filledSlots >= 3) count += 1;
		}
		return (count <= 0 ? false : true);		
	}
	
	/// <summary>
	/// lineIndex is the index of the line being checked, so line[lineIndex] is the drawn line.
	/// successStar takes the three stamped cards of the first completed line.
	/// </summary>
	public virtual bool  CheckSuccess (){
		// A slot counts only if its card has already run SuccessAction.
		bool success = true;
		int count = 0;
		int lineIndex = 0;
		int i = 0;
		int j = 0;
		GameObject tempItem;
		for(i = 0; i < checkArray.Length; i += 3){
			count = 0;
			for(j = i; j < i + 3; j ++){
				tempItem = null;
				// The last card with a matching ID wins, and every slot ID must match some card
				// because tempItem is used next.
				foreach(GameObject ui in userItem){
					if((ui.gameObject.GetComponent(typeof(CellItem_e109W2G1)) as CellItem_e109W2G1).GetID() == (userPosition[checkArray[j]].GetComponent(typeof(SlotPoint_e109W2G1)) as SlotPoint_e109W2G1).GetID()) tempItem = ui.gameObject;
				}
				if((tempItem.GetComponent(typeof(CellItem_e109W2G1)) as CellItem_e109W2G1).GetSuccessBoolean() == success) successStar[count ++] = tempItem;
			}
			if(count >= 3){
				StartCoroutine(ActiveLine(lineIndex));
				return true;
			}
			// The first six entries of line must follow the triple order of checkArray.
			lineIndex ++;
		}
		return false;
	}
	
	/// <summary>
	/// Runs 0.8 seconds after CheckSuccess has already returned true, then shows the line and
	/// pulses the three cards.
	/// </summary>
	public virtual System.Collections.IEnumerator ActiveLine ( int  i  ){
		yield return new WaitForSeconds (0.8f);
		line[i].SetActive(true);
		foreach(GameObject s in successStar) s.SendMessage("UpDownScale");
	}
	
	/// <summary>
	/// Flags the cards whose IDs are questions 0 to 2, then looks up each triple's cards through
	/// userQuestionArray.
	/// </summary>
	public virtual bool  CheckQuestion (){
		bool success = true;
		int count = 0;
		int i = 0;
		int j = 0;
		for(i = 0; i < 3; i ++){
			foreach(GameObject ui in userItem){
				if((ui.GetComponent(typeof(CellItem_e109W2G1)) as CellItem_e109W2G1).GetID() == questionManager.ReturnQuestion(i)) (ui.GetComponent(typeof(CellItem_e109W2G1)) as CellItem_e109W2G1).SetCheckBoolean(true);
			}
		}
		// If those three cards sit in slots 0, 1 and 2, the first triple counts 3 and the layout
		// is rejected.
		for(i = 0; i < checkArray.Length; i += 3){
			count = 0;
			for(j = i; j < i + 3; j ++){
				if((userItem[userQuestionArray[checkArray[j]]].GetComponent(typeof(CellItem_e109W2G1)) as CellItem_e109W2G1).GetCheckBoolean() == success) count ++;		
			}
			// The flags are cleared so the next attempt starts fresh. On acceptance they stay set.
			if(count >= 3){
				ClearCheckBoolean();
				return false;
			}
		}
		return true;
	}
	
	public virtual void  ClearCheckBoolean (){
		foreach(GameObject ui in userItem){
			ui.SendMessage("SetCheckBoolean", false);
		}
	}
	
	public virtual void  GotoBasePosition (){
		foreach(GameObject ui in userItem) ui.SendMessage("GotoBasePosition");
		foreach(GameObject up in roosterItem) up.SendMessage("GotoBasePosition");
	}
	
	public virtual void  HitObject ( Transform  t   ){
		
	}	
	
	public virtual void  NULLHitObject (){

	}
	
	public virtual void  TouchPositionFeedback ( Vector3  v   ){

	}
	
	public virtual void  DragObject (  Transform  t  ){
		
	}	
	
	/// <summary>
	/// A card counts as correct only if it is tagged UFO, owned by the user and carries the current
	/// answer's ID. Any other tap except BlackPlane opens one random fail dialog.
	/// </summary>
	public virtual void  ActionObject (  Transform  t  ){
		if(t.gameObject.name == "BlackPlane") return;
		if(t.gameObject.tag == "UFO" && (t.gameObject.GetComponent(typeof(CellItem_e109W2G1)) as CellItem_e109W2G1).GetOwner() == "user" && (t.gameObject.GetComponent(typeof(CellItem_e109W2G1)) as CellItem_e109W2G1).GetID() == questionManager.nowCorrectAnswer()){
			backPlane.SetActive(false);
			dialogSuccess.SetActive(true);
			touchController.Disable_Touch();
			t.gameObject.SendMessage("SuccessAction");
			// This is the slot Transform assigned in SetIDAndPosition, so setting z to 2.8 moves
			// the slot itself before stamp 0 goes there.
			Transform tempObject = (t.gameObject.GetComponent(typeof(CellItem_e109W2G1)) as CellItem_e109W2G1).GetBasePosition();
			Vector3 tempPosition = tempObject.transform.position;
			tempPosition.z = 2.8f;
			tempObject.transform.position = tempPosition;
			stamp[0].SendMessage("GotoTargetPositionRotation", tempObject);
			SetRoosterStarMark((t.gameObject.GetComponent(typeof(CellItem_e109W2G1)) as CellItem_e109W2G1).GetID());
			SetRoosterStamp((t.gameObject.GetComponent(typeof(CellItem_e109W2G1)) as CellItem_e109W2G1).GetID());
			// Spins again after two seconds unless a row or column is complete.
			if(!CheckSuccess()) Invoke("StartSpin", 2);
			else End();
		}else dialogFail[Random.Range(0, dialogFail.Length)].SetActive(true);
	}
	
	public virtual void  StartSpin (){
		questionManager.StartSpin();
	}
	
	public virtual void  SetRoosterStarMark ( int  i   ){
		foreach(GameObject ui in roosterItem){
			if((ui.gameObject.GetComponent(typeof(CellItem_e109W2G1)) as CellItem_e109W2G1).GetID() == i) ui.SendMessage("SuccessAction");
		}
		
	}

	public virtual void  SetRoosterStamp ( int  i   ){
		foreach(GameObject ui in roosterItem){
			if((ui.gameObject.GetComponent(typeof(CellItem_e109W2G1)) as CellItem_e109W2G1).GetID() == i) {
				Transform tempObject = (ui.gameObject.GetComponent(typeof(CellItem_e109W2G1)) as CellItem_e109W2G1).GetBasePosition();
				Vector3 tempPosition = tempObject.transform.position;
				tempPosition.z = 2.8f;
				tempObject.transform.position = tempPosition;
				stamp[1].SendMessage("GotoTargetPositionRotation", tempObject);
			}
		}
	}

	public virtual void  PlayGuideHand (){
		guideHandParent.SetActive(true);
	}
	
	public virtual void  End (){
		dialogEnd.SetActive(true);
	}
	
	/// <summary>
	/// Returns a permutation of 0 to size-1 by swapping each position i with an index from
	/// Random.Range(0, i), whose integer upper bound is exclusive.
	/// </summary>
	public virtual int [] Shuffle ( int  size   ){
		int[] order = new int[size];
		int rand;
		int i;
		int temp;
		for(i = 0; i < size; i ++) order[i] = i;
		for(i = 0; i < order.Length; i ++){
			rand = Random.Range(0, i);
			temp = order[rand];
			order[rand] = order[i];
			order[i] = temp;
		}
		return order;
	}

}
