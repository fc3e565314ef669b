using UnityEngine;

[System.Serializable]
public class Trigger2_e109W4 : MonoBehaviour
{
    public GameObject GameController;

    //슬롯 번호
    public int slotNumber;

    public Trigger2_e109W4()
    {

    }
    // Use this for initialization
    public virtual void Start()
    {

    }

    // Update is called once per frame
    public virtual void Update()
    {

    }

   /// <summary>
   /// Any collider that enters this trigger reports this slot number to the controller; SelectSlot
   /// ignores it unless an object is being held.
   /// </summary>
   public virtual void OnTriggerEnter(Collider other)
    {
        // The default SendMessage options apply, so the controller must have a SelectSlot method.
        GameController.SendMessage("SelectSlot", slotNumber);
    }

 }
