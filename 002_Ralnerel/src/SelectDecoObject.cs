/*
 * Shows one deco object of a slot after a sticker lands on it. Start hides them all, and
 * ActiveSelected, sent by name with the sticker index, spawns the selected effect, then after 0.5
 * seconds shows decoObjects[index] and disables this component.
 */
using UnityEngine;
using System.Collections;

public class SelectDecoObject : MonoBehaviour {

    public GameObject[] decoObjects;
    public GameObject effectSelected;

	// Use this for initialization
	void Start () {
        if (decoObjects != null)
        {
            for (int i = 0; i < decoObjects.Length; i++)
            {
                decoObjects[i].SetActive(false);
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void ActiveSelected(int index)
    {
        if(effectSelected!=null)
        {
            // The effect copy keeps the prefab's z but takes this slot's x and y.
            Vector3 pos = effectSelected.transform.position;
            pos.x = transform.position.x;
            pos.y = transform.position.y;
            (Instantiate(effectSelected, pos, Quaternion.identity) as GameObject).SetActive(true);
        } 

        StartCoroutine(ActiveDeco(index));        
    }
    IEnumerator ActiveDeco(int index)
    {
        yield return new WaitForSeconds(0.5f);
        decoObjects[index].SetActive(true);
        GetComponent<SelectDecoObject>().enabled = false;
    }
}
