/*
 * Swaps each target renderer's mesh for the changeMesh entry at the index given for that slot;
 * SetIndexes must arrive before ActionStart.
 */
using UnityEngine;

public class e207w4_MeshChanger : MonoBehaviour {

    public SkinnedMeshRenderer[]    target;
    public SkinnedMeshRenderer[]    changeMesh;
    private int[]                   meshIndex;

	void Start()
    {
	}
	
	void Update () {
	
	}

    void ActionStart()
    {
        for (int i = 0; i < target.Length; i++)
        {
            // meshIndex needs at least target.Length entries, each a valid changeMesh index.
            target[i].sharedMesh = changeMesh[meshIndex[i]].sharedMesh;
        }
    }

    void SetIndexes(int[] index)
    {
        // 저장한 인덱스 변경
        meshIndex = index;
    }
}
