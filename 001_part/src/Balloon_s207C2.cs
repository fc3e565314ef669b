/*
 * Pops a balloon in and out by scaling it with iTween, and tracks whether a shrink is pending and
 * which slot it occupies. PlayQuestion and Smaller_Balloon both end in a scale-to-zero tween whose
 * completion calls CompleteTween on this same object. CompleteTween then clears playMode and
 * resets the slot index to -1. Start records the spawn position, which Set_BasePosition later
 * restores.
 */
using UnityEngine;

[System.Serializable]
public class Balloon_s207C2 : MonoBehaviour
{
public int index;
public int now_Position_Index;

public GameObject effectSound;

bool playMode;
Vector3 basePosition;

public virtual void Start(){
    // -1 means no slot is assigned; CompleteTween and Set_BasePosition reset the index to this
    // same value.
    now_Position_Index = -1;
    basePosition = this.gameObject.transform.position;
}

public virtual void Update(){}

public virtual void PlayQuestion() {
    playMode = true;
    effectSound.SetActive(true);
    iTween.ScaleTo(this.gameObject, iTween.Hash("x",1.0f, "y",1.0f,"z", 1.0f, "time",0.4f, "delay",0, "easetype", "easeOutBounce"));
    // Starts 1.5 seconds after the call, so after the 0.4-second grow the balloon stays at full
    // size for about 1.1 seconds before shrinking.
    iTween.ScaleTo(this.gameObject, iTween.Hash("x",0.0f, "y",0.0f,"z",0.0f, "time",0.4f, "delay",1.5f, "easetype","easeOutBounce", "oncomplete","CompleteTween", "oncompletetarget",this.gameObject));
}

public virtual void PlayEffect() { this.gameObject.transform.localScale = new Vector3(0.0f,0.0f,0.0f);   }

public virtual void Larger_Balloon( ) {
    effectSound.SetActive(true);
    iTween.ScaleTo(this.gameObject, iTween.Hash("x",1.0f, "y",1.0f,"z", 1.0f, "time",0.4f, "delay",0, "easetype", "easeOutBounce"));
}
    
public virtual void Smaller_Balloon( bool random ) {
    var delay = 0.00f;
    // When random is true, each call gets a different start delay between 0.2 and 1 second.
    if(random) delay = Random.Range(0.2f, 1f);
    else delay = 0.00f;
        
    iTween.ScaleTo(this.gameObject, iTween.Hash("x",0.0f, "y",0.0f,"z",0.0f, "time",0.4f, "delay",delay, "easetype","easeOutBounce", "oncomplete","CompleteTween", "oncompletetarget",this.gameObject));
}
    
public virtual void CompleteTween(){
    playMode = false;
    now_Position_Index =-1;
}

public virtual bool Get_PlayMode(){    return playMode;}

public virtual int Get_Index(){    return index;}

public virtual void Set_BasePosition(){    this.gameObject.transform.position = basePosition;
    now_Position_Index = -1;
}

public virtual int Get_NowPosition_Index(){    return now_Position_Index;}

public virtual void Set_NowPosition_Index(int i){    now_Position_Index = i;}

public virtual void Set_Position( Vector3 v){    this.gameObject.transform.position = v;}
    
public virtual void Main(){}
}
