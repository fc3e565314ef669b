/*
 * At Start, for each enabled flag, finds a mask object by scene name and moves it to y = -2. It
 * then attaches a scaled, rotated copy under the matching parent and hides the matching
 * placeholder object. The three blocks run independently: a flag left false, or a mask not found,
 * leaves that placeholder visible. Destroy_Mask removes the found originals and leaves the copies
 * in place.
 */
using UnityEngine;

[System.Serializable]
public class SetMask_s207C1G1 : MonoBehaviour
{
public bool find_pritevio_mask_boolean;
public bool find_boots_mask_boolean;
public bool find_swiper_mask_boolean;

/// <summary>
/// These hold the found originals, not the copies; each stays null when its flag is false or its
/// name is not found.
/// </summary>
GameObject find_swiper_mask, find_pritevio_mask, find_boots_mask;

//object
public GameObject pritevio_mask, pritevio_mask_parent;
public GameObject boots_mask, boots_mask_parent;
public GameObject swiper_mask, swiper_mask_parent;

public virtual void Start()	
{
    Find_Mask();
}	

public virtual void Update()	{}
   
public virtual void Find_Mask()
{
    if (find_pritevio_mask_boolean == true)
        find_pritevio_mask = GameObject.Find("PritevioMasksMade");

    if (find_boots_mask_boolean == true)
        find_boots_mask = GameObject.Find("BootsMasksMade");

    if (find_swiper_mask_boolean == true)
        find_swiper_mask = GameObject.Find("SwiperMasksMade");

    // Both the flag and a successful find are needed before anything is moved or copied.
    if (find_pritevio_mask_boolean == true && find_pritevio_mask)
    {
        int y = -2;
        // The original is moved to y = -2 before cloning, so the copy starts at that world
        // position until its local position is set below.
        Vector3 hold = find_pritevio_mask.transform.position;
        hold.y = y;
        find_pritevio_mask.transform.position = hold;
        GameObject clone = (GameObject)GameObject.Instantiate(find_pritevio_mask.gameObject, find_pritevio_mask.gameObject.transform.position, find_pritevio_mask.gameObject.transform.rotation);
        // Reparenting keeps the world pose, so the local rotation, scale and position must be set
        // after it to take effect.
        clone.transform.parent = pritevio_mask_parent.transform;
        clone.transform.localRotation = Quaternion.Euler(90, 270, 0);
        // Each mask gets its own scale and offset: 0.25 here, 0.2 for boots and 0.13 for swiper.
        clone.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
        clone.transform.localPosition = new Vector3(-0.11f, 0.19f, 0.02f);

        // The placeholder is hidden only once a copy has taken its place.
        pritevio_mask.SetActive(false);
    }

    if (find_boots_mask_boolean == true && find_boots_mask)
    {
        int y = -2;
        Vector3 hold = find_boots_mask.transform.position;
        hold.y = y;
        find_boots_mask.transform.position = hold;

        GameObject clone = (GameObject)GameObject.Instantiate(find_boots_mask.gameObject, find_boots_mask.gameObject.transform.position, find_boots_mask.gameObject.transform.rotation);
        clone.transform.parent = boots_mask_parent.transform;
        clone.transform.localRotation = Quaternion.Euler(90, 270, 0);
        clone.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        clone.transform.localPosition = new Vector3(-0.098f, 0.13f, 0.022f);

        boots_mask.SetActive(false);
    }

    if (find_swiper_mask_boolean == true && find_swiper_mask)
    {
        int y = -2;
        Vector3 hold = find_swiper_mask.transform.position;
        hold.y = y;
        find_swiper_mask.transform.position = hold;

        GameObject clone = (GameObject)GameObject.Instantiate(find_swiper_mask.gameObject, find_swiper_mask.gameObject.transform.position, find_swiper_mask.gameObject.transform.rotation);
        clone.transform.parent = swiper_mask_parent.transform;
        clone.transform.localRotation = Quaternion.Euler(90, 270, 0);
        clone.transform.localScale = new Vector3(0.13f, 0.13f, 0.13f);
        clone.transform.localPosition = new Vector3(-0.07f, 0.02f, 0);

        swiper_mask.SetActive(false);
    }
}

public virtual void Destroy_Mask()
{
    Debug.Log("====================Destroy Mask");

    // Only the originals found by Find_Mask are destroyed; the copies under the parent objects
    // stay.
    Destroy(find_pritevio_mask);
    Destroy(find_boots_mask);
    Destroy(find_swiper_mask);
}

public virtual void Main(){}
}
