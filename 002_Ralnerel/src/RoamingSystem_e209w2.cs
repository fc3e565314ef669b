/*
 * Spawns roaming robots one at a time: StartMoving takes the next robot from a shuffled order,
 * puts it on a shuffled start point, gives it an end point with a different index, and resumes it.
 * A robot's order slot holds 10 while it is out, and EndMoving writes the robot's value back into
 * its slot so it can spawn again. StartMoving reschedules itself through testLoopAction every
 * roamingSpawnDelay seconds, and its counters wrap at 5 with start or end points reshuffled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class RoamingSystem_e209w2 : MonoBehaviour {

    public iTweenPath paths;

    public Transform[] Pos_Starting;
    public Transform[] Pos_Ending;
    public ColliderChecker_e209w2g2[] RoamingRobots;

    /// <summary>
    /// A slot value of 10 marks a robot that is currently roaming.
    /// </summary>
    private int[] RoamingOrder;
    private int[] StartingPointIndex;
    private int[] endingPointIndex;

    private int gameCounting;

    private int roamingIndexCounting;
    private int startIndexCounting;
    private int endingIndexCounting;

    public float roamingTime;
    public float roamingSpawnDelay;

    // Use this for initialization
    void Start () {

        StartingPointIndex = new int[] { 0, 1, 2, 3, 4 };
        endingPointIndex = new int[] { 0, 1, 2, 3, 4 };
        RoamingOrder = new int[] { 0, 1, 2, 3, 4 };

        RandomIndexSorting(RoamingOrder);
        RandomIndexSorting(StartingPointIndex);
        RandomIndexSorting(endingPointIndex);

    }

    // Update is called once per frame
    void Update () {

	}

    /// <summary>
    /// Swaps each slot with a random one up to itself; Random.Range with ints excludes the max,
    /// hence i + 1.
    /// </summary>
    void RandomIndexSorting(int[] ary)
    {
        for (int i = 0; i < ary.Length; i++)
        {
            int index = Random.Range(0, i+1);

            int temp = ary[i];
            ary[i] = ary[index];
            ary[index] = temp;
        }
    }

    void StartMoving()
    {
        // The roaming and start counters wrap together and reshuffle the start points;
        // RoamingOrder is shuffled only in Start, so slot positions stay fixed for EndMoving.
        if (roamingIndexCounting >= 5 || startIndexCounting >= 5)
        {
            roamingIndexCounting = 0;
            startIndexCounting = 0;
            RandomIndexSorting(StartingPointIndex);
        }

        if (endingIndexCounting >= 5)
        {
            endingIndexCounting = 0;
            RandomIndexSorting(endingPointIndex);
        }


        // A slot holding 10 is skipped, but all three counters still advance below.
        if (RoamingOrder[roamingIndexCounting] != 10)
        {
            RoamingRobots[RoamingOrder[roamingIndexCounting]].gameObject.SetActive(true);
            RoamingRobots[RoamingOrder[roamingIndexCounting]].transform.position = Pos_Starting[StartingPointIndex[startIndexCounting]].position;
            RoamingRobots[RoamingOrder[roamingIndexCounting]].transform.rotation = Pos_Starting[StartingPointIndex[startIndexCounting]].rotation;

            // Both index arrays are permutations of 0-4, so at most one ending slot can equal the
            // start value and this loop advances at most once; for example, start 2 with an ending
            // slot holding 2 moves to the next slot, wrapping at 5 without a reshuffle.
            while (StartingPointIndex[startIndexCounting] == endingPointIndex[endingIndexCounting])
            {
                endingIndexCounting += 1;
                if (endingIndexCounting >= 5)
                {
                    endingIndexCounting = 0;
                }
            }

            RoamingRobots[RoamingOrder[roamingIndexCounting]].target = Pos_Ending[endingPointIndex[endingIndexCounting]];
            RoamingRobots[RoamingOrder[roamingIndexCounting]].ResumeAction();
            // The robot keeps its order value and slot index so it can hand them back through
            // EndMoving.
            RoamingRobots[RoamingOrder[roamingIndexCounting]].RoamingOrderVal = RoamingOrder[roamingIndexCounting];
            RoamingRobots[RoamingOrder[roamingIndexCounting]].RoamingIndex = roamingIndexCounting;
            RoamingOrder[roamingIndexCounting] = 10;
        }

        roamingIndexCounting += 1;
        startIndexCounting += 1;
        endingIndexCounting += 1;
        StartCoroutine("testLoopAction");
    }

    IEnumerator testLoopAction()
    {
        yield return new WaitForSeconds(roamingSpawnDelay);
        StartMoving();
    }

    /// <summary>
    /// Puts the robot's order value back into its slot, so that robot spawns again when the counter
    /// next reaches the slot.
    /// </summary>
    public void EndMoving(int orderVal, int index)
    {
        RoamingOrder[index] = orderVal;
    }

    /// <summary>
    /// Maps 0 to 4 to fixed prefixes and any other index to an empty string.
    /// </summary>
    string getPathHeadName(int index)
    {
        if (index == 0)
        {
            return "R1_";
        }
        else if (index == 1)
        {
            return "R2_";
        }
        else if (index == 2)
        {
            return "L1_";
        }
        else if (index == 3)
        {
            return "L2_";
        }
        else if (index == 4)
        {
            return "C_";
        }
        return string.Empty;
    }
}
