/*
 * While this object is enabled, it spawns a random gimmick on an iTween path every one to five
 * seconds. A click on a gimmick destroys it and plays every touch effect at the hit point.
 * Gimmicks that reach the end of the path are destroyed through DestroyGimmick.
 */
using UnityEngine;
using System.Collections;

public class GimmickCon_S108_C3 : MonoBehaviour {  // S1-08-3
    public GameObject[] gimmicks;
    public Transform[] path01;
    public GameObject[] eff_touch;
    public AudioSource sound_touch;

    public Camera cam;

	void Start () {
	
	}
	
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            // 마우스 레이캐스팅으로 해당 깜빡이 클릭 체크
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, 100f))
            {
                for (int i = 0; i < gimmicks.Length; i++)
                {
                    // Matched by name, which works for clones because each one is renamed to its
                    // prefab's name when it is spawned.
                    if (hit.transform.gameObject.name == gimmicks[i].name)
                    {
                        Destroy(hit.transform.gameObject);

                        GameObject[] eff = new GameObject[eff_touch.Length];
                        for (int j = 0; j < eff.Length; j++)
                        {
                            eff[j] = Instantiate(eff_touch[j]) as GameObject;
                            eff[j].transform.position = hit.point;
                            eff[j].SetActive(true);
                            // Play restarts the same source, so only one touch sound is heard
                            // however many effects there are.
                            sound_touch.Play();
                        }
                        break;
                    }
                }
            }
        }
	}

    void OnEnable()
    {
        StartCoroutine("CreateGimmick");
    }

    void OnDisable()
    {
        StopCoroutine("CreateGimmick");
    }

    IEnumerator CreateGimmick()
    {
        while (gameObject.activeSelf)
        {
            int index = Random.Range(0, gimmicks.Length);
            GameObject tempObj = Instantiate(gimmicks[index], gimmicks[index].transform.position, gimmicks[index].transform.localRotation) as GameObject;
            tempObj.name = gimmicks[index].name;
            // Moves linearly at speed 1 along path01; when the path is done, iTween calls
            // DestroyGimmick on this object with the clone as its argument.
            iTween.MoveTo(tempObj, iTween.Hash("path", path01, "speed", 1f, "easetype", "linear", "oncomplete", "DestroyGimmick", "oncompleteparams", tempObj, "oncompletetarget", gameObject));
            yield return new WaitForSeconds(Random.Range(1f, 5f));
        }
    }

    void DestroyGimmick(GameObject gimmick)
    {
        if (gimmick != null)
        {
            Destroy(gimmick);
        }
    }
}
