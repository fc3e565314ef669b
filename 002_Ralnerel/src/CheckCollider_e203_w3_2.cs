/*
 * Tracks the tracing of one outline shape built from child point colliders. While the controller's
 * isDrawing is set, ActiveCollider(true) has been received and the primary mouse button is held,
 * each frame raycasts from the UI camera and switches off every point of this shape that the ray
 * crosses. When no point is left active, it plays the draw sound, shows the drawn effect and
 * reports its index to GameController_e203_w3_2.ClearPaint. The controller later sends
 * AcitveClearEffect, which starts the delayed fade and hide.
 */
using UnityEngine;
using System.Collections;

public class CheckCollider_e203_w3_2 : MonoBehaviour {
    private GameController_e203_w3_2 GameController; 
    public GameObject MainCamera;
    
    private int MAX_COLLIDER = 8;
    private GameObject[] colliders;
    public GameObject effectClear;
    public GameObject effectDrew;
    public GameObject paintPanel;
    public AudioSource sndDrew;
    
    private Ray ray;
    private RaycastHit hit;
    
    public bool isSuccess = false;
    private bool isLargeSize = false;
    private int index = 0;
    private bool isActiveCollider = false;
    
    void Start () {
        GameController = GameObject.Find("GameController").GetComponent<GameController_e203_w3_2>();
        MainCamera = GameObject.Find("UI_Camera");
        
        print(gameObject.name + " Start~~~~");
        
        // The name is split on '_'. The first part sets the point count (circle 11, square 12,
        // triangle 9, anything else 8) and the fourth part is a one-based index, so "square_a_b_2"
        // gives 12 points and index 1. A name with fewer than four parts throws.
        string[] splitedNames = gameObject.name.Split('_');
        if(splitedNames[0] == "circle") {
            MAX_COLLIDER = 11;
        } else if(splitedNames[0] == "square") {
            MAX_COLLIDER = 12;
        } else if(splitedNames[0] == "triangle") {
            MAX_COLLIDER = 9;
        }
        index = int.Parse(splitedNames[3]) - 1;
        
        colliders = new GameObject[MAX_COLLIDER];
        // Child order is fixed: the first MAX_COLLIDER children are the points, followed by the
        // clear effect, the drawn effect and the paint panel.
        for(int i=0 ; i<MAX_COLLIDER ; i++) {
            colliders[i] = transform.GetChild(i).gameObject;
        }
        
        effectClear = transform.GetChild(MAX_COLLIDER).gameObject;
        effectDrew = transform.GetChild(MAX_COLLIDER + 1).gameObject;
        paintPanel = transform.GetChild(MAX_COLLIDER + 2).gameObject;
        sndDrew = GameObject.Find("ui_touch_001").GetComponent<AudioSource>();
        
        isSuccess = false;
        isActiveCollider = false;
    }
    
    void Update () {
         if(!isSuccess && GameController.isDrawing && isActiveCollider && Input.GetMouseButton(0)) {
            if(gameObject == null) {
                return;
            }
            
            GameController.DeActiveEffHand();
            
            ray = MainCamera.camera.ScreenPointToRay(Input.mousePosition);
            RaycastHit[] hits = Physics.RaycastAll(ray, 100.0f);
            for(int i=0 ; i<hits.Length ; i++) {
                // Only hits whose parent has this object's name count, so points of other shapes
                // under the same ray are left alone. Hits with no parent are skipped, and a point
                // is matched by its own name.
                if(hits[i].transform.parent == null) {
                    
                } else if(gameObject.name == hits[i].transform.parent.name) {
                    for(int j=0 ; j<MAX_COLLIDER ; j++) {
                        if(colliders[j].activeSelf && hits[i].transform.name == colliders[j].name) {
                            colliders[j].SetActive(false);
                        }
                    }
                }
            }
            
            bool isGotcha = false;
            for(int j=0 ; j<MAX_COLLIDER ; j++) {
                if(colliders[j].activeSelf) {
                    isGotcha = true;
                }
            }
            
            // isSuccess is set before CreateShape, so the report to the controller happens only
            // once.
            if(!isGotcha) {
                isSuccess = true;
                CreateShape();
            }
        }
    }
    
    void ActiveCollider(bool isActive) {
        print("ActiveCollider obj=" + gameObject + " isActive=" + isActive);
        isActiveCollider = isActive;
    }
    
    void CreateShape() {
        print("CreateShape :: name=" + gameObject.name);
        sndDrew.Play();
        
        // 끝나면
        effectDrew.SetActive(true);
        GameController.ClearPaint(index);
    }
    
    /// <summary>
    /// Zeroes the controller's idle timer and hides the mesh at once. After 1 s it fades the paint
    /// panel's alpha to 0 over 2 s, and after 5 s it deactivates the whole object.
    /// </summary>
    public void AcitveClearEffect() {
        print("AcitveClearEffect :: name=" + gameObject.name);
        // 끝나면
        effectClear.SetActive(true);
        GameController.waitTime = 0.0f;
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        StartCoroutine(DisableObject());
        StartCoroutine(DisablePaintPanel());
    }
    
    IEnumerator PlayShapeSound() {
        yield return new WaitForSeconds(3.5f);
    }
    
    IEnumerator DisableObject() {
        yield return new WaitForSeconds(5.0f);
        
        print("DisableObject :: name=" + gameObject.name);
        gameObject.SetActive(false);
    }
    
    IEnumerator DisablePaintPanel() {
        yield return new WaitForSeconds(1.0f);
         iTween.FadeTo(paintPanel, iTween.Hash("a", 0.0f, "time", 2.0f));
    }
}
