/*
 * Shows and hides a single clone of a template hand; the template itself is hidden at start, so
 * only the clone is ever visible.
 */
using UnityEngine;

public class EP233_C3_GuidehandControll : MonoBehaviour {

    public GameObject GuideHandOrigin;
    private GameObject GuideHand;

	// Use this for initialization
	void Start () {
        GuideHandOrigin.SetActive(false);
	}

    public void ShowGuideHand()
    {
        if (GuideHandOrigin != null)
        {
            if (GuideHand == null)
            {
                // A clone is made only when none exists, so repeated calls do not stack hands.
                GuideHand = Instantiate(GuideHandOrigin, GuideHandOrigin.transform.position, GuideHandOrigin.transform.rotation) as GameObject;
                GuideHand.SetActive(true);
            }
            else if (GuideHand != null && !GuideHand.activeSelf)
			{
                // An inactive clone is treated as gone and replaced by a fresh active clone.
                GuideHand = null;
                GuideHand = Instantiate(GuideHandOrigin, GuideHandOrigin.transform.position, GuideHandOrigin.transform.rotation) as GameObject;
                GuideHand.SetActive(true);
            }
        }
    }

    public void HideGuideHand()
    {
        // Only an active clone is destroyed, and the reference is cleared so the next
        // ShowGuideHand makes a new one.
        if (GuideHand != null && GuideHand.activeSelf)
        {
            GuideHand.SetActive(false);
            Destroy(GuideHand);
            GuideHand = null;
        }
    }
}
