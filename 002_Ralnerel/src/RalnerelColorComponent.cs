using UnityEngine;

public class RalnerelColorComponent : MonoBehaviour
{
	// The colour of the app this build is: the DLA palette here; the OBBEVO entry serves the OBBEVO app.
	public void ChangeColor(DLAColor.PlatformColor dlaColor, OBBEVOColor.PlatformColor obbevoColor)
	{
		GetComponent<UIWidget>().color = DLAColor.ChangeColor(dlaColor);
	}
}
