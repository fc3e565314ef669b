/*
 * Every frame, this component writes the configured red, green, blue and alpha values into the
 * material color of either one target or every entry in targets, depending on bMultiObject. If
 * shaderName is set, it first swaps the material's shader for the one found by that name. Because
 * the values are reapplied in each Update, changing the public fields at runtime shows on the next
 * frame.
 */
using System;
using UnityEngine;

[Serializable]
public class AlphaColorChange_E201w4_treasure : MonoBehaviour
{
    public GameObject target;
    public GameObject[] targets;
    /// <summary>
    /// When shaderName is empty, each material keeps its current shader. Any other value is looked
    /// up with Shader.Find on every frame, before the color is written.
    /// </summary>
    public string shaderName = string.Empty;
    
    // RGBA value
    public float redValue = 1.0f;
    public float greenValue = 1.0f;
    public float blueValue = 1.0f;
    public float alphaValue = 1.0f;
    
    public float delayTime;
    /// <summary>
    /// When true, only the targets array is painted and target is ignored. When false, only target
    /// is used.
    /// </summary>
    public bool bMultiObject;
    
    public virtual void Update()
    {
        Color color;
        if(bMultiObject) {
            for(var i=0; i<targets.Length; i++) {
                if(shaderName != string.Empty) targets[i].renderer.material.shader = Shader.Find(shaderName);
                // Color is a struct, so each read of material.color yields a copy. That copy has
                // to be changed and then assigned back before the material changes.
                color = targets[i].renderer.material.color;
                color.r = redValue;
                targets[i].renderer.material.color = color;
                color = targets[i].renderer.material.color;
                color.g = greenValue;
                targets[i].renderer.material.color = color;
                color = targets[i].renderer.material.color;
                color.b = blueValue;
                targets[i].renderer.material.color = color;
                color = targets[i].renderer.material.color;
                color.a = alphaValue;
                targets[i].renderer.material.color = color;
            }
        } else {
            if(shaderName != string.Empty) target.renderer.material.shader = Shader.Find(shaderName);
            color = target.renderer.material.color;
            color.r = redValue;
            target.renderer.material.color = color;
            color = target.renderer.material.color;
            color.g = greenValue;
            target.renderer.material.color = color;
            color = target.renderer.material.color;
            color.b = blueValue;
            target.renderer.material.color = color;
            color = target.renderer.material.color;
            color.a = alphaValue;
            target.renderer.material.color = color;
        }
    }
}
