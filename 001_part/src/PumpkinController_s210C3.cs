/*
 * Places four lantern objects found by name onto older objects, collects each lantern's light
 * objects, and runs a game that lights one random lantern group each second. findPumpkin must run
 * first. It finds the four lanterns, calls SetTransform and SetupLight only when all four are
 * found, and can then light everything. The five light arrays that SetupLight fills are the shared
 * state read by every per-lantern light method. StartGame begins a CreateRandomPumpkin chain that
 * reschedules itself, and StopGame turns every group off and cancels that chain. The isSwitch
 * flags mirror which groups are lit.
 */
using System;
using UnityEngine;

[Serializable]
public class PumpkinController_s210C3 : MonoBehaviour
{
    /// <summary>
    /// Objects whose world position and local scale the found lanterns take over; SetTransform
    /// deactivates each of them.
    /// </summary>
    public GameObject daisyOldPumpkin;
    public GameObject farmerOldPumpkin;
    public GameObject ticoOldPumpkin;
    public GameObject ghostOldPumpkin;
    /// <summary>
    /// SetupLight fills each array with one light child per active, non-base child of the matching
    /// lantern. The light methods read only entries 0 to 2, so each array needs at least three
    /// entries before any of them runs.
    /// </summary>
    public UnityScript.Lang.Array lightDaisyPumpkin = new UnityScript.Lang.Array();
    public UnityScript.Lang.Array lightFarmerPumpkin = new UnityScript.Lang.Array();
    public UnityScript.Lang.Array lightTicoPumpkin = new UnityScript.Lang.Array();
    public UnityScript.Lang.Array lightGhostPumpkin = new UnityScript.Lang.Array();
    public UnityScript.Lang.Array lightBootsPumpkin = new UnityScript.Lang.Array();
    /// <summary>
    /// findPumpkin does not look this up, so it must already refer to an object before SetupLight
    /// walks its children.
    /// </summary>
    public GameObject bootsPumpkin;
    public GameObject daisyPumpkin;
    public GameObject farmerPumpkin;
    public GameObject ticoPumpkin;
    public GameObject ghostPumpkin;
    /// <summary>
    /// When true, findPumpkin ends by lighting every group through LightAllOn.
    /// </summary>
    public bool isLighting;
    /// <summary>
    /// Each flag is true while its group is lit by LightAllOn or chosen by CreateRandomPumpkin, and
    /// LightAllOff clears all of them. During the game exactly one flag is true after each tick.
    /// </summary>
    public bool isSwitchBoots;
    public bool isSwitchDaisy;
    public bool isSwitchFarmer;
    public bool isSwitchTico;
    public bool isSwitchGhost;
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    /// <summary>
    /// Each lantern is searched first by its plain name and, if that finds nothing, by the name
    /// with a _Debug suffix. GameObject.Find returns only active objects.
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
        
        // Positioning and light collection happen only when all four lanterns are present; a
        // partial find leaves the light arrays as they were.
        if (daisyPumpkin != null && farmerPumpkin != null && ticoPumpkin != null && ghostPumpkin != null)
        {
            this.SetTransform();
            this.SetupLight();
        }
        
