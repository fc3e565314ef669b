/*
 * When enabled, shows ani[0]. StartAction, sent by the map's NpcAction, activates ani[1], so ani
 * needs at least two entries.
 */
using UnityEngine;

[System.Serializable]
public class Npc_lv1_Review_3rd_C3 : MonoBehaviour
{
    public GameObject[] ani;

	
    public virtual void Start()
    {
 
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void OnEnable()
    {
        ani[0].SetActive(true);
    }
    
    public virtual void StartAction()
    {
        ani[1].SetActive(true);
    }
    public virtual void Main()
    {
        
    }
}
