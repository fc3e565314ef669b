/*
 * Activates one of three assigned sound objects, picked at random, when ActionStart is called;
 * objects already active stay on.
 */
using UnityEngine;

[System.Serializable]
public class ActiveSound : MonoBehaviour
{
 public GameObject sound1;
 public GameObject sound2;
 public GameObject sound3;
 public int num;




    // Use this for initialization
    public virtual void Start ()
    {
    }

    // Update is called once per frame
    public virtual void Update ()
    {
    }

 public virtual void ActionStart()
  {
  // The integer Random.Range excludes its upper bound, so num is 1, 2 or 3.
  num=Random.Range(1,4);
   if(num==1)
     sound1.SetActive(true);
    else if(num==2)
     sound2.SetActive(true);
    else if(num==3)
     sound3.SetActive(true);


}
public virtual void Main ()
  {

  }

}
