/*
 * Picks one of two character groups (even or odd indices) and hides every character. ShowCharacter
 * then brings the chosen group in one at a time, 0.2 seconds apart.
 */
using UnityEngine;
using System.Collections;

public class NextCharacterView : MonoBehaviour
{
    public CharAction[] characterObjs;
    int ranNum = 0;
	void Start () 
    {
	
	}

    void OnEnable()
    {
        SetCharacter();
    }

    public void SetCharacter()
    {
        // The integer range excludes 2, so ranNum is 0 or 1 and selects the even or the odd slots.
        ranNum = Random.Range(0, 2);
        for (int i = 0; i < characterObjs.Length; i++)
        {
            characterObjs[i].gameObject.SetActive(false);
        }
    }

    public void ShowCharacter()
    {
        StartCoroutine("StartAction");
    }

    IEnumerator StartAction()
    {
        yield return null;
        for (int i = 0; i < characterObjs.Length; i++)
        {
            if(i % 2 == ranNum)
            {
                characterObjs[i].gameObject.SetActive(true);
                characterObjs[i].StartCharAction();
                yield return new WaitForSeconds(0.2f);
            }
        }
    }
}
