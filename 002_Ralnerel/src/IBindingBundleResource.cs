/*
 * Lets an implementer receive loaded asset bundles keyed by string name.
 */
using UnityEngine;
using System.Collections.Generic;

public interface IBindingBundleResource
{
    void SetBundleResource(Dictionary<string, AssetBundle> bundles);
}
