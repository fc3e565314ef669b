/// <summary>
/// On ActionStart, finds the object named trollName on first use. It then colours each of its
/// materials from index 1 upward with the colorType entry picked by the shared
/// Ep114C3_TrollColorIndex table, leaving material 0 unchanged.
/// </summary>
public class Ep114C3_TrollAutoPainter : UnityEngine.MonoBehaviour
{
	public UnityEngine.Color[] colorType;

	public string trollName;

	private UnityEngine.GameObject troll;

	public Ep114C3_TrollAutoPainter()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void ActionStart()
	{
		switch (this.troll == null)
		{
			case default(bool):
			{
				break;
			}
			case (true):
			{
				this.troll = UnityEngine.GameObject.Find(this.trollName);
				break;
			}
		}
		int i = 1;
		while (i < this.troll.renderer.materials.Length)
		{
			this.troll.renderer.materials[i].color = this.colorType[Ep114C3_TrollColorIndex.colorIndex[i]];
			i++;
		}
	}
}
