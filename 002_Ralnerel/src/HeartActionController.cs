/*
 * Spawns animated point hearts under this view. Each action clones an inactive template heart,
 * parents the clone here with the template's world position and scale, activates it, and hands the
 * start point to the clone's own component, which animates it and then destroys it. The gift and
 * mission actions both use the giftHeart template and differ only in the waypoint and destination
 * of the flight path.
 */
using UnityEngine;

public class HeartActionController : MainView {

    public GameObject destination;
    public GameObject wayPoint;
    public GameObject giftHeart;
    public GameObject useHeart;

    public GameObject missionDestination;
    public GameObject missionWayPoint;

    void Start()
    {
    }

    public void GiftHeartAction(GameObject obj, int point)
    {
        GameObject heart = Instantiate(giftHeart) as GameObject;
        heart.transform.parent = transform;
        heart.transform.position = giftHeart.transform.position;
        heart.transform.localScale = giftHeart.transform.localScale;
        heart.SetActive(true);

        // The flight runs from the given object's position, through the waypoint, to the
        // destination.
        heart.GetComponent<HeartGift>().StartAction(obj.transform.position, wayPoint.transform.position, destination.transform.position, point);
    }

    public void MissionHeartAction(GameObject obj, int point)
    {
        GameObject heart = Instantiate(giftHeart) as GameObject;
        heart.transform.parent = transform;
        heart.transform.position = giftHeart.transform.position;
        heart.transform.localScale = giftHeart.transform.localScale;
        heart.SetActive(true);

        heart.GetComponent<HeartGift>().StartAction(obj.transform.position, missionWayPoint.transform.position, missionDestination.transform.position, point);
    }

    public void UseHeartAction(GameObject obj, int point)
    {
        GameObject heart = Instantiate(useHeart) as GameObject;
        heart.transform.parent = transform;
        heart.transform.position = useHeart.transform.position;
        heart.transform.localScale = useHeart.transform.localScale;
        heart.SetActive(true);

        heart.GetComponent<HeartUse>().StartAction(obj.transform.position, point);
    }
}
