/*
 * Shows a caught fish on a display slot. Start stores the first target's material color and blacks
 * out every target. ChangeSharedMesh records the color index, then starts two delayed steps. One
 * spawns the success effect; the other restores the color, applies the matching texture and plays
 * an action on the first child's ActorChar.
 */
using UnityEngine;

public class e208w102_UIColorChanger : MonoBehaviour {
        
	public float				effectActiveDelayTime = 0.5f;
	public float				changeTextureDelayTime = 0.5f;

	public SkinnedMeshRenderer	[]	changeTarget;
    public Texture              []  colorTypeTexture;   
    
    public GameObject           successEffect;
    
    private int                 colorIndex;

    private Color               normalColor;

	// Use this for initialization
	void Start () {
	
        // Only the first target's color is stored, and SetColor later applies it to every target.
        normalColor = changeTarget[0].renderer.material.color;

		Init();	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Init()
	{
		for(int i=0;i<changeTarget.Length;++i)
		{
			changeTarget[i].material.color = new Color(0, 0, 0, 255);
		}
	}
	
	void ChangeSharedMesh(int index)
	{
        colorIndex = index;      
        
		Invoke("CreateEffect", effectActiveDelayTime);
		Invoke("SetColor", changeTextureDelayTime);
	}

    void CreateEffect()
    {
        Vector3 pos = transform.GetChild(0).position;
        // 이펙트가 액터보다 먼저 보여야함
        pos.z--;

        GameObject clone = Instantiate(successEffect, pos, successEffect.transform.rotation) as GameObject;
        clone.SetActive(true);
    }

	void SetColor()
	{
        gameObject.transform.GetChild(0).GetComponent<ActorChar>().LoopAction(1, false);
        
		for(int i=0;i<changeTarget.Length;++i)
		{
			changeTarget[i].material.color = normalColor;
            
            Debug.Log("colorIndex : " + colorIndex);
            
			// colorIndex must be a valid index into colorTypeTexture; the controller passes the
			// fish type index here.
			changeTarget[i].material.mainTexture = colorTypeTexture[colorIndex];
		}
	}

}
