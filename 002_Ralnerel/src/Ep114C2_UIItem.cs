/// <summary>
/// Holds the index the controller compares with the target colour when this object is clicked.
/// </summary>
public class Ep114C2_UIItem : UnityEngine.MonoBehaviour
{
	public int index;

	public Ep114C2_UIItem()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
