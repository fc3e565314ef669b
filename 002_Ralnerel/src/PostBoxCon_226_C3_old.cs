/*
 * Handles an older box's landing. Landing on the cart, or on its first child named
 * "Package_Normal(Clone)", freezes the box and disables touch on the controller. The box is then
 * tweened to 0.05 right of the controller's CartMovePosX, reports success and is parented to the
 * cart. Touching any of touchBottoms instead sends it along an arc and reports failure.
 */
using UnityEngine;

public class PostBoxCon_226_C3_old : MonoBehaviour {

	public GameObject cart;
	public GameObject[] touchBottoms;
	public GameObject postBoxGetGameCon;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
 
	}
	
	void OnCollisionEnter (Collision col) {
		// FindChild is checked for null first, so an empty cart skips the child comparison.
		if(col.gameObject == cart   ||
            (cart.transform.FindChild("Package_Normal(Clone)")
            && col.gameObject == cart.transform.FindChild("Package_Normal(Clone)").gameObject)){
			this.gameObject.rigidbody.isKinematic = true;
			postBoxGetGameCon.SendMessage("SetIsTouchDisable", SendMessageOptions.DontRequireReceiver);
			iTween.MoveTo(this.gameObject, iTween.Hash("x", postBoxGetGameCon.GetComponent<PostBoxGetGameCon_226_C3_old>().CartMovePosX + 0.05f, "z", cart.transform.position.z,"time", 0.1f, 
				"easetype", iTween.EaseType.easeInSine, "oncomplete", "SendSuccessMessage", "oncompletetarget", this.gameObject));

		}else{
			for(int i=0; i<touchBottoms.Length; i++){
				if(col.gameObject == touchBottoms[i]){
					Vector3[] splinePos = new Vector3[5];
					// The arc runs 3 units toward -z around a centre 0.1 below the midpoint,
					// sampled at t = 0.2 to 1.0.
					Vector3 deadPos = gameObject.transform.position + Vector3.forward * -3;
					Vector3 linearPos = Vector3.Lerp(gameObject.transform.position, deadPos, 0.5f) - 0.1f * Vector3.up;
					for(int j= 0; j<splinePos.Length; j++){
						splinePos[j] = Vector3.Slerp(gameObject.transform.position - linearPos, deadPos - linearPos, (j+1)*0.2f) + linearPos;
					}
					iTween.MoveTo(gameObject, iTween.Hash("path", splinePos, "speed", 2f,
						"easetype", iTween.EaseType.linear, 
						"oncomplete", "DestroyBox", "oncompletetarget", gameObject));
					postBoxGetGameCon.SendMessage("FailProcess", SendMessageOptions.DontRequireReceiver);
					// Only the first matching bottom is handled, so failure is reported once per
					// collision.
					break;
				}
			}
		}
	}

	void SendSuccessMessage(){
		postBoxGetGameCon.SendMessage("SuccessProcess", SendMessageOptions.DontRequireReceiver);
	    	gameObject.transform.parent = cart.gameObject.transform;

	}
	void SetCart(GameObject gameObj){
		cart = gameObj;
	}
	void DestroyBox(){
		Destroy(this.gameObject);
	}
}
