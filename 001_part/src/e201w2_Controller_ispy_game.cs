/*
 * Drives an i-spy round. SetSuccess arms one camera move, and the next SetTargetCamera call spends
 * it. A target whose name matches an entry in checkItems gets a camera spot behind and above it.
 * While that item has finds left, the count and find actions receive indices and the counters
 * advance; otherwise its interaction action starts. When total finds reach the sum of
 * successCount, the ending plays once. Actions are started by SendMessage with
 * DontRequireReceiver, so an object without that method raises no error.
 */
using UnityEngine;
[System.Serializable]
public class e201W2_Controller_ispy_game : MonoBehaviour
{
    public NavMeshAgent agent;
    public GameObject actionItem_MoveCam;
    public GameObject[] actionItem_FindItem;
    public GameObject[] actionItem_FindEndItem;
    public GameObject[] actionItem_FindInteractionItem;
    public GameObject actionItem_CountItem;
    public GameObject actionItem_Ending;
    public GameObject[] checkItems;
    public GameObject temp_CamPos;
    /// <summary>
    /// Finds left for each item, in the same order as checkItems; it is decremented as items are
    /// found.
    /// </summary>
    public int[] successCount;

    private bool bItemEnd;
    private bool bMoveCam;
    private bool bInteractionItem;
    private GameObject targetObject;
    private int findTotalCount;
    /// <summary>
    /// Finds so far for each item. Its length is fixed at five, so checkItems must not have more
    /// than five entries.
    /// </summary>
    private int[] findCount;

    private int successTotalCount;

   public e201W2_Controller_ispy_game()
   {

   }
   // Use this for initialization
   public virtual void Start()
   {
       findCount = new int[5];
       for(int i = 0; i < successCount.Length; i++)
       {
           // Example: successCount {2, 1, 3} gives successTotalCount 6. This is summed before any
           // find, so later decrements do not change it.
           successTotalCount += successCount[i];
       }
    }
    // Update is called once per frame
    public virtual void Update()
   {

   }

    public virtual void SetTargetCamera( GameObject target)
    {

        if (bMoveCam)
        {
            // Cleared first, so a second call without a new SetSuccess does nothing.
            bMoveCam = false;
            // A null target spends the armed move with no effect.
            if (target != null)
            {
                // The camera is first aimed at the target itself; if the target matches a check
                // item, temp_CamPos replaces it below.
                actionItem_MoveCam.SendMessage("SetTarget", target, SendMessageOptions.DontRequireReceiver);
                int count = 0;
                foreach (GameObject item in checkItems)
                {


                    if (target.name == item.name)
                    {
                        // Example: a target at (1, 2, 5) puts temp_CamPos at (1, 2.5, 2), which is
                        // 3 back on z and 0.5 up.
                        temp_CamPos.transform.position = target.transform.position;
                        temp_CamPos.transform.position = new Vector3(temp_CamPos.transform.position.x, temp_CamPos.transform.position.y, temp_CamPos.transform.position.z - 3f);
                        temp_CamPos.transform.position = new Vector3(temp_CamPos.transform.position.x, temp_CamPos.transform.position.y + 0.5f, temp_CamPos.transform.position.z);
                        actionItem_MoveCam.SendMessage("SetTarget", temp_CamPos, SendMessageOptions.DontRequireReceiver);

                            // An item with no finds left starts its interaction action instead of
                            // counting.
                            if (successCount[count] <= 0)
                            {
                                actionItem_FindInteractionItem[count].SendMessage("ActionStart",  SendMessageOptions.DontRequireReceiver);
                            }
                            else
                            {
                                // Indices are sent before the counters increase, so the first find
                                // of anything gets index 0.
                                actionItem_CountItem.SendMessage("SetIndex", findTotalCount, SendMessageOptions.DontRequireReceiver);
                                actionItem_CountItem.SendMessage("ActionStart",  SendMessageOptions.DontRequireReceiver);

                                actionItem_FindItem[count].SendMessage("SetIndex", findCount[count], SendMessageOptions.DontRequireReceiver);
                                actionItem_FindItem[count].SendMessage("ActionStart",  SendMessageOptions.DontRequireReceiver);
                                findTotalCount++;
                                findCount[count]++;
                                successCount[count]--;
                            }
                            // Only the first checkItems entry with a matching name is used.
                            break;

                    }
                    // count tracks the checkItems index, which also indexes successCount,
                    // findCount, actionItem_FindItem and actionItem_FindInteractionItem.
                    count++;
                }

                // bItemEnd keeps the ending from starting a second time.
                if (!bItemEnd && findTotalCount == successTotalCount)
                {
                    bItemEnd = true;
                    actionItem_Ending.SetActive(true);
                    actionItem_Ending.SendMessage("ActionStart",  SendMessageOptions.DontRequireReceiver);

                }
                // The camera move starts for every non-null target, whether or not it matched.
                actionItem_MoveCam.SendMessage("ActionStart",  SendMessageOptions.DontRequireReceiver);
            }

        }

    }

    public virtual void SetSuccess(GameObject target)
    {
        // The target argument is not read.
        bMoveCam = true;

    }
        

}
