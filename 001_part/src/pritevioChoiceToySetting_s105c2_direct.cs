using UnityEngine;

public class pritevioChoiceToySetting_s105c2_direct : MonoBehaviour {

    public GameObject[] pritevioToy;

    public virtual void Start()
    {
        GetChoiceToy();
    }

    public virtual void Update()
    {

    }

    /// <summary>
    /// The saved index must lie inside pritevioToy; a missing key reads as 0, so the first toy is
    /// shown.
    /// </summary>
    public virtual void GetChoiceToy()
    {
        this.pritevioToy[PlayerPrefs.GetInt("S105C2_pritevio")].SetActive(true);
    }
	public virtual void Main(){}
}
