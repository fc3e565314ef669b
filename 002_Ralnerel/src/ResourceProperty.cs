/*
 * Marked Serializable so Unity can serialize its id, name and version strings.
 */
using UnityEngine;
using System;
using P31SimpleJsonForCS;
using P31RestKit;
using AssetBundles;

[Serializable] public struct ResourceProperty {public string id; public string name; public string ver;}
