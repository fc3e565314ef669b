/*
 * While isStartDropAcorn is set, each frame has a one-in-ten chance to play dropSE and spawn an
 * acorn just above and ahead of targetTicoCar, which is destroyed two seconds later.
 * StartDropAcorn and StopDropAcorn only toggle that flag.
 */
using UnityEngine;

[System.Serializable]
public class DropAcorns_106C1 : MonoBehaviour
{
	public bool isStartDropAcorn;
	public GameObject acornPrefab;
	public GameObject targetTicoCar;
	public AudioClip dropSE;

	// Use this for initialization
	public virtual void Start()
	{
		
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		if (isStartDropAcorn) {
			SetDropTween();
			
		}
	}
	
	public virtual void StartDropAcorn()
	{
		isStartDropAcorn = true;
	}

	public virtual void StopDropAcorn()
	{
		isStartDropAcorn = false;;
	}
	
	public virtual void SetDropTween()
	{
		// The integer overload excludes the upper bound, so the values run 0 to 9 and a drop
		// happens on about one frame in ten, which makes the drop rate depend on frame rate.
		if (Random.Range(0, 10) == 0) {

			GetComponent<AudioSource>().PlayOneShot(dropSE);
			// Subtracting Random.Range(0f,1f)-0.4f puts x between car.x-0.6 and car.x+0.4.
			Destroy((GameObject) Instantiate(acornPrefab, new Vector3( targetTicoCar.gameObject.transform.position.x - (Random.Range(0f, 1f)-0.4f), targetTicoCar.gameObject.transform.position.y + 1.6f, targetTicoCar.gameObject.transform.position.z + 1.2f), Quaternion.identity), 2);
			
		}
	}

	public virtual void Main()
	{
	}
}
