// A guest of episode 109 W2 G2: the table it sits at gives it its paths and move time, and asks it to eat.
using UnityEngine;

[System.Serializable]
public class Charactor_e109W2G2 : MonoBehaviour
{
    public string[] pathIn;
    public string[] pathOut;
    public float moveTime;
    public GameObject myTable;

    public virtual void EatingAnimation()
    {
        if (animation != null)
            animation.Play();
    }
}
