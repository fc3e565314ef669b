/*
 * Runs the star world view. Holding the mouse on the edge check boxes pans the camera in steps
 * within fixed bounds, and holding it on the background pulls nearby stars toward the touch point
 * and places a UFO marker there. Releasing scatters the stars around that point and, over the exit
 * button, messages controller_Home to go home, after a 0.4-second delay when an AppMgr exists.
 * When the player is not dragging, every frame gives each star a small wobble, using per-star
 * random values that Start stores in parallel arrays.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Controller_StarWorld : MonoBehaviour {
    public GameObject controller_Home;
    public Camera cam;

    public Transform plane_Background;
    public Transform checkBox_Left;
    public Transform checkBox_Right;
    public Transform checkBox_Top;
    public Transform checkBox_Bottom;
    public Transform btn_Exit;
    public List<GameObject> stars;
    public List<AudioSource> sounds_Click;
    public AudioSource sound_Star;
    public AudioSource sound_HomeButton;
    public Transform preUfo;

    public float targetPointRange = 1.0f;
    private Vector3 touchPos;
    private Vector3 tempPos;
    /// <summary>
    /// speed_Cam is the iTween speed of one pan, and distance_CamMove is the length of one pan
    /// step.
    /// </summary>
    public float speed_Cam = 1.5f;
    public float distance_CamMove = 1f;
    /// <summary>
    /// Set from the first background hit of a hold and cleared on release; while it is set
    /// IdleStars is skipped, and the release triggers RePositionStars.
    /// </summary>
    private bool bDragingStars = false;
    /// <summary>
    /// Limits TouchEffect to one run every 0.2 seconds.
    /// </summary>
    private bool bMovingStars = false;
    /// <summary>
    /// MoveCamera sets this for 0.15 seconds, so holding on an edge box starts a new pan step at
    /// most that often.
    /// </summary>
    private bool bMovingCamera = false;
    /// <summary>
    /// Per-star arrays sized to stars.Count; Start fills entry i for the i-th non-null star.
    /// </summary>
    private Vector3[] m_vec3RandPos = null;
    private float[] m_fTrailSpeed = null;
    private float[] m_fWaveXTime = null;
    private float[] m_fWaveYTime = null;
    private float[] m_fWaveLevel = null;
    private float[] m_fWaveXSpeed = null;
    private float[] m_fWaveYSpeed = null;

    void Start () {
        int count = stars.Count;
        m_vec3RandPos = new Vector3[count];
        m_fTrailSpeed = new float[count];
        m_fWaveXTime = new float[count];
        m_fWaveYTime = new float[count];
        m_fWaveLevel = new float[count];
        m_fWaveXSpeed = new float[count];
        m_fWaveYSpeed = new float[count];
        int index = 0;
        foreach (GameObject star in stars)
        {
            if (star != null)
            {
                // An offset on a sphere of radius 0.2, which MoveStars scales by distance to
                // spread the swarm.
                m_vec3RandPos[index] = UnityEngine.Random.onUnitSphere * 0.2f;
                // Trail speed from 2 to 12 sets the Slerp rate; wave level from 0.01 to 0.05 is
                // the wobble size, and wave speeds from 3 to 5 advance the sine and cosine phases.
                m_fTrailSpeed[index] = 2.0f + UnityEngine.Random.value * 10.0f;
                m_fWaveLevel[index] = 0.01f + UnityEngine.Random.value * 0.04f;
                m_fWaveXSpeed[index] = 3.0f + UnityEngine.Random.value * 2.0f;
                m_fWaveYSpeed[index] = 3.0f + UnityEngine.Random.value * 2.0f;
                index++;
            }
        }
	}

    void Update () { 
        if (cam != null) {
            
            // Holds are handled every frame, and every collider along a 100-unit ray is checked,
            // so an edge box and the background can both act in the same frame.
            if (Input.GetKey(KeyCode.Mouse0) && Input.GetMouseButton(0))
            {
                if (Time.timeScale == 0)
                {
                    return;
                }
                Ray ray = cam.ScreenPointToRay(Input.mousePosition);
                RaycastHit[] hits = Physics.RaycastAll(ray, 100.0f);
                foreach (RaycastHit hit in hits)
                {
                    // Cam Move to Left
                    if (hit.transform == checkBox_Left)
                    {
                        if (!bMovingCamera)
                        {
                            tempPos = cam.transform.position;
                            // The left bound is x = -2.4: at the bound Update returns for this
                            // frame, and otherwise the step is clamped to it; for example, from x
                            // = -2.0 with a step of 1 the target is -3.0, which is clamped to
                            // -2.4.
                            if (tempPos.x == -2.4f)
                            {
                                return;
                            }
                            tempPos.x -= distance_CamMove;
                            if (tempPos.x < -2.4f)
                            {
                                tempPos.x = -2.4f;
                            }
                            StartCoroutine("MoveCamera", tempPos);
                        }
                    }
                    // Cam Move to Right
                    else if (hit.transform == checkBox_Right)
                    {
                        if (!bMovingCamera)
                        {
                            tempPos = cam.transform.position;
                            // The right bound is x = 2.4 and is handled the same way as the left
                            // bound.
                            if (tempPos.x == 2.4f)
                            {
                                return;
                            }
                            tempPos.x += distance_CamMove;
                            if (tempPos.x > 2.4f)
                            {
                                tempPos.x = 2.4f;
                            }
                            StartCoroutine("MoveCamera", tempPos);
                        }
                    }
                    // Cam Move to Top
                    else if (hit.transform == checkBox_Top)
                    {
                        if (!bMovingCamera)
                        {
                            tempPos = cam.transform.position;
                            // The vertical bounds are y = 53.6 at the top and y = 43.75 at the
                            // bottom, and both are clamped the same way as the horizontal ones.
                            if (tempPos.y == 53.6f)
                            {
                                return;
                            }
                            tempPos.y += distance_CamMove;
                            if (tempPos.y > 53.6f)
                            {
                                tempPos.y = 53.6f;
                            }
                            StartCoroutine("MoveCamera", tempPos);
                        }
                    }
                    // Cam Move to Bottom
                    else if (hit.transform == checkBox_Bottom)
                    {
                        if (!bMovingCamera)
                        {
                            tempPos = cam.transform.position;
                            if (tempPos.y == 43.75f)
                            {
                                return;
                            }
                            tempPos.y -= distance_CamMove;
                            if (tempPos.y < 43.75f)
                            {
                                tempPos.y = 43.75f;
                            }
                            StartCoroutine("MoveCamera", tempPos);
                        }
                    }

                    if (hit.transform == plane_Background)
                    {
                        // The touch point has its z forced to -3 before stars are pulled toward
                        // it, and touchPos is kept for the scatter on release.
                        bDragingStars = true;
                        touchPos = hit.point;
                        touchPos.z = -3f;
                        MoveStars(touchPos);
                        StartCoroutine("TouchEffect", touchPos);
                    }
                }
            }
            
            // On release the drag ends with a scatter around the last touch point, and then a new
            // single raycast checks for the exit button.
            if (Input.GetMouseButtonUp(0))
            {
                if (bDragingStars)
                {
                    RePositionStars(touchPos);
                    bDragingStars = false;
                }
                Ray ray = cam.ScreenPointToRay(Input.mousePosition); 
                RaycastHit hit; 
                if( Physics.Raycast(ray, out hit, 100f) ){ 
                    if(Time.timeScale==0){
                        return;
                    }
                    if(hit.transform == btn_Exit){
                        sound_HomeButton.Play();
					    GameObject AppMgr = GameObject.FindWithTag("AppMgr");
					    if(AppMgr!=null){
						    // AppMgr receives an empty scene name before the delayed return;
						    // without an AppMgr, controller_Home is messaged at once.
						    AppMgr.SendMessage("SetSceneName", string.Empty, SendMessageOptions.DontRequireReceiver);
						
						    StartCoroutine("GoToHomeWorld");
						
					    }
					    else {
						    controller_Home.SendMessage("GoToHomeWorld", SendMessageOptions.DontRequireReceiver);	
					    }
                    }
                }
            }
            
            if (!bDragingStars)
            {
                IdleStars();
            }
        }
    }

    /// <summary>
    /// Each frame moves each star toward a point offset from its own position by a sine and cosine
    /// wobble of size m_fWaveLevel, so the stars drift in small loops as their phases advance by
    /// deltaTime times their wave speeds.
    /// </summary>
    private void IdleStars()
    {
        int index = 0;

        foreach (GameObject star in stars)
        {
            if (star != null)
            {
                float _x = Mathf.Sin(m_fWaveXTime[index]) * m_fWaveLevel[index];
                float _y = Mathf.Cos(m_fWaveYTime[index]) * m_fWaveLevel[index];
                
                Vector3 targetPos = star.transform.position + new Vector3(_x, _y, 0.0f);

                // The Slerp fraction is deltaTime times the trail speed; at 60 fps with a trail
                // speed of 6 it is 0.1, so the star covers a tenth of the offset this frame.
                star.transform.position = Vector3.Slerp(star.transform.position, targetPos, Time.deltaTime * m_fTrailSpeed[index]);
                m_fWaveXTime[index] += Time.deltaTime * m_fWaveXSpeed[index];
                m_fWaveYTime[index] += Time.deltaTime * m_fWaveYSpeed[index];
            }
            index++;
        }
    }

    private void MoveStars(Vector3 pos)
    {
        int index = 0;
        float length = 0;

        foreach (GameObject star in stars)
        {
            if (star != null)
            {
                // Only stars within 9 units of the touch point are pulled. Each aims at the point
                // plus its wobble plus its random offset scaled by 2 + 2 × distance; a star 3
                // units away uses 8 times the offset, which is at most 1.6 units.
                length = Vector3.Distance(star.transform.position, pos);
                
                if (Mathf.Abs(length) < 9f)
                {
                    float _x = Mathf.Sin(m_fWaveXTime[index]) * m_fWaveLevel[index];
                    float _y = Mathf.Cos(m_fWaveYTime[index]) * m_fWaveLevel[index];
                    Vector3 targetPos = pos + new Vector3(_x, _y, 0.0f) + m_vec3RandPos[index] * (2.0f + length * 2.0f);

                    star.transform.position = Vector3.Slerp(star.transform.position, targetPos, Time.deltaTime * m_fTrailSpeed[index]);
                    m_fWaveXTime[index] += Time.deltaTime * m_fWaveXSpeed[index];
                    m_fWaveYTime[index] += Time.deltaTime * m_fWaveYSpeed[index];
                }
                index++;
            }
        }
    }

    /// <summary>
    /// Stars within 5 units of the release point get a 2.5-second iTween move to a point 1 to 6
    /// units from it in a random direction, keeping the point's z.
    /// </summary>
    private void RePositionStars(Vector3 pos)
    {
        float length = 0;
        float angle = 0;
        float speed = 0;
        float x = 0;
        float y = 0;

        foreach (GameObject star in stars)
        {
            if (star != null)
            {
                length = Vector3.Distance(star.transform.position, pos);
                if (Mathf.Abs(length) < 5f)
                {
                    angle = UnityEngine.Random.value * 360;
                    speed = 1 + UnityEngine.Random.Range(0f, 5f);
                    x = Mathf.Sin(angle) * speed;
                    y = Mathf.Cos(angle) * speed;
                    iTween.MoveTo(star, new Vector3(x + pos.x, y + pos.y, pos.z), 2.5f);
                }
            }
        }
    }

    /// <summary>
    /// Sends a Position message to move the existing UFO-tagged object to the touch point, or
    /// creates preUfo there if none is found; the star sound plays unless it is already playing.
    /// </summary>
    private IEnumerator TouchEffect(Vector3 pos)
    {
        if (!bMovingStars)
        {
            bMovingStars = true;
            GameObject ufo = GameObject.FindGameObjectWithTag("UFO");
            if (ufo == null)
            {
                Instantiate(preUfo, pos, Quaternion.identity);
            }
            else
            {
                ufo.SendMessage("Position", pos);
            }
            if (!sound_Star.isPlaying)
            {
                sound_Star.Play();
            }
            yield return new WaitForSeconds(0.2f);
            bMovingStars = false;
        }
    }

    /// <summary>
    /// Stops any running camera tween and starts a linear one to pos at speed_Cam; bMovingCamera
    /// clears after 0.15 seconds while the tween may still be running, so a held edge box computes
    /// its next step from wherever the camera is at that moment.
    /// </summary>
    private IEnumerator MoveCamera(Vector3 pos)
    {
        bMovingCamera = true;
        GameObject camObject = cam.transform.gameObject; 
        iTween.Stop(camObject);
        Vector3 posBak = camObject.transform.position;
        Vector3 posToGo = pos;
        iTween.EaseType easeType = iTween.EaseType.linear;
        Hashtable hash = iTween.Hash("position", posToGo, "speed", speed_Cam, "oncomplete", "OnITweenComplete", "oncompleteparams", CutsceneStep.Action.MoveTo);
        hash.Add("easetype", easeType);
        iTween.MoveTo(camObject, hash);
        yield return new WaitForSeconds(0.15f);
        bMovingCamera = false;   
    }

    /// <summary>
    /// Delays the return home by 0.4 seconds after the exit button is pressed.
    /// </summary>
    IEnumerator GoToHomeWorld(){
		yield return new WaitForSeconds(0.4f);
		controller_Home.SendMessage("GoToHomeWorld", SendMessageOptions.DontRequireReceiver);		
		yield return null;
	}
}
