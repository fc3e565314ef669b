using UnityEngine;

/// <summary>
/// Each ActionStart message flips between press and release; a release hands control to the
/// GameController.
/// </summary>
public class DragAction : MonoBehaviour
{
    public bool isClick;                    //click(true) 혹은 release(false)를 Key renewal 시켜주는 flag
    public GameObject GameController;       //Game 전체를 컨트롤 하는 GameController의 GameObject

    // Use this for initialization
    void Start()
    {
        isClick = false;
    }

    //최초 action 발동을 위한 조건 판단 coding
    void ActionStart()
    {
        if (isClick)
        {
            isClick = false;
            Debug.Log("dev Debug : release");
            // On release the trail is moved back to the item's centre and stops emitting, and then
            // the controller checks the drop.
            transform.FindChild("0_eff_startrail").localPosition = new Vector3(0, 0, 0);
            transform.FindChild("0_eff_startrail").gameObject.particleEmitter.emit = false;
            GameController.SendMessage("ActionStart");
        }
        else if (!isClick)
        {
            isClick = true;
            Debug.Log("dev Debug : Press");
            // On press the trail is shown and starts emitting, and the hint hand is hidden.
            transform.FindChild("0_eff_startrail").gameObject.SetActive(true);
            transform.FindChild("0_eff_startrail").gameObject.particleEmitter.emit = true;
            GameController.SendMessage("DeActiveEffHand");
        }
    }
}
