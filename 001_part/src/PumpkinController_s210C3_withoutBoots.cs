/*
 * Moves four lanterns found by name onto older objects' positions and scales, collects their light
 * objects, and then switches every light on. findPumpkin drives the whole sequence. It looks up
 * the lanterns, runs SetTransform and SetupLight only when all four are found, and always finishes
 * with LightAllOn. The four filled light arrays are the state that DaisyLight, FarmerLight,
 * TicoLight and GhostLight index into. LightAllOn and LightAllOff call those four methods in turn,
 * and no flags track which groups are lit.
 */
using System;
using UnityEngine;

[Serializable]
public class PumpkinController_s210C3_withoutBoots : MonoBehaviour
{
    /// <summary>
    /// Objects whose world position and local scale the found lanterns adopt; SetTransform
    /// deactivates each of them.
    /// </summary>
    public GameObject daisyOldPumpkin;
    public GameObject farmerOldPumpkin;
    public GameObject ticoOldPumpkin;
    public GameObject ghostOldPumpkin;
    /// <summary>
    /// SetupLight fills each array, and each must hold at least three entries because the light
    /// methods read indices 0, 1 and 2.
    /// </summary>
    public UnityScript.Lang.Array lightDaisyPumpkin = new UnityScript.Lang.Array();
    public UnityScript.Lang.Array lightFarmerPumpkin = new UnityScript.Lang.Array();
    public UnityScript.Lang.Array lightTicoPumpkin = new UnityScript.Lang.Array();
    public UnityScript.Lang.Array lightGhostPumpkin = new UnityScript.Lang.Array();
    public UnityScript.Lang.Array lightBootsPumpkin = new UnityScript.Lang.Array();
    public GameObject daisyPumpkin;
    public GameObject farmerPumpkin;
    public GameObject ticoPumpkin;
    public GameObject ghostPumpkin;
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    /// <summary>
    /// Each lantern is looked up first by its plain name and, only if that returns null, by the
    /// same name with a _Debug suffix. GameObject.Find returns only active objects.
    /// </summary>
    public virtual void findPumpkin()
    {
        daisyPumpkin = GameObject.Find("s210_jacko_lantern_s210_Daisy");
        farmerPumpkin = GameObject.Find("s210_jacko_lantern_s210_Farmer");
        ticoPumpkin = GameObject.Find("s210_jacko_lantern_s210_Tico");
        ghostPumpkin = GameObject.Find("s210_jacko_lantern_s210_Ghost");
        if (daisyPumpkin == null)
        {
            daisyPumpkin = GameObject.Find("s210_jacko_lantern_s210_Daisy_Debug");
        }
        
        if (farmerPumpkin == null)
        {
            farmerPumpkin = GameObject.Find("s210_jacko_lantern_s210_Farmer_Debug");
        }
        
        if (ticoPumpkin == null)
        {
            ticoPumpkin = GameObject.Find("s210_jacko_lantern_s210_Tico_Debug");
        }
        
        if (ghostPumpkin == null)
        {
            ghostPumpkin = GameObject.Find("s210_jacko_lantern_s210_Ghost_Debug");
        }
        
        // Positioning and light collection happen only when all four lanterns were found;
        // otherwise the arrays keep whatever they already held.
        if (daisyPumpkin != null && farmerPumpkin != null && ticoPumpkin != null && ghostPumpkin != null)
        {
            this.SetTransform();
            this.SetupLight();
        }
        
        // Runs whether or not the guard above passed, so it needs the light arrays to be filled
        // already.
        this.LightAllOn();
    }
    
