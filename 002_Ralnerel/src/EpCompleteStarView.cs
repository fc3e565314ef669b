/*
 * Shows a row of earned stars. SetStar hides every star and resets its scale, and StartStarAction
 * then lights the first N stars one by one, 0.2 seconds apart.
 */
using UnityEngine;
using System.Collections;

public class EpCompleteStarView : MonoBehaviour
{
    public GameObject[] starBGs;
    public GameObject[] stars;
    int cnt = 0;
	void Start ()
    { 
	
	}

    public void SetStar(int _CompleteCount)
    {
        // This is the last index to light. SetStar(3) gives cnt 2, so slots 0, 1 and 2 light up; a
        // count of zero or less lights none.
        cnt = _CompleteCount - 1;
        for (int i = 0; i < stars.Length; i++)
        {
            // Stops leftover tweens so a replay starts from clean scales. starBGs must be at least
            // as long as stars.
            iTween.Stop(stars[i]);
            iTween.Stop(starBGs[i]);
            stars[i].SetActive(false);
            stars[i].transform.localScale = Vector3.zero;
            starBGs[i].transform.localScale = Vector3.one;
        }
    }

    public void StartStarAction()
    {
        StartCoroutine("StarActin");
    }

    IEnumerator StarActin()
    {
        for (int i = 0; i < stars.Length; i++)
        {
            if (i <= cnt)
            {
                stars[i].SetActive(true);
                stars[i].transform.localScale = Vector3.zero;
                iTween.ScaleTo(stars[i], iTween.Hash("scale", Vector3.one, "time", 0.2f, "easetype", iTween.EaseType.easeInQuad));
                // The background swells to 1.2 just as the star finishes growing at 0.2 seconds,
                // then shrinks back to 1 by 0.4 seconds.
                iTween.ScaleTo(starBGs[i], iTween.Hash("scale", Vector3.one * 1.2f, "time", 0.1f, "delay", 0.2f, "easetype", iTween.EaseType.easeInQuad));
                iTween.ScaleTo(starBGs[i], iTween.Hash("scale", Vector3.one, "time", 0.1f, "delay", 0.3f, "easetype", iTween.EaseType.easeOutQuad));
            }
            yield return new WaitForSeconds(0.2f);
        }
    }
}
