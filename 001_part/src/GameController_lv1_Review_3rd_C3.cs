/*
 * Builds a chain of randomly picked map segments and steps through them. Start calls CreateMap,
 * which places each new clone at the previous segment's end point. Up/down commands go to the
 * segment at completeCount. AddCompleteCount sends the next segment to its base position, or shows
 * the end dialog after the fifth segment.
 */
using UnityEngine;

[System.Serializable]
public class GameController_lv1_Review_3rd_C3 : MonoBehaviour
{
    public GameObject[] mapObject;
    public GameObject[] mapInstance;
    
    public GameObject[] dialog_Question;
    public GameObject[] dialog_Fail;
    public GameObject dialog_End;
    private int createMapCounter = 0;
    /// <summary>
    /// Equals the number of segments stored in mapInstance by CreateMap.
    /// </summary>
    private int _MAPTOTALCOUNT = 5;
    /// <summary>
    /// Index of the segment that receives up/down commands.
    /// </summary>
    private int completeCount = 0;

	
    public virtual void Start()
    {
        CreateMap();
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void CreateMap()
    {
        bool creating = true;
        int selectNumber = 0;
        GameObject clone = null;
        while( creating )
        {
            selectNumber = Random.Range(0,mapObject.Length); 
            // A new random prefab is cloned on each loop pass, so segments can repeat.
            clone = Instantiate(mapObject[selectNumber]) as GameObject;
            clone.SetActive(true);
                        switch( createMapCounter )
            {
                case 0:
                    // The first clone keeps the position it was instantiated with.
                    mapInstance[createMapCounter++] = clone;
                    break;
                case 1:
                case 2:
                case 3:
                case 4:
                    mapInstance[createMapCounter] = clone;
                    mapInstance[createMapCounter].transform.position = mapInstance[createMapCounter-1].transform.gameObject.GetComponent< Map_lv1_Review_3rd_C3 >().GetEndPoint();
                    createMapCounter++;
                    break;
                case 5:
                    // A sixth clone (counter 5) is placed after the fifth segment but not stored,
                    // and the loop stops; mapInstance needs at least five slots.
                    clone.transform.position = mapInstance[createMapCounter-1].transform.gameObject.GetComponent< Map_lv1_Review_3rd_C3 >().GetEndPoint();
                    creating = false;
                    break;
            }
        }
    }
    
    public virtual void MouseClickEvent( string s )
    {
        // Command strings other than "up" and "down" are ignored.
        switch( s.ToString() )
        {
            case "up":
                mapInstance[completeCount].SendMessage( "MoveUp" );
                break;
            case "down":
                mapInstance[completeCount].SendMessage( "MoveDown" );
                break;
        }
    }
    
    public virtual void AddCompleteCount()
    {
        // Pre-increment: finishing segment 0 makes the count 1 and sends segment 1 to its base;
        // when the count reaches 5, End runs.
        if( (++completeCount) < _MAPTOTALCOUNT )
        {
            mapInstance[completeCount].SendMessage("GotoBasePosition");
        }
        else
        {
            End();
        }
    }
    
    public virtual void GotoEndPosition()
    {
        // Targets the segment before completeCount, so it only addresses a segment once
        // AddCompleteCount has run.
        mapInstance[completeCount-1].SendMessage( "GotoEndPosition" );
    }
    
    
    public virtual void SpeechQuestion()
    {
        // Any question dialog may be chosen because the integer upper bound is excluded.
        dialog_Question[Random.Range(0,dialog_Question.Length)].SetActive(true);
    }
    
    public virtual void SpeechFail()
    {
        dialog_Fail[Random.Range(0,dialog_Fail.Length)].SetActive(true);
    }
    
    public virtual void End()
    {
        dialog_End.SetActive(true);
    }
    public virtual void Main()
    {
        
    }
}
