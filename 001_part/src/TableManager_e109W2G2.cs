/*
 * Holds inspector-set arrays of tables and their select and center points and has no behavior of
 * its own.
 */
using UnityEngine;

[System.Serializable]
public class TableManager_e109W2G2 : MonoBehaviour
{
    public GameObject[] table;
    public Transform[] tableSelectPoint;
    public Transform[] tableCenterPoint;

    public TableManager_e109W2G2()
    {

    }
    public virtual void Start()
    {

    }


    public virtual void Update()
    {

    }

  }
