using UnityEngine;

public class TestPritevioChage : MonoBehaviour
{
    //두 아이템에 아도라가 부딛히면 보이는 기능을 끄고 이동 기능만 있는 아도라를 active state로 바꿔줌 
    public GameObject naviPritevio;
    public GameObject actionPritevio;

    // Use this for initialization
    void Start ()
    {
	
	}

    /// <summary>
    /// Puts the action character at the navigating one's position and rotation, then turns the
    /// navigating one off.
    /// </summary>
    void chageController()
    {
        Debug.Log("======= change Pritevio");
        actionPritevio.SetActive(true);
        actionPritevio.transform.position = naviPritevio.transform.position;
        actionPritevio.transform.rotation = naviPritevio.transform.rotation;
        naviPritevio.SetActive(false);
    }

    // Update is called once per frame
    void Update ()
    {
	
	}
}
