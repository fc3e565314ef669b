/// <summary>
/// Runs the star-to-star cutting stages. successStageCount is 1-based: NextSubStage shows
/// subStage[n-1] and hides the one before, and every per-stage array is read at successStageCount -
/// 1. While touch is enabled, a press or an ongoing drag raycasts from targetCamera. Touching the
/// guide_star whose index is one past successSubStageCount calls DragSuccess, which moves the
/// scissors there, adds a line vertex and pulses the next star. A repeating 10 s Invoke of
/// PlayWaitingMessage runs while the player is idle, and any touch cancels it.
/// </summary>
public class Stage1Controller_242C1 : UnityEngine.MonoBehaviour
{
	
	
	public UnityEngine.GameObject[] waitingManager;
	public UnityEngine.Camera targetCamera;
	public UnityEngine.GameObject[] subStage;
	public UnityEngine.GameObject nextStage;
    public UnityEngine.GameObject[] subStageFinish;
    
    public UnityEngine.Transform[] guideStarParent;
    public int[] guideStarCount;
    
    public UnityEngine.GameObject[] scissors;
    public UnityEngine.GameObject soundScissors;
    public UnityEngine.GameObject[] lineController;
    
	private UnityEngine.GameObject hitObject;
	private int successStageCount;
	private int successSubStageCount;
	private UnityEngine.RaycastHit hit;
	private UnityEngine.Ray ray;
	private bool isTouchEnable;
	private bool onMouseDrag;
	
    //변수어셋팅
	public Stage1Controller_242C1 ()
    {
	}
	//초기화
	public virtual void Start ()
    {
        int i = 0;
        for (i=0; i<subStage.Length; i++)
        {
            // Each stage's star total is the child count of its star parent, so guideStarCount and
            // guideStarParent must be at least subStage.Length long.
            guideStarCount[i] = guideStarParent[i].childCount;
        }
        
        // Opens stage 1, so the -1 indexing elsewhere is valid from the first frame.
        NextSubStage();
	}

    //프레임 업데이트
	public virtual void Update ()
	{
        if (isTouchEnable)
        {
            TouchListener();
        }
	}

    //터치 이벤트
	public virtual void TouchListener ()
	{
        // After a press, onMouseDrag keeps this branch running every frame until release, so
        // sliding across stars counts and not just tapping them.
        if (UnityEngine.Input.GetMouseButtonDown(0) || onMouseDrag)
        {
            onMouseDrag = true;
            if (IsInvoking("PlayWaitingMessage")) {
                // CancelInvoke with no name cancels every pending Invoke on this component,
                // including a pending SetFirstStarZoomEffect.
                CancelInvoke();
            }
            ray = targetCamera.ScreenPointToRay(UnityEngine.Input.mousePosition);
            if (UnityEngine.Physics.Raycast(ray, out hit, 100f)) 
            {
                hitObject = hit.transform.gameObject;
				switch (hitObject.gameObject.name) {
					case "guide_star" :
						// Stars must be hit in order: only index successSubStageCount + 1 counts,
						// so touching star 3 before star 2 does nothing.
						if ((this.successSubStageCount + 1) == hitObject.gameObject.GetComponent<GuideStarItem_242C1>().GetIndex()) {
							// The last star of the stage also shows its finish object. For
							// example, with 5 stars and 4 done, star 5 passes 5 >= 5.
							if (hitObject.gameObject.GetComponent<GuideStarItem_242C1>().GetIndex() >= this.guideStarCount[this.successStageCount - 1]) {
                                DragSuccess();
                                subStageFinish[successStageCount-1].SetActive(true);                   
							}
							else
							{
                                DragSuccess();
							}
						}
						break;
				}
            }
        }
        if (UnityEngine.Input.GetMouseButtonUp(0))
        {
            onMouseDrag = false;
            hitObject = null;
            soundScissors.SetActive(false);
            
            // Every release restarts the 10 s idle timer, and the next press cancels it.
            Invoke("PlayWaitingMessage", 10);
        }
	}

