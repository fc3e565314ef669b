/*
 * One map segment with two heroes (index 0 uses the pritevio fields, index 1 the boots fields),
 * the main camera, a randomly enabled NPC and waypoint paths. GotoBasePosition runs the heroes and
 * camera to this segment's points, switches to idle and asks the controller for a question.
 * GotoEndPosition moves them forward out of the segment. MoveUp and MoveDown only activate action
 * objects, while the six path methods tween the heroes along their waypoint arrays. The controller
 * reads GetEndPoint to place the next segment.
 */
using UnityEngine;

[System.Serializable]
public class Map_lv1_Review_3rd_C3 : MonoBehaviour
{
    public GameObject[] heroes;
    public bool isDownMap;
    public GameObject gameController;
    public GameObject[] npc;
    private GameObject enableNPC;
    public float moveTime_Pritevio;
    public float moveTime_Boots;
    public float rotateTime;
    public GameObject touchObject;
    
    public GameObject mainCamera;

    public Transform pritevioBasePoint;
    public Transform bootsBasePoint;

    public Transform cameraPoint;
    public Transform endPoint;

    public GameObject ani_Run;
    public GameObject ani_Idle;

    public GameObject action_moveUp;
    public GameObject action_moveDown;

    //Up - 3type
    public Transform[] pritevioUpFail_Path;
    public Transform[] pritevioUpSuccess_Path;
    public Transform[] pritevioUpReturn_Path;
    
    public Transform[] pritevioDownFail_Path;
    public Transform[] pritevioDownSuccess_Path;
    public Transform[] pritevioDownReturn_Path;

    public Transform[] bootsUpFail_Path;
    public Transform[] bootsUpSuccess_Path;
    public Transform[] bootsUpReturn_Path;
    
