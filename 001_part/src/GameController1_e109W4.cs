/*
 * Runs a matching round over pairs of pieces. The first tapped piece is locked in and its letter
 * dialog is shown. The piece is then sent to the center. A second tap is compared by the number
 * from Object1_e109W4.GetNumber. A match sends both pieces to the left and right center points,
 * shows a random success dialog and plays the success sound half a second later. It also counts
 * toward eight completions, after which the end dialog appears. A mismatch shows a random fail
 * dialog and turns touch back on.
 */
using UnityEngine;

[System.Serializable]
public class GameController1_e109W4 : MonoBehaviour
{
    public Touch_Controller_Multi touchController;

    public GameObject[] dialogSuccess;
    public GameObject[] dialogFail;
    public GameObject dialogEnd;
    public GameObject dialogPair;

    public Transform centerLeftPoint;
    public Transform centerRightPoint;

    public GameObject[] dialogSuccessAlphabet;

    public GameObject soundSuccess;

    /// <summary>
    /// Holds the first and second picks; the constructor sizes it to two.
    /// </summary>
    private GameObject[] selectObject;

    /// <summary>
    /// 0 means waiting for the first pick and 1 means waiting for the second. It is reset to 0
    /// after a match but left at 1 after a mismatch, so the next tap is compared against the same
    /// first piece.
    /// </summary>
    private int selectCount;
    private int goodNumber;

    /// <summary>
    /// Number of matches needed before End is called.
    /// </summary>
    private int TOTALCOMPLETECOUNT= 8;
    private int completeCount;


    public GameController1_e109W4()
    {
		selectObject=new GameObject[2];
    }
    // Use this for initialization
    public virtual void Start()
    {
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

   public virtual void HitObject(Transform t)
    {
       //만약 현재 터치가 배경이라면(Empty)
		if(((t).gameObject).name=="collider"){
			// A tap on the object named "collider", the background, changes nothing.
			return;
		}


       //zero인덱스 객체가 터치가 될 때
       if (selectCount <= 0)
       {
            selectCount++;
            //이 오브젝트를 터치 못하도록 한다 ... 
            //중요
            touchController.Disable_Touch();
           
            selectObject[0] = ((t).gameObject);

            // The piece's number is used as an index into dialogSuccessAlphabet, so every piece
            // number must be a valid index there.
            dialogSuccessAlphabet[((Object1_e109W4)((t).gameObject.GetComponent(typeof(Object1_e109W4)))).GetNumber()].SetActive(true);

            selectObject[0].SendMessage("GotoPositionAlone");

       }
		//first인덱스 객체가 터치될 때
	 	else{
			//번호가 일치하면
			if(((Object1_e109W4)selectObject[0].GetComponent(typeof(Object1_e109W4))).GetNumber()==((Object1_e109W4)((t).gameObject.GetComponent(typeof(Object1_e109W4)))).GetNumber()){
                //인덱스 설정
             selectObject[1]=((t).gameObject);

                dialogSuccess[Random.Range(0, dialogSuccess.Length)].SetActive(true);
                // The success sound starts 0.5 s after the success dialog.
                Invoke("PlaySoundSuccess", 0.5f);

                //서로의 위치로 각각 이동하헤~!!!
                selectObject[0].SendMessage ("GotoPositionPair",centerLeftPoint);		
                selectObject[1].SendMessage ("GotoPositionPair",centerRightPoint);		


                selectCount = 0;

                // Example: the eighth match brings completeCount to 8, which reaches
                // TOTALCOMPLETECOUNT and shows the end dialog.
                this.completeCount = this.completeCount + 1;
                if (this.completeCount >= this.TOTALCOMPLETECOUNT) End();



            }
            //다를경우
            else
            {
                // selectCount stays 1 and selectObject[0] is kept, so the player only picks a new
                // second piece.
                dialogFail[Random.Range(0, dialogFail.Length)].SetActive(true);
                touchController.Enable_Touch();
                				
			}		
		}

    }


    public virtual void NULLHitObject()
    {
       
        //빈배경을 터치했을때					
    }

    public virtual void TouchPositionFeedback(Vector3 v)
    {
		//버튼 터치했을때 		
    }

    public virtual void DragObject(Transform t)
    {
        //오브젝트 드래기했을때 (JoystickTouch 사용할 경우)
    }

    public virtual void ActionObject(Transform t)
    {
		//버튼액션 			
    }


    //SOUND PLAY FUNCTIONS



    public virtual void PlaySoundSuccess()
    {
        // The sound is played by activating its object.
        soundSuccess.SetActive(true);

    }

   ///GOTOPositon THEN END TIMINGS

    public virtual void GotoPositionAloneEnd()
    {
        // Runs as the oncomplete target of the piece's GotoPositionAlone tween, so the pair dialog
        // appears once the first piece has reached downPoint.
        dialogPair.SetActive(true);
    }

    public virtual void GotoPositionPairEnd()
    {
    }

 
    public virtual void End()
    {
        dialogEnd.SetActive(true);
    }   
    
    
}
