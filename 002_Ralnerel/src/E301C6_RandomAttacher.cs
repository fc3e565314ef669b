/*
 * Scatters the uiItem objects at start by shuffling their positions. Each item ends at one of the
 * original positions, and each position is used once.
 */
using UnityEngine;

public class E301C6_RandomAttacher : MonoBehaviour {
    public GameObject[] uiItem;

    void Start() {
        Shuffle();
    }

    void Update() {
    }

    void Shuffle() {
        for (int i = 0; i < uiItem.Length; ++i) {
            Vector3 tempPos = uiItem[i].transform.position;

            // The int overload excludes the top, so the pick runs from i to the last item, and an
            // item may keep its place.
            int randIndex = Random.Range(i, uiItem.Length);
            uiItem[i].transform.position = uiItem[randIndex].transform.position;
            uiItem[randIndex].transform.position = tempPos;
        }
    }
}
