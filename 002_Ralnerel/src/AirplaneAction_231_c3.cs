/*
 * On Start, makes every object in pcs play the looping action numbered LoopActionIndex through its
 * ActorChar component, passing false. A second helper plays ActionIndex the same way through
 * Action.
 */
using UnityEngine;

public class AirplaneAction_231_c3 : MonoBehaviour {
    public GameController_231_c3 GameController;
    public CreateNpc_231_c3 scriptCreateNpc;
    public GameObject[] pcs;
    
    public int LoopActionIndex;
    public int ActionIndex;
    
	void Start () {
        pcLoopActionStart();
	}
	
	// Update is called once per frame
	void Update () {

	}
    
    private void pcActionStart() {
        for(int i=0; i<pcs.Length; i++) {
            pcs[i].GetComponent<ActorChar>().Action(ActionIndex, false);
        }
    }
    
    private void pcLoopActionStart() {
        for(int i=0; i<pcs.Length; i++) {
            pcs[i].GetComponent<ActorChar>().LoopAction(LoopActionIndex, false);
        }
    }
}
