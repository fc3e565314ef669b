/*
 * Drives a conveyor-belt loop and a machine light by switching their GameObjects on or off and
 * playing or stopping their legacy Animation clips. Each play method has a matching stop method
 * that undoes it.
 */
using UnityEngine;

[System.Serializable]
public class Belt_Animation_208C3_2 : MonoBehaviour
{
  public GameObject belt_animation;
  public GameObject conveyorBelt_sound;


  public GameObject light_animation;


	// Use this for initialization
	public void Start () {
    }
	
	// Update is called once per frame
	public void Update () {
	
	}

  public  void Belt_play()
  {
	  conveyorBelt_sound.SetActive(true);
	  belt_animation.animation.Play("npc_Fixit_Machine_beltUV");
	  
  }

  public void Belt_stop()
  {
  conveyorBelt_sound.SetActive(false);
  belt_animation.animation.Stop();
	  
  }

  public void Machine_light_play()
  {
  	  light_animation.SetActive(true);
	  light_animation.animation.Play("Eff_Fixit_Machine_light");
	  
	  
  }

  /// <summary>
  /// Deactivates the light before stopping its clip, which is the reverse of Machine_light_play's
  /// order.
  /// </summary>
  public void Machine_light_stop()
  {
	  light_animation.SetActive(false);
	  light_animation.animation.Stop();
  }


}