    /// <summary>
    /// For each lantern, copies its rotation, sets the copy's eulerAngles to a fixed yaw and writes
    /// it back, so the result is the whole rotation, such as (0, 175, 0) for Ghost. It then takes
    /// the old object's world position and local scale, deactivates the old object and enables the
    /// lantern's SphereCollider. Each old object, new object and SphereCollider must exist, or the
    /// call throws.
    /// </summary>
    public virtual void SetTransform()
    {
        UnityEngine.Quaternion daisyPumpkinQuaternion;
        daisyPumpkinQuaternion = daisyPumpkin.transform.localRotation;
        daisyPumpkinQuaternion.eulerAngles = new UnityEngine.Vector3(0, 165, 0);
        daisyPumpkin.transform.localRotation = daisyPumpkinQuaternion;
        daisyPumpkin.transform.position = daisyOldPumpkin.transform.position;
        daisyOldPumpkin.SetActive(false);
        daisyPumpkin.transform.localScale = daisyOldPumpkin.transform.localScale;
        daisyPumpkin.GetComponent<SphereCollider>().enabled = true;
        UnityEngine.Quaternion farmerPumpkinQuaternion;
        farmerPumpkinQuaternion = farmerPumpkin.transform.localRotation;
        farmerPumpkinQuaternion.eulerAngles = new UnityEngine.Vector3(0, -167, 0);
        farmerPumpkin.transform.localRotation = farmerPumpkinQuaternion;
        farmerPumpkin.transform.position = farmerOldPumpkin.transform.position;
        farmerOldPumpkin.SetActive(false);
        farmerPumpkin.transform.localScale = farmerOldPumpkin.transform.localScale;
        farmerPumpkin.GetComponent<SphereCollider>().enabled = true;
        UnityEngine.Quaternion ticoPumpkinQuaternion;
        ticoPumpkinQuaternion = ticoPumpkin.transform.localRotation;
        ticoPumpkinQuaternion.eulerAngles = new UnityEngine.Vector3(0, -178, 0);
        ticoPumpkin.transform.localRotation = ticoPumpkinQuaternion;
        ticoPumpkin.transform.position = ticoOldPumpkin.transform.position;
        ticoOldPumpkin.SetActive(false);
        ticoPumpkin.transform.localScale = ticoOldPumpkin.transform.localScale;
        ticoPumpkin.GetComponent<SphereCollider>().enabled = true;
        UnityEngine.Quaternion ghostPumpkinQuaternion;
        ghostPumpkinQuaternion = ghostPumpkin.transform.localRotation;
        ghostPumpkinQuaternion.eulerAngles = new UnityEngine.Vector3(0, 175, 0);
        ghostPumpkin.transform.localRotation = ghostPumpkinQuaternion;
        ghostPumpkin.transform.position = ghostOldPumpkin.transform.position;
        ghostOldPumpkin.SetActive(false);
        ghostPumpkin.transform.localScale = ghostOldPumpkin.transform.localScale;
        ghostPumpkin.GetComponent<SphereCollider>().enabled = true;
    }
    
    /// <summary>
    /// Walks each lantern's direct children in hierarchy order, keeping active ones not named
    /// jacko_lantern_base, and pushes each kept child's child named light. Repeated calls append
    /// further entries, while the light methods still use the first three. A kept child with no
    /// light child pushes null, and switching that entry then throws.
    /// </summary>
    public virtual void SetupLight()
    {
        bool isActive = true;
        foreach (UnityEngine.Transform lightTransform in daisyPumpkin.transform)
        {
            if (lightTransform.gameObject.activeSelf == isActive)
            {
                if (lightTransform.name.ToString() != "jacko_lantern_base")
                {
                    lightDaisyPumpkin.Push(lightTransform.transform.FindChild("light"));
                }
            }
        }
        
        foreach (UnityEngine.Transform lightTransform in farmerPumpkin.transform)
        {
            if (lightTransform.gameObject.activeSelf == isActive)
            {
                if (lightTransform.name.ToString() != "jacko_lantern_base")
                {
                    lightFarmerPumpkin.Push(lightTransform.transform.FindChild("light"));
                }
            }
        }
        
        foreach (UnityEngine.Transform lightTransform in ticoPumpkin.transform)
        {
            if (lightTransform.gameObject.activeSelf == isActive)
            {
                if (lightTransform.name.ToString() != "jacko_lantern_base")
                {
                    lightTicoPumpkin.Push(lightTransform.transform.FindChild("light"));
                }
            }
        }
        
        foreach (UnityEngine.Transform lightTransform in ghostPumpkin.transform)
        {
            if (lightTransform.gameObject.activeSelf == isActive)
            {
                if (lightTransform.name.ToString() != "jacko_lantern_base")
                {
                    lightGhostPumpkin.Push(lightTransform.transform.FindChild("light"));
                }
            }
        }
    }
    
