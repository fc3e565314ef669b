/*
 * Rotates the object about its local x axis at rotationSpeed degrees per second while isSpinStart
 * is set; SpinStart and SpinStop toggle that flag.
 */
using UnityEngine;

public class WaterMelonSpiner_218C2 : MonoBehaviour {

    private float tCycle;   
    public float rotationSpeed;
    public bool isSpinStart;

    void SpinStart()
    {
        isSpinStart = true;
    }

    void SpinStop()
    {
        isSpinStart = false;
    }

	void Update () {
        if (rotationSpeed != 0)
        {
            if(isSpinStart)
            {
                transform.Rotate(new Vector3(1, 0, 0) * Time.deltaTime * rotationSpeed);    
            }  
        }
	}
}
