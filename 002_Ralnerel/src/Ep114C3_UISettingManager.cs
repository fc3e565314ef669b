/// <summary>
/// Highlights one UI item at a time. SetIndex stores the next index, and ActionStart runs
/// ActionPlay after delayTime seconds, which enlarges that item 1.5 times and remembers it as
/// preIndex.
/// </summary>
public class Ep114C3_UISettingManager : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject[] uiItem;

	public float delayTime;

	public int curIndex;

	public int preIndex;

	public Ep114C3_UISettingManager()
	{
		this.preIndex = -1;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void SetIndex(int index)
	{
		this.curIndex = index;
	}

	private void ActionStart()
	{
		this.Invoke("ActionPlay", this.delayTime);
	}

	private void ActionPlay()
	{
		switch (this.preIndex != -1)
		{
			case default(bool):
			{
				break;
			}
			case (true):
			{
				UnityEngine.Debug.Log("preIndex : " + this.preIndex);
				// Undoes the earlier enlargement and dims the previous item. If the same index is
				// picked twice, the scale is divided by 1.5 and then multiplied by 1.5, so the
				// item stays enlarged but dimmed.
				this.uiItem[this.preIndex].transform.localScale /= 1.5f;
				this.uiItem[this.preIndex].renderer.material.shader = UnityEngine.Shader.Find("Transparent/Diffuse");
				this.uiItem[this.preIndex].renderer.material.color = new UnityEngine.Color(0.3f, 0.3f, 0.3f, 0.8f);
				break;
			}
		}
		UnityEngine.Debug.Log("curindex L " + this.curIndex);
		this.uiItem[this.curIndex].transform.localScale *= 1.5f;
		this.preIndex = this.curIndex;
	}
}
