using UnityEngine;

public class ApplyColor : MonoBehaviour
{
	public void ChangeColor(DLAColor.PlatformColor pc)
	{
		GetComponent<UIWidget>().color = DLAColor.ChangeColor(pc);
	}

	public void ChangeColor(DLAColor.PlatformColor pc, float alpha)
	{
		Color color = DLAColor.ChangeColor(pc);
		color.a = alpha;
		GetComponent<UIWidget>().color = color;
	}
}
