/*
 * Handles the icon's trigger: any collider not tagged "CollisionBox" is treated as a fruit, told
 * to stop twinkling and hidden, and the get sound plays.
 */
using UnityEngine;

public class PritevioBootsIconCon_e_lv1_Review_2nd_C3 : MonoBehaviour
{
  public AudioSource fruitGetSound;
  public GameObject[] fruitNameScenes;
  // Use this for initialization
  void Start()
  {

  }

  // Update is called once per frame
  void Update()
  {

  }

  void OnTriggerEnter(Collider other)
  {
    if (other.tag != "CollisionBox")
    {
      other.gameObject.SendMessage("TwinkleStop", SendMessageOptions.RequireReceiver);
      other.gameObject.SetActive(false);
      fruitGetSound.Play();
      // The name picks the scene: "apple", "kiwi" and "orange" map to fruitNameScenes 0, 1 and 2,
      // each sent EndCutscene before it is activated.
      if (other.name.Contains("apple"))
      {
        fruitNameScenes[0].SendMessage("EndCutscene", SendMessageOptions.RequireReceiver);
        fruitNameScenes[0].SetActive(true);

      }
      else if (other.name.Contains("kiwi"))
      {
        fruitNameScenes[1].SendMessage("EndCutscene", SendMessageOptions.RequireReceiver);
        fruitNameScenes[1].SetActive(true);

      }
      else if (other.name.Contains("orange"))
      {
        fruitNameScenes[2].SendMessage("EndCutscene", SendMessageOptions.RequireReceiver);
        fruitNameScenes[2].SetActive(true);

      }
    }
  }
}