    public Transform[] bootsDownFail_Path;
    public Transform[] bootsDownSuccess_Path;
    public Transform[] bootsDownReturn_Path;


	
    public virtual void Start()
    {
        SetupNPC();
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void SetupNPC()
    {
        // Random.Range with ints never returns npc.Length, so every NPC can be picked.
        enableNPC = npc[Random.Range(0,npc.Length)].gameObject;
        enableNPC.SetActive(true);
    }

   
    
    public virtual void NpcAction()
    {
        // DontRequireReceiver avoids an error when the NPC has no StartAction method.
        enableNPC.SendMessage("StartAction",SendMessageOptions.DontRequireReceiver);
    }
    
    
    public virtual Vector3 GetEndPoint()
    {
        return endPoint.position;
    }

    public virtual void MoveUp()
    {
        action_moveUp.SetActive(true);
    }
    
    public virtual void MoveDown()
    {
        action_moveDown.SetActive(true);
    }
    
    public virtual void GotoBasePosition()
    {
        ani_Run.SetActive(true);
        iTween.MoveTo( heroes[0].gameObject , iTween.Hash("position",pritevioBasePoint.position,"time" , 3f,"delay" , 0.2f,"easeType" , iTween.EaseType.linear) );
        // iTween calls oncomplete on the tweened object by default, which here is heroes[1], not
        // this map.
        iTween.MoveTo( heroes[1].gameObject , iTween.Hash("position",bootsBasePoint.position,"time" , 3f, "delay",0.2f,"easeType" , iTween.EaseType.linear , "oncomplete" , "SetupIdle") );
        iTween.MoveTo( mainCamera.gameObject , iTween.Hash("position",cameraPoint.position,"time" , 3f, "delay",0.2f,"easeType" , iTween.EaseType.linear ) );
        // This Invoke calls this map's SetupIdle at 3 s, while the tweens end at 3.2 s (0.2 delay
        // plus 3 time).
        Invoke( "SetupIdle" , 3 );
    }
    public virtual void GotoEndPosition()
    {
        // Both branches shift the camera 6.4 in x; isDownMap picks -0.6 or +0.6 in y.
        if( isDownMap )
        {
            iTween.MoveAdd( mainCamera.gameObject , iTween.Hash("x",6.4f,"y" , -0.6f,"time" , 1f, "delay",0.2f,"easeType" , iTween.EaseType.linear ) );
        }
        else
        {
            iTween.MoveAdd( mainCamera.gameObject , iTween.Hash("x",6.4f,"y" , 0.6f,"time" , 1f, "delay",0.2f,"easeType" , iTween.EaseType.linear ) );
        }

        ani_Run.SetActive(true);
        // Both heroes move +2.9 on z over 1 s after a 0.2 s delay.
        iTween.MoveAdd( heroes[0].gameObject , iTween.Hash("z",2.9f,"time" , 1f, "delay",0.2f,"easeType" , iTween.EaseType.linear) );
        iTween.MoveAdd( heroes[1].gameObject , iTween.Hash("z",2.9f,"time" , 1f, "delay" , 0.2f , "easeType" , iTween.EaseType.linear , "oncomplete" , "SetupIdleEnd") );
        
        // Fires at 1 s, before the 1.2 s tweens end.
        Invoke( "SetupIdleEnd" , 1 );
    }

    public virtual void SetupIdle()
    {
        ani_Idle.SetActive(true);
        // The controller responds by showing a random question dialog.
        gameController.SendMessage("SpeechQuestion");
    }
    
    public virtual void SetupIdleEnd()
    {
        ani_Idle.SetActive(true);
        
    }
    
    
    
    //Up - 3type
    public virtual void MoveUp_Fail()
    {
        // Each hero follows its own path with its own duration, so they can arrive at different
        // times.
        iTween.MoveTo( heroes[0].gameObject , iTween.Hash("path" , pritevioUpFail_Path,"time" , moveTime_Pritevio,"easeType" , iTween.EaseType.linear ) );
        iTween.MoveTo( heroes[1].gameObject , iTween.Hash("path" , bootsUpFail_Path,"time" , moveTime_Boots,"easeType" , iTween.EaseType.linear ) );
    }

    public virtual void MoveUp_Success()
    {
        iTween.MoveTo( heroes[0].gameObject , iTween.Hash("path" , pritevioUpSuccess_Path,"time" , moveTime_Pritevio,"easeType" , iTween.EaseType.linear ) );
        iTween.MoveTo( heroes[1].gameObject , iTween.Hash("path" , bootsUpSuccess_Path,"time" , moveTime_Boots,"easeType" , iTween.EaseType.linear ) );
    }
    
    public virtual void MoveUp_Return()
    {
        iTween.MoveTo( heroes[0].gameObject , iTween.Hash("path" , pritevioUpReturn_Path,"time" , moveTime_Pritevio,"easeType" , iTween.EaseType.linear ) );
        iTween.MoveTo( heroes[1].gameObject , iTween.Hash("path" , bootsUpReturn_Path,"time" , moveTime_Boots,"easeType" , iTween.EaseType.linear ) );
    }

    public virtual void MoveDown_Fail()
    {
        iTween.MoveTo( heroes[0].gameObject , iTween.Hash("path" , pritevioDownFail_Path,"time" , moveTime_Pritevio ,"easeType" , iTween.EaseType.linear ) );
        iTween.MoveTo( heroes[1].gameObject , iTween.Hash("path" , bootsDownFail_Path,"time" , moveTime_Boots, "easeType" , iTween.EaseType.linear ) );
    }
    
    public virtual void MoveDown_Success()
    {
        iTween.MoveTo( heroes[0].gameObject , iTween.Hash("path" , pritevioDownSuccess_Path,"time" , moveTime_Pritevio,"easeType" , iTween.EaseType.linear ) );
        iTween.MoveTo( heroes[1].gameObject , iTween.Hash("path" , bootsDownSuccess_Path,"time" , moveTime_Boots,"easeType" , iTween.EaseType.linear ) );
    }
    
    public virtual void MoveDown_Return()
    {
        iTween.MoveTo( heroes[0].gameObject , iTween.Hash("path" , pritevioDownReturn_Path,"time" , moveTime_Pritevio,"easeType" , iTween.EaseType.linear ) );
        iTween.MoveTo( heroes[1].gameObject , iTween.Hash("path" , bootsDownReturn_Path,"time" , moveTime_Boots,"easeType" , iTween.EaseType.linear ) );
    }


    
    
    
    public virtual void Main()
    {
        
    }
}
