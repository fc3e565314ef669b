/*
 * Makes a UI shape act as a selectable button. Once the controller enables touch, a click whose
 * raycast from the UI camera first hits this object plays the select sound, shows the child effect
 * and passes a shape index to GameController_e203_w2.SelectedShape. It then marks the parent's
 * UIScale_e203_w2 as used and hides the hand hint, after which Update returns early.
 */
using UnityEngine;

public class UIAction_e203_w2 :  MonoBehaviour {
    public GameController_e203_w2 GameController;
    public GameObject Effect;
    public Camera UICamera;
    public AudioSource sndUISelect;
    
    private GameObject parentObject;
    private Ray ray;
    private RaycastHit hit;
    private string[] shapeNames = { "circle", "triangle", "square" };
  
    void Start () {
        GameController = GameObject.Find("GameController").GetComponent<GameController_e203_w2>();
        UICamera = GameObject.Find("UI_Camera").camera;
        // The first child is taken as the effect shown on selection.
        Effect = transform.GetChild(0).gameObject;
						sndUISelect = GameObject.Find("snd_ui_select").GetComponent<AudioSource>();
        
        parentObject = gameObject.transform.parent.gameObject;
    }
    
    void Update () {
        if(parentObject.GetComponent<UIScale_e203_w2>().isUserInput) {
            return;
        }
        
        if(GameController.isActvieTouch) {
            if(Input.GetMouseButtonDown(0)) {
                ray = UICamera.ScreenPointToRay(Input.mousePosition);
                
                if(Physics.Raycast(ray, out hit, Mathf.Infinity)) {
                    if(hit.transform.gameObject == gameObject) {
                        print("Hit Name = " + hit.transform.gameObject.name);
                        ActiveEffect();
                        if(parentObject == hit.transform.parent.gameObject) {
                            print("Parent Name = " + hit.transform.parent.gameObject.name);
                            parentObject.GetComponent<UIScale_e203_w2>().isUserInput = true;
                            GameController.IsShowHandTouch(false);
                        }
                    }
                }
            }
        }
    }
    
    void ActiveEffect() {
    		if(Effect != null) {
												if(sndUISelect != null)
														sndUISelect.Play();
            Effect.SetActive(true);
            
            // The third '_' part of the name picks the index in shapeNames, so "ui_btn_triangle"
            // gives 1. An unknown word prints a message and selects nothing, and a name with fewer
            // than three parts throws.
            string[] splitedNames = gameObject.name.Split('_');
            int typeIndex = 0;
            for(typeIndex = 0 ; typeIndex < shapeNames.Length ; typeIndex++) {
                if(splitedNames[2] == shapeNames[typeIndex]) {
                    break;
                }
            }

            if(typeIndex >= shapeNames.Length) {
                print(splitedNames[2] + " is not Same ShapeType!!!");
            } else {
                GameController.SelectedShape(typeIndex);  
            }
        }
    }
}