        // This runs even when the block above was skipped, so it depends on the light arrays
        // already holding three entries each.
        if (isLighting)
        {
            this.LightAllOn();
        }
    }
    
    /// <summary>
    /// Gives each new lantern a fixed local yaw and the old object's world position and local
    /// scale, deactivates the old object and enables the new lantern's SphereCollider. Assigning
    /// eulerAngles on the copied quaternion replaces the whole rotation, so Daisy ends at (0, 165,
    /// 0) whatever its rotation was before. Deactivating the old object before reading its
    /// localScale does not change that scale. Every old and new object and each SphereCollider must
    /// exist, or the call throws.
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
    /// Walks the direct children of each lantern in hierarchy order, skips inactive ones and the
    /// child named jacko_lantern_base, and appends each remaining child's child named light. The
    /// arrays are only appended to, so a second call adds entries after the first ones and the
    /// light methods keep using the earliest three. A child without a light child pushes null, and
    /// the later SetActive call on that entry then throws.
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
        
        foreach (UnityEngine.Transform lightTransform in bootsPumpkin.transform)
        {
            if (lightTransform.gameObject.activeSelf == isActive)
            {
                if (lightTransform.name.ToString() != "jacko_lantern_base")
                {
                    lightBootsPumpkin.Push(lightTransform.transform.FindChild("light"));
                }
            }
        }
    }
    
    /// <summary>
    /// Switches the first three collected light objects of the group on or off; fewer than three
    /// entries make the indexing fail. FarmerLight, TicoLight, GhostLight and BootsLight do the
    /// same on their own arrays.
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
    
    public virtual void BootsLight(bool b)
    {
        UnityEngine.Transform lightTransform1 = ((UnityEngine.Transform)(lightBootsPumpkin[0]));
        UnityEngine.Transform lightTransform2 = ((UnityEngine.Transform)(lightBootsPumpkin[1]));
        UnityEngine.Transform lightTransform3 = ((UnityEngine.Transform)(lightBootsPumpkin[2]));
        lightTransform1.gameObject.SetActive(b);
        lightTransform2.gameObject.SetActive(b);
        lightTransform3.gameObject.SetActive(b);
    }
    
    /// <summary>
    /// Schedules the first CreateRandomPumpkin tick one second later. Calling this again while a
    /// chain is running starts a second chain alongside the first.
    /// </summary>
    public virtual void StartGame()
    {
        Invoke("CreateRandomPumpkin", 1);
    }
    
    /// <summary>
    /// Turns every group off before cancelling. CancelInvoke removes all pending
    /// CreateRandomPumpkin calls on this component, including any parallel chains.
    /// </summary>
    public virtual void StopGame()
    {
        this.LightAllOff();
        if (IsInvoking("CreateRandomPumpkin"))
        {
            CancelInvoke("CreateRandomPumpkin");
        }
    }
    
    public virtual void CreateRandomPumpkin()
    {
        // The integer overload excludes the upper bound, so the value is 0 to 4 and exactly one of
        // the five branches runs. For example, 2 turns all groups off and then lights only Farmer.
        int randomValue = UnityEngine.Random.Range(0, 5);
        if (randomValue == 0)
        {
            this.LightAllOff();
            isSwitchBoots = true;
            this.BootsLight(true);
        }
        else if (randomValue == 1)
        {
            this.LightAllOff();
            isSwitchDaisy = true;
            this.DaisyLight(true);
        }
        else if (randomValue == 2)
        {
            this.LightAllOff();
            isSwitchFarmer = true;
            this.FarmerLight(true);
        }
        else if (randomValue == 3)
        {
            this.LightAllOff();
            isSwitchTico = true;
            this.TicoLight(true);
        }
        else if (randomValue == 4)
        {
            this.LightAllOff();
            isSwitchGhost = true;
            this.GhostLight(true);
        }
        
        // Rescheduling here keeps the one-second cycle going until StopGame cancels it.
        Invoke("CreateRandomPumpkin", 1);
    }
    
    /// <summary>
    /// Called before each new group is lit, so only that group stays on and only its flag is true.
    /// </summary>
    public virtual void LightAllOff()
    {
        this.DaisyLight(false);
        this.FarmerLight(false);
        this.TicoLight(false);
        this.GhostLight(false);
        this.BootsLight(false);
        isSwitchBoots = false;
        isSwitchDaisy = false;
        isSwitchFarmer = false;
        isSwitchTico = false;
        isSwitchGhost = false;
    }
    
    public virtual void LightAllOn()
    {
        this.DaisyLight(true);
        this.FarmerLight(true);
        this.TicoLight(true);
        this.GhostLight(true);
        this.BootsLight(true);
        isSwitchBoots = true;
        isSwitchDaisy = true;
        isSwitchFarmer = true;
        isSwitchTico = true;
        isSwitchGhost = true;
    }
    
    public virtual void Main()
    {
    }
}