    /// <summary>
    /// Sets the first three collected light objects of the group to the given state. FarmerLight,
    /// TicoLight and GhostLight repeat this on their own arrays.
    /// </summary>
    public virtual void DaisyLight(bool b)
    {
        UnityEngine.Transform lightTransform1 = ((UnityEngine.Transform)(lightDaisyPumpkin[0]));
        UnityEngine.Transform lightTransform2 = ((UnityEngine.Transform)(lightDaisyPumpkin[1]));
        UnityEngine.Transform lightTransform3 = ((UnityEngine.Transform)(lightDaisyPumpkin[2]));
        lightTransform1.gameObject.SetActive(b);
        lightTransform2.gameObject.SetActive(b);
        lightTransform3.gameObject.SetActive(b);
    }
    
    public virtual void FarmerLight(bool b)
    {
        UnityEngine.Transform lightTransform1 = ((UnityEngine.Transform)(lightFarmerPumpkin[0]));
        UnityEngine.Transform lightTransform2 = ((UnityEngine.Transform)(lightFarmerPumpkin[1]));
        UnityEngine.Transform lightTransform3 = ((UnityEngine.Transform)(lightFarmerPumpkin[2]));
        lightTransform1.gameObject.SetActive(b);
        lightTransform2.gameObject.SetActive(b);
        lightTransform3.gameObject.SetActive(b);
    }
    
    public virtual void TicoLight(bool b)
    {
        UnityEngine.Transform lightTransform1 = ((UnityEngine.Transform)(lightTicoPumpkin[0]));
        UnityEngine.Transform lightTransform2 = ((UnityEngine.Transform)(lightTicoPumpkin[1]));
        UnityEngine.Transform lightTransform3 = ((UnityEngine.Transform)(lightTicoPumpkin[2]));
        lightTransform1.gameObject.SetActive(b);
        lightTransform2.gameObject.SetActive(b);
        lightTransform3.gameObject.SetActive(b);
    }
    
    public virtual void GhostLight(bool b)
    {
        UnityEngine.Transform lightTransform1 = ((UnityEngine.Transform)(lightGhostPumpkin[0]));
        UnityEngine.Transform lightTransform2 = ((UnityEngine.Transform)(lightGhostPumpkin[1]));
        UnityEngine.Transform lightTransform3 = ((UnityEngine.Transform)(lightGhostPumpkin[2]));
        lightTransform1.gameObject.SetActive(b);
        lightTransform2.gameObject.SetActive(b);
        lightTransform3.gameObject.SetActive(b);
    }
    
    /// <summary>
    /// Turns off the three collected lights of each of the four groups; no other state changes.
    /// </summary>
    public virtual void LightAllOff()
    {
        this.DaisyLight(false);
        this.FarmerLight(false);
        this.TicoLight(false);
        this.GhostLight(false);
    }
    
    /// <summary>
    /// Runs at the end of every findPumpkin call, turning on the first three lights of each of the
    /// four groups.
    /// </summary>
    public virtual void LightAllOn()
    {
        this.DaisyLight(true);
        this.FarmerLight(true);
        this.TicoLight(true);
        this.GhostLight(true);
    }
    
    public virtual void Main()
    {
    }
}
