/*
 * Marks a point with a table number that other code reads through GetTableNumber and has no other
 * behavior.
 */
using UnityEngine;

[System.Serializable]
public class TablePoint_e109W2G2 : MonoBehaviour
{
    public int tableNumber;

    public TablePoint_e109W2G2()
    {

    }
    public virtual void Start()
    {

    }


    public virtual void Update()
    {

    }

    public virtual int GetTableNumber()
    {
        return tableNumber;
    }

  }