    //다음번 서브스테이지로 넘어가기
	public virtual void DragSuccess ()
	{
        // The new count is the index of the star just reached, and the loop below keys on it.
        successSubStageCount++;
        
        if (!soundScissors.activeSelf) soundScissors.SetActive(true);
        
		UnityEngine.Transform star;
		// Every child of the current star parent needs a GuideStarItem, or the lookups below
		// throw.
		System.Collections.IEnumerator stars = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(guideStarParent[this.successStageCount - 1]);
		while (stars.MoveNext()) {
			star = ((UnityEngine.Transform) Boo.Lang.Runtime.RuntimeServices.Coerce(stars.Current, typeof(UnityEngine.Transform)));
			if (star.GetComponent<GuideStarItem_242C1>().GetIndex() == this.successSubStageCount) {
                scissors[successStageCount-1].SendMessage("SetMoveTarget", star.gameObject);
                scissors[successStageCount-1].SendMessage("RotateZaxis", star.GetComponent<GuideStarItem_242C1>().GetZaxis());
                // Each success adds one vertex, so after n stars the line ends at the line
                // controller's pointStar[n].
                lineController[successStageCount-1].SendMessage("AddVertex");
			}
			if (star.GetComponent<GuideStarItem_242C1>().GetIndex() == this.successSubStageCount + 1) {
                star.GetComponent<GuideStarItem_242C1>().StartZoomInOutEffect();
			}
		}
    }
 
    //다음번 스테이지로 넘어가기
	public virtual void NextSubStage ()
	{
        if (successStageCount > 0)
        {
            subStage[(successStageCount-1)].SetActive(false);
        }
        
        int stageIndex;
        // stageIndex takes the old count and successStageCount becomes old + 1. For example, 0
        // shows subStage[0] and sets the count to 1.
        successStageCount = (int) ((float)(stageIndex = successStageCount) + 1f);
        subStage[stageIndex].SetActive(true);
        
		successSubStageCount = 0;

        // The first star of the new stage starts pulsing after a 1 s delay.
        Invoke("SetFirstStarZoomEffect", 1f);

    }
    
    public virtual void GuideComplete ()
	{
		UnityEngine.Transform star;
		System.Collections.IEnumerator stars = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(guideStarParent[this.successStageCount - 1]);
		while (stars.MoveNext()) {
			star = ((UnityEngine.Transform) Boo.Lang.Runtime.RuntimeServices.Coerce(stars.Current, typeof(UnityEngine.Transform)));
			// Only a star whose index is exactly 20 is turned to y 180.
			if (star.GetComponent<GuideStarItem_242C1>().GetIndex() == 20) {
				UnityEngine.Quaternion rotation = star.gameObject.transform.rotation;
				UnityEngine.Vector3 euler = rotation.eulerAngles;
				euler.y = 180;
				rotation.eulerAngles = euler;
				star.gameObject.transform.rotation = rotation;
			}
		}
	}
	
	public virtual void SetFirstStarZoomEffect ()
	{
		UnityEngine.Transform star;
		System.Collections.IEnumerator stars = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(guideStarParent[this.successStageCount - 1]);
		while (stars.MoveNext()) {
			star = ((UnityEngine.Transform) Boo.Lang.Runtime.RuntimeServices.Coerce(stars.Current, typeof(UnityEngine.Transform)));
			if (star.GetComponent<GuideStarItem_242C1>().GetIndex() == 1) {
				star.GetComponent<GuideStarItem_242C1>().StartZoomInOutEffect();
			}
		}
	}
	
	public virtual void PlayWaitingMessage ()
	{
		// Reschedules itself first, so the message repeats every 10 s until CancelInvoke. The
		// current sub-stage count goes to that stage's waiting manager.
		Invoke("PlayWaitingMessage", 10);
		waitingManager[this.successStageCount - 1].SendMessage("PlayWaitingMessage", this.successSubStageCount);
	}
   
    public virtual void NextStage ()
	{
		nextStage.SetActive(true);
	}
	
	public virtual void EnableTouch ()
	{
		// Starts the idle timer at the same moment touch is turned on.
		Invoke("PlayWaitingMessage", 10);
		isTouchEnable = true;
	}
	
	public virtual void DisableTouch ()
	{
		if (IsInvoking("PlayWaitingMessage")) {
			CancelInvoke();
		}
		isTouchEnable = false;
	}
	
	public virtual void Main ()
	{
	}
	
}
