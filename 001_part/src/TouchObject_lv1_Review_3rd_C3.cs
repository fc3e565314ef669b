/*
 * Acts as a clickable button. On press it sends commandString to the controller's MouseClickEvent,
 * where only "up" and "down" have an effect. It also turns on the touch sound and hides myParent.
 * On release it hides myParent as well.
 */
using UnityEngine;

[System.Serializable]
public class TouchObject_lv1_Review_3rd_C3 : MonoBehaviour
{
    public GameObject GameController;
    public string commandString;
    public GameObject myParent;
    public GameObject touchSound;
    public virtual void Start()
    {
 
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void OnMouseDown()
    {
        GameController.SendMessage( "MouseClickEvent" , commandString );
        touchSound.SetActive(true);
        myParent.SetActive( false );
    }
    public virtual void OnMouseUp()
    {
        
        myParent.SetActive( false );
    }
    public virtual void Main()
    {
        
    }
}
