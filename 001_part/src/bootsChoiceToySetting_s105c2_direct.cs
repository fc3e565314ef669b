/*
 * On start, activates the bootsToy entry whose index is saved under the "S105C2_boots" PlayerPrefs
 * key; an absent key reads as 0.
 */
using UnityEngine;

public class bootsChoiceToySetting_s105c2_direct : MonoBehaviour {

    public GameObject[] bootsToy;

    public virtual void Start()
    {
        GetChoiceToy();
    }

    public virtual void Update()
    {

    }

    public virtual void GetChoiceToy()
    {
        this.bootsToy[PlayerPrefs.GetInt("S105C2_boots")].SetActive(true);
    }
	public virtual void Main(){}
}
