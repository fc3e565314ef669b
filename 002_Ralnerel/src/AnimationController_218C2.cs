/*
 * Drives the player character's jumps, the opening camera move and a blinking guide hand. During
 * the tutorial, a tap resumes frozen time and plays the jump taught at the current tutorialStep.
 * After GameStart, a tap runs delayAfterRuns, which turns a quick second tap into a higher jump.
 * Each jump rises with an iTween MoveTo on y, falls back to OriginY and toggles the Animator's
 * CustomAction flag, and isJump blocks taps while a jump finishes. Update also steps the guide
 * hand's texture offset on a timer.
 */
using UnityEngine;
using System.Collections;

public class AnimationController_218C2 : MonoBehaviour {

    public Animator AnimTarget;
    public int ActionIndex;
    public int LoopActionIndex;

    /// <summary>
    /// Landing height for every fall tween, captured in GameStart; until then it keeps its default
    /// 0, so tutorial jumps fall to y 0.
    /// </summary>
    private float OriginY;

    public GameObject targetCamera;
    public GameObject targetCameraRoot;
    public GameObject Obj_MT1;
    public GameObject Obj_MT1RotaterPiv;
    public Transform Pos_MT1;
    public GameObject Obj_MT2;
    public Transform Pos_MT2;
    public Transform Pos_SideView;

    public PatternChecker_218C2 patternChecker;

    public AudioSource Snd_Jump;
    public AudioSource Snd_BigJump;
    public AudioSource Snd_SecondJump;

    public GameObject touchDialog;
    public GameObject GuideHand;

    public GameObject[] Obj_UnActiveTarget;

    /// <summary>
    /// Gates tap input in Update; TutorialWait and GameStart set it, and only touchDiable clears
    /// it.
    /// </summary>
    private bool istouch;
    /// <summary>
    /// Taps so far in the current jump sequence; a value of 1 selects the second, higher jump.
    /// </summary>
    private int jumpCount;
    private bool isJump;
    private bool isBigJump;

    public bool isTutorial;
    /// <summary>
    /// One flag per guide-hand threshold in Update, so each flip fires once per timer cycle.
    /// </summary>
    private bool[] tempBool = new bool[4];

    private float tempTime;
    /// <summary>
    /// Counts TutorialWait calls; at 1 the next tap plays a normal jump, and at 2 a long jump.
    /// </summary>
    private int tutorialStep;

    void Start () {
        isTutorial = true;

        istouch = false;

        for (int i = 0; i < 4; i++) 
        {
	        tempBool[i] = false;       
        }              
    }

    /// <summary>
    /// Pauses for a tutorial prompt: timeScale 0 freezes WaitForSeconds and iTween's scaled time.
    /// Audio ignores timeScale, so the roll sound is stopped by clip name, and Update restarts it
    /// on the next tap.
    /// </summary>
    void TutorialWait()
    {
        tutorialStep++;
        istouch = true;
        Time.timeScale = 0f;

        AudioSource[] audioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];

