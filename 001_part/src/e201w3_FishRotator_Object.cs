/*
 * Spins the object about its y axis every frame while onRotateFish is true, at one of several
 * fixed degrees-per-second rates. Start picks the fast rate for fish objects and the normal rate
 * otherwise. Play_RotateFish turns spinning on at the fast rate, and Set_Normal_Speed drops to the
 * normal rate.
 */
using UnityEngine;

[System.Serializable]
public class e201w3_FishRotator_Object : MonoBehaviour
{
    private Vector3 rotSpeed;
    private Vector3 slow_Speed;
    private Vector3 normal_Speed;
    private Vector3 fast_Speed;
    /// <summary>
    /// Spinning happens only while this is true; Set_Normal_Speed changes the rate but does not
    /// turn spinning on.
    /// </summary>
    public bool onRotateFish;
    public bool isFishObject;
    

    public e201w3_FishRotator_Object()
    {
        slow_Speed 		= new Vector3 (0, 10, 0);
		normal_Speed 	= new Vector3 (0, 40, 0);
		fast_Speed   	= new Vector3 (0, 110.0f, 0);

	}
	// Use this for initialization
    public virtual void Start()
    {
        // isFishObject must be set before Start runs to affect the first rate.
        if (isFishObject)
        { rotSpeed = fast_Speed; }
        else
        { rotSpeed = normal_Speed; }
    }

    // Update is called once per frame
    public virtual void Update()
    {
        if (onRotateFish) OnRotate_Fish();
    }

    //비주얼 효과만을 위한 물고기 회전
    public virtual void OnRotate_Fish ()
    {
        // Multiplying by Time.deltaTime makes the rate per second: at fast_Speed the object turns
        // about 110 degrees each second at any frame rate.
        this.transform.Rotate (rotSpeed*Time.deltaTime);
    }


    public virtual void Play_RotateFish(){
        onRotateFish = true;
        // Overrides whatever rate Start chose.
        rotSpeed = fast_Speed;
    }
    public virtual void Set_Normal_Speed()
    {
        rotSpeed = normal_Speed;
    }



}
