/*
 * Applies a set tint and alpha to one renderer or to a list of renderers after a delay, and can
 * put them back to opaque white. ActionStart is the delayed entry point and ActionPlay does the
 * work. bMultiObject decides whether target or targets is used, and the other field is then
 * ignored.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class alphaAction_s105c0 : MonoBehaviour
{
		public GameObject target;
		public GameObject[] targets;
		public string shaderName = String.Empty;
		public float redValue = 1f;
		public float greenValue = 1f;
		public float blueValue = 1f;
		public float alphaValue = 1f;
		public float delayTime;
		public bool bMultiObject;
		
		public virtual IEnumerator ActionStart ()
		{
				// Waits delayTime seconds before anything is recoloured, so the caller has to run
				// this as a coroutine.
				yield return new WaitForSeconds (delayTime);
				ActionPlay ();
				yield return null;
		}

		public virtual void ActionPlay ()
		{
				if (bMultiObject) {
						for (int i = 0; i < targets.Length; i++) {
								// An empty shaderName keeps each material's current shader; any
								// other name is looked up and swapped in before the colour is set.
								if (shaderName != String.Empty)
										targets [i].renderer.material.shader = Shader.Find (shaderName);
								// All four channels are overwritten, so the configured colour
								// replaces the old one completely, not only its alpha.
								Color color = targets [i].renderer.material.color;
								color.r = redValue;
								color.g = greenValue;
								color.b = blueValue;
								color.a = alphaValue;
								targets [i].renderer.material.color = color;
						}
				} else {
						if (shaderName != String.Empty)
								target.renderer.material.shader = Shader.Find (shaderName);
						Color color = target.renderer.material.color;
						color.r = redValue;
						color.g = greenValue;
						color.b = blueValue;
						color.a = alphaValue;
						target.renderer.material.color = color;
				}
		}

		/// <summary>
		/// Sets every channel to 1 on the same objects ActionPlay would pick. A shader that
		/// ActionPlay swapped in stays in place.
		/// </summary>
		public virtual void ReturnAlphaValue ()
		{
				if (bMultiObject) {
						for (int i = 0; i < targets.Length; i++) {
								Color color = targets [i].renderer.material.color;
								color.r = 1f;
								color.g = 1f;
								color.b = 1f;
								color.a = 1f;
								targets [i].renderer.material.color = color;
						}

				} else {
						Color color = target.renderer.material.color;
						color.r = 1f;
						color.g = 1f;
						color.b = 1f;
						color.a = 1f;
						target.renderer.material.color = color;
				}
		}

		public virtual void Main ()
		{
		}
}