        foreach (AudioSource audioSource in audioSources)
        {
            if(audioSource.clip != null && audioSource.clip.name.Equals("event_roll_3D"))
            {
                audioSource.Stop();
            }
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so the two-second wait only elapses while timeScale is
    /// above 0.
    /// </summary>
    IEnumerator TutroialResume()
    {
        yield return new WaitForSeconds(2.0f);
        tutorialJumping();
    }

    void tutorialJumping()
    {
        StartCoroutine("tutorialJump");
    }

    void tutorialLongJumping()
    {
        StartCoroutine("tutorialLongJump");
    }

    void touchDiable()
    {
        istouch = false;     
    }

    /// <summary>
    /// Rises to y 0.75 in 0.3 s, then falls to OriginY over 0.3 s. CustomAction is cleared after
    /// only 0.1 s of the fall, so the landing animation starts while the fall tween is still
    /// running.
    /// </summary>
    IEnumerator tutorialJump()
    {   
        Snd_Jump.Play();

        AnimTarget.SetFloat("CustomActionType", 0);
        AnimTarget.SetBool("CustomAction", true);

        // Stops any tween still moving the character so the new MoveTo does not compete with an
        // earlier fall.
        iTween.Stop(AnimTarget.gameObject);
        iTween.MoveTo(AnimTarget.gameObject, iTween.Hash("y", 0.75f, "time", 0.3f, "delay", 0, "easeType", iTween.EaseType.easeOutQuad, "looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(AnimTarget.gameObject, iTween.Hash("y", OriginY, "time", 0.3f, "delay", 0.0f, "easeType", iTween.EaseType.easeInQuad, "looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(0.1f);        

        AnimTarget.SetBool("CustomAction", false);
    }

    /// <summary>
    /// Chains both jump stages without a second tap: 0.3 s to y 0.75, a switch to animation type 3,
    /// 0.5 s to y 0.9, then 0.3 s down to OriginY, 1.1 s in all; unlike tutorialJump it plays no
    /// sound.
    /// </summary>
    IEnumerator tutorialLongJump()
    {       
        AnimTarget.SetFloat("CustomActionType", 0);
        AnimTarget.SetBool("CustomAction", true);

        iTween.Stop(AnimTarget.gameObject);
        iTween.MoveTo(AnimTarget.gameObject, iTween.Hash("y", 0.75f, "time", 0.3f, "delay", 0, "easeType", iTween.EaseType.easeOutQuad, "looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(0.3f);

        iTween.Stop(AnimTarget.gameObject);
        AnimTarget.SetFloat("CustomActionType", 3);
        AnimTarget.SetBool("CustomAction", true);
        iTween.MoveTo(AnimTarget.gameObject, iTween.Hash("y", 0.9f, "time", 0.5f, "delay", 0, "easeType", iTween.EaseType.easeOutQuad, "looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(AnimTarget.gameObject, iTween.Hash("y", OriginY, "time", 0.3f, "delay", 0.0f, "easeType", iTween.EaseType.easeInQuad, "looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(0.3f);

        AnimTarget.SetBool("CustomAction", false);
    }

    /// <summary>
    /// Ends the tutorial and records the character's current y as OriginY before any game jump; the
    /// five scene and camera tweens all last 3 s, so they finish together.
    /// </summary>
    void GameStart()
    {
        istouch = true;
        isTutorial = false;
        OriginY = AnimTarget.transform.position.y;

        iTween.MoveTo(Obj_MT1, iTween.Hash("position", Pos_MT1.position, "time", 3.0f, "delay", 0, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none));
        iTween.MoveTo(Obj_MT2, iTween.Hash("position", Pos_MT2.position, "time", 3.0f, "delay", 0, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none));        

        iTween.MoveTo(targetCameraRoot, iTween.Hash("position", Pos_SideView.position, "time", 3.0f, "delay", 0, "easeType", iTween.EaseType.easeOutQuad, "looptype", iTween.LoopType.none));                
              
        iTween.RotateTo(Obj_MT1RotaterPiv, iTween.Hash("rotation", new Vector3(0, 143.2768f, 0), "time", 3.0f, "delay", 0, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none));
        iTween.RotateTo(targetCamera, iTween.Hash("rotation", new Vector3(1.667404f, 313, Pos_SideView.localRotation.z), "time", 3.0f, "delay", 0, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none));

        StartCoroutine("delayAfterDeactive");
    }

    /// <summary>
    /// Hides Obj_UnActiveTarget at 2.8 s, just before the 3 s GameStart tweens end; an empty array
    /// does nothing.
    /// </summary>
    IEnumerator delayAfterDeactive()
    {
        yield return new WaitForSeconds(2.8f);
        foreach(GameObject child in Obj_UnActiveTarget)
        {
            child.SetActive(false);
        }
    }

    /// <summary>
    /// StopCoroutine with a string only stops coroutines started with that same string, so both
    /// calls use the name. A restart abandons the previous run before its final reset, so jumpCount
    /// and isJump carry into the new run.
    /// </summary>
    void Target_Jump()
    {
        StopCoroutine("delayAfterRuns");
        StartCoroutine("delayAfterRuns");
    }

    void JumpAfter()
    {
        iTween.MoveTo(AnimTarget.gameObject, iTween.Hash("y", OriginY, "time", 0.3f, "delay", 0.0f, "easeType", iTween.EaseType.easeInQuad, "looptype", iTween.LoopType.none));
    }

    /// <summary>
    /// Trace: the first tap sets jumpCount to 1 and rises. A second tap before isJump is set
    /// restarts this coroutine with jumpCount 1, which takes the type 3 jump to y 0.9. Either path
    /// ends by resetting jumpCount and isJump.
    /// </summary>
    IEnumerator delayAfterRuns()
    {       
        Snd_Jump.Play();

        if(jumpCount == 0 && !isJump)
        {                    
            jumpCount++;

            AnimTarget.SetFloat("CustomActionType", 0);
            AnimTarget.SetBool("CustomAction", true);

            iTween.Stop(AnimTarget.gameObject);
            iTween.MoveTo(AnimTarget.gameObject, iTween.Hash("y", 0.75f, "time", 0.3f, "delay", 0, "easeType", iTween.EaseType.easeOutQuad, "looptype", iTween.LoopType.none));
            yield return new WaitForSeconds(0.3f);
            iTween.MoveTo(AnimTarget.gameObject, iTween.Hash("y", OriginY, "time", 0.3f, "delay", 0.0f, "easeType", iTween.EaseType.easeInQuad, "looptype", iTween.LoopType.none));
            yield return new WaitForSeconds(0.2f);
            // Closes the second-tap window 0.5 s into the jump; 0.1 s later the reset below
            // reopens input for a fresh first jump.
            isJump = true;
            yield return new WaitForSeconds(0.1f);          
        }

        else if(jumpCount == 1 && !isJump)
        {
            // Set at once so no further tap can restart the sequence during the higher jump.
            isJump = true;

            iTween.Stop(AnimTarget.gameObject);
            AnimTarget.SetFloat("CustomActionType", 3);
            AnimTarget.SetBool("CustomAction", true);
            iTween.MoveTo(AnimTarget.gameObject, iTween.Hash("y", 0.9f, "time", 0.5f, "delay", 0, "easeType", iTween.EaseType.easeOutQuad, "looptype", iTween.LoopType.none));
            yield return new WaitForSeconds(0.5f);
            iTween.MoveTo(AnimTarget.gameObject, iTween.Hash("y", OriginY, "time", 0.3f, "delay", 0.0f, "easeType", iTween.EaseType.easeInQuad, "looptype", iTween.LoopType.none));
            yield return new WaitForSeconds(0.3f);            
        }

        AnimTarget.SetBool("CustomAction", false);        
        isJump = false;
        jumpCount = 0;
    }

    /// <summary>
    /// Chooses the jump from patternChecker.currentPattern. Because &amp;&amp; binds tighter than
    /// ||, the first test means pattern 0, or pattern 1 with jumpCount 0. In pattern 1, a run with
    /// jumpCount 1 plays Snd_SecondJump for a jump of the same height, and pattern 2 rises to y 0.9
    /// over 0.9 s.
    /// </summary>
    IEnumerator delayAfterRun()
    {
        if(patternChecker.currentPattern == 0 || patternChecker.currentPattern == 1 && jumpCount < 1)
        {
            Snd_Jump.Play();

            if (patternChecker.currentPattern == 1)
            {
                jumpCount++;
            }

            AnimTarget.SetFloat("CustomActionType", 0);
            AnimTarget.SetBool("CustomAction", true);

            iTween.Stop(AnimTarget.gameObject);
            iTween.MoveTo(AnimTarget.gameObject, iTween.Hash("y", 0.75f, "time", 0.3f, "delay", 0, "easeType", iTween.EaseType.easeOutQuad, "looptype", iTween.LoopType.none));
            yield return new WaitForSeconds(0.3f);
            iTween.MoveTo(AnimTarget.gameObject, iTween.Hash("y", OriginY, "time", 0.3f, "delay", 0.0f, "easeType", iTween.EaseType.easeInQuad, "looptype", iTween.LoopType.none));
        }

        else if(patternChecker.currentPattern == 1 && jumpCount == 1)
        {
            Snd_SecondJump.Play();

            AnimTarget.SetFloat("CustomActionType", 0);
            AnimTarget.SetBool("CustomAction", true);

            iTween.Stop(AnimTarget.gameObject);
            iTween.MoveTo(AnimTarget.gameObject, iTween.Hash("y", 0.75f, "time", 0.3f, "delay", 0, "easeType", iTween.EaseType.easeOutQuad, "looptype", iTween.LoopType.none));
            yield return new WaitForSeconds(0.3f);
            iTween.MoveTo(AnimTarget.gameObject, iTween.Hash("y", OriginY, "time", 0.3f, "delay", 0.0f, "easeType", iTween.EaseType.easeInQuad, "looptype", iTween.LoopType.none));
        }

        else if(patternChecker.currentPattern == 2)
        {
            isBigJump = true;
            Snd_BigJump.Play();

            AnimTarget.SetFloat("CustomActionType", 3);
            AnimTarget.SetBool("CustomAction", true);

            iTween.MoveTo(AnimTarget.gameObject, iTween.Hash("y", 0.9f, "time", 0.9f, "delay", 0, "easeType", iTween.EaseType.easeOutQuad, "looptype", iTween.LoopType.none));
            yield return new WaitForSeconds(0.9f);
            iTween.MoveTo(AnimTarget.gameObject, iTween.Hash("y", OriginY, "time", 0.3f, "delay", 0.0f, "easeType", iTween.EaseType.easeInQuad, "looptype", iTween.LoopType.none));
            isBigJump = false;
        }

        yield return new WaitForSeconds(0.3f);
        
        AnimTarget.SetBool("CustomAction", false);
        
        // Pattern 1 keeps jumpCount so the next run takes the second-jump branch; other patterns
        // clear it after a further 0.5 s.
        if(patternChecker.currentPattern != 1)
        {
            yield return new WaitForSeconds(0.5f);
            jumpCount = 0;
        }

        isJump = false;
    }

    void Target_Run()
    {
        AnimTarget.SetBool("LoopAction", true);
        AnimTarget.SetBool("Action", false);
        AnimTarget.SetFloat("LoopActionType", LoopActionIndex);
    }

    /// <summary>
    /// Flips the guide-hand frame three times, at 0.2, 0.7 and 0.9 s, so it ends on the frame
    /// opposite to where it started.
    /// </summary>
    IEnumerator test()
    {
        yield return new WaitForSeconds(0.2f);

        if(GuideHand.renderer.material.mainTextureOffset.x == 0)
        {
            GuideHand.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.5f, 0));
        }
        else
        {
            GuideHand.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.0f, 0));
        }

        yield return new WaitForSeconds(0.5f);

        if(GuideHand.renderer.material.mainTextureOffset.x == 0)
        {
            GuideHand.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.5f, 0));
        }
        else
        {
            GuideHand.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.0f, 0));
        }

