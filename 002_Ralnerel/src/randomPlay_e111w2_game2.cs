using UnityEngine;

/// <summary>
/// Picks distinct random indices, then uses them to place doors and choose the next game.
/// </summary>
public class randomPlay_e111w2_game2: MonoBehaviour
{
    public int[] randNumArray;//랜덤숫자를 담을 배열을 만들건데 유니티에서 조정 할수있도록 public으로 한다.
    public int rangeMin;//랜덤 숫자를 구할 범위의 최소값
    public int rangeMax;//최대값, UI버튼 갯수로 보면된다.
    public bool bStart = true;

    int turnNum = 0;

    public GameObject[] gameMgr;
    public GameObject[] door;
    public GameObject[] doorPos;
    public GameObject[] nextScene;

    // Use this for intialization
    void Start()
    {
        if (bStart)
            SetRandomNum();
    }
    

    // Update is called once per frame
    void Update()
    {

    }

    void SetRandomNum()
    {
        for (int i = 0; i < randNumArray.Length; i++)
        { //배열의 숫자 갯수만큼 for문을 이용해 랜덤하게 넣는다.
            // Retries the same slot on a duplicate; the int Range excludes rangeMax, so the span
            // rangeMax-rangeMin must be at least the array length or this never ends.
            randNumArray[i] = UnityEngine.Random.Range(rangeMin, rangeMax);//최소, 최대 랜덤한 값을 구한다.
            for (int j = 0; j < i; j++)
            { //중복값이 될 시 거르는 과정.
                if (randNumArray[i] == randNumArray[j])
                {
                    i--;
                    break;
                }
            }
        }

        RandomDoor();
    }
    void RandomPlay()
    {
        // Uses turnNum before advancing it; once turnNum reaches randNumArray.Length the next call
        // indexes out of range.
        gameMgr[randNumArray[turnNum]].SetActive(true);

        if (turnNum < gameMgr.Length)
            turnNum++;

    }

    void RandomDoor()
    {
        for (int i = 0; i < door.Length; i++)
        {
            // Each door i goes to the slot of a random index, so door and doorPos must both cover
            // every value in randNumArray.
            door[randNumArray[i]].transform.position = doorPos[i].transform.position;
        }

    }

    void NextAction()
    {
        nextScene[turnNum].SetActive(true);

    }

}
