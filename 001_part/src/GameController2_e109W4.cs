using UnityEngine;

[System.Serializable]
public class GameController2_e109W4 : MonoBehaviour
{
    public Touch_Controller_Multi touchController;

    public GameObject[] dragFeedbackEffect;
    public GameObject[] question;
    public GameObject[] questionRandom;
    public GameObject[] dialogSuccess;
    public GameObject[] dialogFail;
    public GameObject dialogEnd;


    public GameObject soundSelect;
    public GameObject soundFly;
    public GameObject soundSuccess;

    //정렬 번호 저장
    private int[] tmpArray;

    /// <summary>
    /// The limit of 8 is declared here but Question decides the end: 4 fixed questions, then 4
    /// shuffled ones.
    /// </summary>
    private int TOTALCOMPLETECOUNT= 8;
    private int completeCount;
    private int completeRandomCount;
    //정답 번호 저장
    private int nowSlotNumber;
    //터치가 되고있는지
    private bool isPress;


    public GameController2_e109W4()
    {
		tmpArray=new int[4];
    }
    // Use this for initialization
    public virtual void Start()
    {

        // A random order of 0..3 that Question uses to index questionRandom.
        tmpArray =this.Shuffle(4);

        
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

   public virtual void HitObject(Transform t)
    {
		//만약 현재 터치가 배경이라면(Empty)
		if(((t).gameObject).name=="collider"){
			return;
		}

        //소리추가
        if (((t).gameObject).tag == "UFO")
        {
            soundSelect.SetActive(true);
        }
        isPress = true;

    }


    public virtual void NULLHitObject()
    {
       

    }


    public virtual void TouchPositionFeedback(Vector3 v)
    {
		//버튼 터치했을때 

    }

    public virtual void DragObject(Transform t)
    {
        //오브젝트 드래기했을때 (JoystickTouch 사용할 경우)
        if (((t).transform.position.y) > -1.2f)
        {

        }
        else
        {
            OffSlotEffect();
        }   
    }

    public virtual void ActionObject(Transform t)
    {
		//버튼액션  
        
		//만약 현재 터치가 배경이라면(Empty)
		if(((t).gameObject).name=="collider"){
			return;
		}
        // Cleared before the result is checked so that SelectSlot stops showing highlights once
        // the object is released.
        isPress = false;

        //오브젝트 드래그 완료 후 이펙트 꺼짐
        OffSlotEffect();

        //정답슬롯에 가까이 있을 때 && 정답 번호가 있을 때
        if (((t).transform.position.y) > -1.2f   &&   nowSlotNumber == ((Object2_e109W4)((t).gameObject.GetComponent(typeof(Object2_e109W4)))).GetNumber())
        {
            soundFly.SetActive(true);
            soundSuccess.SetActive(true);
            dialogSuccess[Random.Range(0, dialogSuccess.Length)].SetActive(true);

            ((t).gameObject).SendMessage("SetCollider", false);
            ((t).gameObject).SendMessage("GotoSlot");


            this.completeCount=this.completeCount+1;
 
            Question();
        }
        else
        {
            dialogFail[Random.Range(0, dialogFail.Length)].SetActive(true);

            ((t).gameObject).SendMessage("GotoBasePosition");
        }
    }

    /// <summary>
    /// When completeCount is 0 to 3, the fixed question at that index is shown; from 4 to 7,
    /// questionRandom[tmpArray[0..3]] is shown in the shuffled order; above 7 the game ends.
    /// </summary>
    public virtual void Question()
    {
        if (this.completeCount <= 3)        question[this.completeCount].SetActive(true);

        else if (this.completeCount > 3 && this.completeCount <= 7)
        {
            questionRandom[tmpArray[this.completeRandomCount++]].SetActive(true);
        }
 
        else if (this.completeCount > 7) End();

    }    
    
    /// <summary>
    /// Called by slot triggers. The highlight is set only while an object is held, and negative
    /// slot numbers are ignored.
    /// </summary>
    public virtual void  SelectSlot(int slotNum){
//한개만 켜기
        OffSlotEffect();


        //이펙트는 오브젝트를 잡고있을때 켜쪄야함. ... 즉, 핀치와 릴리즈 둘다 잡고 있을경우..
        if (isPress)
        {
            if (slotNum >= 0)
            {
                //슬롯번호 전달
                nowSlotNumber = slotNum;

                //이펙트 On
                dragFeedbackEffect[slotNum].SetActive(true);
            }
        }
    }

    public virtual void OffSlotEffect()
    {
        foreach (GameObject f in dragFeedbackEffect)
        {
            //오브젝트가 활성화 상태라면
            if (f.activeSelf)
            {
                f.SetActive(false);
            }
        }
    }



    /// <summary>
    /// Returns the numbers 0..size-1 in a permuted order. Random.Range with int arguments excludes
    /// its upper bound, so the bound is i + 1 and i may stay in place.
    /// </summary>
    public virtual int[] Shuffle(int size)
    {
        int[] array = new int[size];
        int rand;
        int tmp;

        for (int i = 0; i < size; i++)
        {
            array[i] = i;
        }
        for (int i = 0; i < array.Length; i++)
        {
            // Example with i = 3: rand is one of 0, 1, 2 or 3.
            rand = Random.Range(0, i + 1);
            tmp = array[rand];
            array[rand] = array[i];
            array[i] = tmp;
        }

        return array;
    }

    public virtual void End()
    {
        //touch Disable
        touchController.gameObject.SetActive(false);

        dialogEnd.SetActive(true);

    }



}