        yield return new WaitForSeconds(0.2f);

        if(GuideHand.renderer.material.mainTextureOffset.x == 0)
        {
            GuideHand.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.5f, 0));
        }
        else
        {
            GuideHand.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.0f, 0));
        }
    }

    void Update () {

        // Adds Time.fixedDeltaTime once per frame, so the timer keeps running while TutorialWait
        // holds timeScale at 0, and its pace depends on frame rate; with a step of 0.02, 3.5 is
        // reached after 175 frames.
        tempTime += Time.fixedDeltaTime;
        Debug.Log("update ----->" + tempTime);

        // The else-if chain runs at most one step per frame and flips the hand frame at 3.5, 3.6,
        // 3.8 and 3.9. Four flips return it to its starting frame before the timer resets.
        if(tempTime >= 3.5f && !tempBool[0])
        {
            tempBool[0] = true;

            // The exact comparison with 0 holds because only 0 and 0.5 are ever written to the
            // offset's x.
            if(GuideHand.renderer.material.mainTextureOffset.x == 0)
            {
                GuideHand.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.5f, 0));
            }
            else
            {
                GuideHand.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.0f, 0));
            }
        }

        else if(tempTime >= 3.6f && !tempBool[1])
        {
            tempBool[1] = true;

            if(GuideHand.renderer.material.mainTextureOffset.x == 0)
            {
                GuideHand.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.5f, 0));
            }
            else
            {
                GuideHand.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.0f, 0));
            }
                
            // At tutorial step 1 the cycle restarts after the second flip at 3.6, so it never
            // reaches 3.8.
            if(tutorialStep == 1)
            {
                tempTime = 0;
    
                for (int i = 0; i < 4; i++) 
                {
	                tempBool[i] = false;       
                }   
            }
        }

        else if(tempTime >= 3.8f && !tempBool[2])
        {
            tempBool[2] = true;

            if(GuideHand.renderer.material.mainTextureOffset.x == 0)
            {
                GuideHand.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.5f, 0));
            }
            else
            {
                GuideHand.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.0f, 0));
            }
        }

        else if(tempTime >= 3.9f && !tempBool[3])
        {
            tempBool[3] = true;

            tempTime = 0;

            if(GuideHand.renderer.material.mainTextureOffset.x == 0)
            {
                GuideHand.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.5f, 0));
            }
            else
            {
                GuideHand.renderer.material.SetTextureOffset("_MainTex", new Vector2(0.0f, 0));
            }

            for (int i = 0; i < 4; i++) 
            {
	            tempBool[i] = false;       
            }            
        }

        // In the tutorial, a tap hides the dialog, restores timeScale 1, restarts the roll sound
        // and plays the current step's jump. A tutorialStep other than 1 or 2 only resumes play.
        if(Input.GetMouseButtonDown(0) && istouch && !isJump)
        {
            if(isTutorial)
            {
                touchDialog.SetActive(false);
                Time.timeScale = 1;

                AudioSource[] audioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];

                foreach (AudioSource audioSource in audioSources)
                {
                    if(audioSource.clip != null && audioSource.clip.name.Equals("event_roll_3D"))
                    {
                        audioSource.Play();
                    }
                }

                if(tutorialStep == 1)
                {
                    tutorialJumping();
                }
                else if(tutorialStep == 2)
                {
                    tutorialLongJumping();
                }
                   
            }
            else
            {
                Target_Jump();
            }
        }
    }
}
