/*
 * Runs the river round. A small state machine in Update turns one-shot requests into
 * InvokeRepeating timers, and these launch either a log or an animal riding a rock down one of the
 * start lanes, while logs that drift past z 1 are recycled. Animals and their rocks come from two
 * lists filled in Start and are removed as they launch. Once the lists are empty, the jaguar
 * launches with both logs beside it and all timers stop. Collision callbacks pause movement
 * through _MOVE_SPEED, which the map scroller reads, block input on the touch manager and show the
 * fail or success dialog.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityScript.Lang;

using Boo.Lang;
[Serializable]
public class ep202C3_Game_Manager : MonoBehaviour
{
    /// <summary>
    /// Starts at eStart and becomes eStandBy on the first Update; only the Set_ methods below push
    /// it into a timer-starting state.
    /// </summary>
    ep202C3GameManagerState gameState = ep202C3GameManagerState.eStart;
    /// <summary>
    /// Shared scroll speed in units per physics step; the map scroller reads it every FixedUpdate,
    /// so 0 freezes the map.
    /// </summary>
    public float _MOVE_SPEED = 0.04f;
    public GameObject map_Controll;
    public Camera touch_Mng;
    public GameObject object_Log;
    public GameObject object_Log1;
    /// <summary>
    /// Lanes index in parallel with end_Position; index 0 is also where idle logs are parked and
    /// index 1 is the jaguar's lane.
    /// </summary>
    public GameObject[] start_Position;
    public GameObject[] end_Position;
    /// <summary>
    /// Paired by index with rock: other_Animal[i] rides rock[i], so both arrays need the same
    /// length and order.
    /// </summary>
    public GameObject[] other_Animal;
    //새롭게 추가 ㅋ
    public GameObject[] save_Animal_Path;
    /// <summary>
    /// Animals not yet launched; shrinks by one per launch and, once empty, switches spawning to
    /// the jaguar.
    /// </summary>
    public UnityScript.Lang.Array random_Animal = new UnityScript.Lang.Array();
    public GameObject jaguar;
    public GameObject[] rock;
    public UnityScript.Lang.Array random_Rock = new UnityScript.Lang.Array();
    public GameObject jaguar_Rock;
    public int animal_Show_Number;
    public GameObject successEffect;
    public GameObject failDialog;
    public GameObject successDialog;
    public GameObject save_Jaguar;
    public GameObject jaguar_Object;

    /// <summary>
    /// Last launched animal and its rock, used by Success_Effect for the effect position and the
    /// rock to destroy.
    /// </summary>
    private GameObject now_Animal;
    private GameObject now_Rock;
    private UnityScript.Lang.Array move_Objects = new UnityScript.Lang.Array();

    private bool log_Coll;
    public virtual void Start()
    {
        Resources.UnloadUnusedAssets();
        int _cnt = 0;

        // Both lists are filled in the same order so one random index picks a matching animal and
        // rock.
        for (_cnt = 0; _cnt < other_Animal.Length; _cnt++)
            random_Animal.Push(other_Animal[_cnt].gameObject);
        for (_cnt = 0; _cnt < rock.Length; _cnt++)
            random_Rock.Push(rock[_cnt].gameObject);

    }

    public virtual void Update()
    {
        // State changes requested since the last frame are applied before logs are checked for
        // recycling.
        GameState();
        EndMove_Object();
    }

    public virtual void GameState()
    {
        switch (gameState)
        {
            case ep202C3GameManagerState.eStart:
                gameState = ep202C3GameManagerState.eStandBy;
                break;
            case ep202C3GameManagerState.eStartInvokeRepeating:
                // First launch comes 4 s after the request, then one every 9 s.
                InvokeRepeating("Random_Start_Object", 4f, 9f);
                gameState = ep202C3GameManagerState.eStandBy;
                break;
            case ep202C3GameManagerState.eReStartInvokeRepeating:
                // Cancelling first keeps repeated restart requests from stacking timers;
                // Animal_Colleder requests this, so the next launch comes 6 s after a rescue.
                CancelInvoke("Random_Start_Object");
                InvokeRepeating("Random_Start_Object", 6f, 9f);
                gameState = ep202C3GameManagerState.eStandBy;
                break;
            case ep202C3GameManagerState.eStandBy:

                break;
        }
    }

    /// <summary>
    /// The timer starts on the next Update, not during this call.
    /// </summary>
    public virtual void Set_eStartInvokeRepeating()
    {
        gameState = ep202C3GameManagerState.eStartInvokeRepeating;
    }

    public virtual void Set_eReStartInvokeRepeating()
    {
        Debug.Log("=======Set_eReStartInvokeRepeating==========");
        gameState = ep202C3GameManagerState.eReStartInvokeRepeating;
    }

    public virtual void ReSet_eStartInvokeRepeating()
    {

    }

    /// <summary>
    /// Range(0, 3) returns 0, 1 or 2, so a log launches with 1-in-3 odds and an animal otherwise.
    /// </summary>
    public virtual void Random_Start_Object()
    {
        int _ranNum = UnityEngine.Random.Range(0, 3);
        if (_ranNum == 0)
        {
            Set_Start_Log();
        }
        else
            Set_Start_Animal();
    }

    public virtual void EndMove_Object()
    {
        // A log at z 1 or beyond has left the play area; it is parked at lane 0's start and
        // stopped until launched again.
        if (object_Log.gameObject.transform.position.z >= 1)
        {
            object_Log.gameObject.transform.position = start_Position[0].gameObject.transform.position;
            object_Log.SendMessage("Set_isMovingObject", false);

        }
        if (object_Log1.gameObject.transform.position.z >= 1)
        {
            object_Log1.gameObject.transform.position = start_Position[0].gameObject.transform.position;
            object_Log1.SendMessage("Set_isMovingObject", false);
        }
    }

    public virtual void ReSet_Rock()
    {

    }

    public virtual void Set_Start_Log()
    {
        // The int upper bound is exclusive, so any lane can be chosen; only object_Log launches
        // here, object_Log1 moves in this class only in the jaguar round.
        int ranNum = UnityEngine.Random.Range(0, start_Position.Length);
        object_Log.gameObject.transform.position = start_Position[ranNum].gameObject.transform.position;
        object_Log.SendMessage("Set_isMovingObject", true);
    }
    public virtual void Set_Start_Animal()
    {
        if (random_Animal.length > 0)
        {
            // The same index removes the animal and its rock, so each pair launches once per
            // round; with 3 left and index 1, entries 0 and 2 remain and shift to 0 and 1.
            int no_random_Animal = UnityEngine.Random.Range(0, random_Animal.length);
            int randomNum = UnityEngine.Random.Range(0, start_Position.Length);

            GameObject Animal = (GameObject)random_Animal[no_random_Animal];
            GameObject Rock = (GameObject)random_Rock[no_random_Animal];

            now_Animal = Animal;
            now_Rock = Rock;
            random_Animal.RemoveAt(no_random_Animal);
            random_Rock.RemoveAt(no_random_Animal);
            Vector3 moveRock_Position;
            // Only x follows the lane; the animal keeps its own height and depth.
            Animal.gameObject.transform.position = new Vector3(start_Position[randomNum].gameObject.transform.position.x, Animal.gameObject.transform.position.y, Animal.gameObject.transform.position.z);
            Rock.gameObject.transform.position = start_Position[randomNum].gameObject.transform.position;
            moveRock_Position = Rock.gameObject.transform.position;

            // The rock sits at the lane's start but at height 0, under the animal.
            moveRock_Position.y = 0;
            Rock.gameObject.transform.position = moveRock_Position;

            Vector3 moveRock_End_Position = end_Position[randomNum].gameObject.transform.position;
            moveRock_End_Position.y = moveRock_End_Position.y + 0.15f;

            Debug.Log("tmpObjectRock : " + no_random_Animal);

            Animal.SendMessage("Set_isMovingObject", true);
            Rock.SendMessage("Set_isMovingObject", true);
        }
        else
        {
            // All animals used up: the jaguar and its rock launch in the middle lane,
            // start_Position[1].
            jaguar_Rock.gameObject.transform.position = start_Position[1].gameObject.transform.position;

            Vector3 moveJaguar_Rock;
            moveJaguar_Rock = jaguar_Rock.gameObject.transform.position;
            moveJaguar_Rock.y = 0;
            jaguar_Rock.gameObject.transform.position = moveJaguar_Rock;
            now_Animal = jaguar.gameObject;
            jaguar.gameObject.transform.position = new Vector3(start_Position[1].gameObject.transform.position.x, jaguar.gameObject.transform.position.y, jaguar.gameObject.transform.position.z);

            jaguar.SendMessage("Set_isMovingObject", true);
            jaguar_Rock.SendMessage("Set_isMovingObject", true);

            // Both logs start 0.5 further along z on the outer lanes 0 and 2, so they travel
            // beside the jaguar.
            object_Log.gameObject.transform.position = start_Position[0].gameObject.transform.position;
            object_Log.gameObject.transform.position = new Vector3(object_Log.gameObject.transform.position.x, object_Log.gameObject.transform.position.y, object_Log.gameObject.transform.position.z + 0.5f);
            object_Log1.gameObject.transform.position = start_Position[2].gameObject.transform.position;
            object_Log1.gameObject.transform.position = new Vector3(object_Log1.gameObject.transform.position.x, object_Log1.gameObject.transform.position.y, object_Log1.gameObject.transform.position.z + 0.5f);
            object_Log.SendMessage("Set_isMovingObject", true);
            object_Log1.SendMessage("Set_isMovingObject", true);
            // Stops every Invoke on this component, Random_Start_Object included, so nothing else
            // spawns until a restart is requested.
            CancelInvoke();
        }
    }

    /// <summary>
    /// Fail path: shows the dialog, freezes the map, blocks input, then after 1 s has the touch
    /// manager step the hero out of the log's lane.
    /// </summary>
    public virtual void Log_Colleder()
    {
        failDialog.SetActive(true);
        Global_Stop();
        touch_Mng.SendMessage("Set_Touch_Disable");
        Invoke("Aboid_Log", 1f);
    }

    public virtual void Animal_Colleder(int animalType)
    {
        // Only queued here; GameState applies the restart on the next Update.
        Set_eReStartInvokeRepeating();
        Success_Effect();
        Global_Stop();
        touch_Mng.SendMessage("Set_Touch_Disable");

        // 0 to 9 reveals the matching save_Animal_Path entry and 10 the jaguar's; other values
        // only pause the game.
        switch (animalType)
        {
            case 0:
                save_Animal_Path[0].SetActive(true);
                break;
            case 1:
                save_Animal_Path[1].SetActive(true);
                break;
            case 2:
                save_Animal_Path[2].SetActive(true);
                break;
            case 3:
                save_Animal_Path[3].SetActive(true);
                break;
            case 4:
                save_Animal_Path[4].SetActive(true);
                break;
            case 5:
                save_Animal_Path[5].SetActive(true);
                break;
            case 6:
                save_Animal_Path[6].SetActive(true);
                break;
            case 7:
                save_Animal_Path[7].SetActive(true);
                break;
            case 8:
                save_Animal_Path[8].SetActive(true);
                break;
            case 9:
                save_Animal_Path[9].SetActive(true);
                break;
            // Jaguar
            case 10:
                save_Jaguar.SetActive(true);
                break;
        }



    }

    public virtual void Success_Effect()
    {
        GameObject tmpObject = null;
        // The effect spawns at the current animal, 0.25 lower in z, before the animal's rock is
        // destroyed.
        Vector3 tmpPosition = now_Animal.gameObject.transform.position;
        tmpPosition.z = tmpPosition.z - 0.25f;

        tmpObject = (GameObject)UnityEngine.Object.Instantiate(successEffect, tmpPosition, Quaternion.identity);
        tmpObject.SetActive(true);

        Destroy(now_Rock);

        successDialog.SetActive(true);

    }

    public virtual void Aboid_Log()
    {
        touch_Mng.SendMessage("Aboid_Log");
    }

    /// <summary>
    /// In this class movement resumes only through here; both collision handlers leave _MOVE_SPEED
    /// at 0.
    /// </summary>
    public virtual void Exit_Colleder()
    {
        Global_Resume();
    }

    public virtual void Global_Stop()
    {
        _MOVE_SPEED = 0;
    }

    public virtual void Global_Resume()
    {
        // Matches the field's initial value, so a resume restores the starting speed.
        _MOVE_SPEED = 0.04f;
    }

    public virtual void Main()
    {

    }
}
