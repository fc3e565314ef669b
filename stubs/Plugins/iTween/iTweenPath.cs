// Stand-in for iTween's iTweenPath: named node lists that iTween.MoveTo paths read.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Draws no path gizmo in the editor, unlike iTween's iTweenPath.
/// </summary>
public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>() { Vector3.zero, Vector3.zero };

	static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

	void OnEnable() { paths[pathName.ToLower()] = this; }
	void OnDisable() { if (paths.TryGetValue(pathName.ToLower(), out iTweenPath p) && p == this) paths.Remove(pathName.ToLower()); }

	public static Vector3[] GetPath(string requestedName)
	{
		return paths.TryGetValue(requestedName.ToLower(), out iTweenPath path) ? path.nodes.ToArray() : null;
	}
}
