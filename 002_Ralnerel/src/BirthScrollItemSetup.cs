/*
 * Fills a wrapping NGUI scroll list with numbered items and springs the scroll view so a chosen
 * year, month or day sits at the center. OnEnable builds itemArray as count consecutive numbers
 * starting at startNumber. It then hooks changeNumber into the UIWrapContent on the same object,
 * so each recycled child is relabelled as it wraps. Centering moves the panel through SpringPanel
 * while the picker's touchOffObject is shown, and OnFinished hides that object once the spring
 * settles.
 */
using UnityEngine;

public class BirthScrollItemSetup : MonoBehaviour
{
	public int count;

	public int startNumber;

	public GameObject prefabItem;

	public UIScrollView targetScrollview;

	private Transform[] items;

	private GameObject itemParent;

	private int[] itemArray;

	private UIWrapContent endlessContent;

	private PopupDatePicker popupDatePicker;

	public int wrindex;

	public int reindex;

	public int loop;

	public int index;

	public int year;

	public int month;

	public int day;

	private int firstCenterLocateY = 26;

	private bool isBirthChange = true;

	private void OnEnable()
	{
		// Rebuilt on every enable, so changes to count or startNumber take effect the next time
		// the object is enabled.
		itemArray = new int[count];
		for (int i = 0; i < count; i++)
		{
			itemArray[i] = startNumber + i;
		}
		itemParent = base.gameObject;
		items = base.gameObject.GetComponentsInChildren<Transform>();
		endlessContent = base.gameObject.GetComponent<UIWrapContent>();
		endlessContent.onInitializeItem = changeNumber;
	}

	private void Start()
	{
		popupDatePicker = base.transform.GetComponentInParent<PopupDatePicker>();
	}

	/// <summary>
	/// Maps the wrap's real index onto itemArray so the numbers cycle in both directions. With
	/// count 12, real 5 gives loop 1 and index 7, real 12 gives index 12, which is folded to 0,
	/// real -3 gives index 3, and real 0 gives index 0.
	/// </summary>
	public void changeNumber(GameObject go, int wrap, int real)
	{
		wrindex = wrap;
		reindex = real;
		index = 0;
		if (real > 0)
		{
			loop = 1 + real / count;
			index = loop * count - real;
			index = ((index != count) ? index : 0);
		}
		else
		{
			index = -real % count;
		}
		int number = itemArray[index];
		go.GetComponent<MonthItemPrefabData>().SetNumberTargetText(number);
	}

	public void Centering()
	{
		if (!popupDatePicker.touchOffObject.activeSelf)
		{
			popupDatePicker.touchOffObject.SetActive(true);
		}
		// Only the first nonzero value among year, month and day is used. For example, year 2003
		// gives an offset of -450 and a target y of 476 once firstCenterLocateY is added.
		float offset = 0f;
		if (year != 0)
		{
			offset = (float)(-150 * (year - 2000));
		}
		else if (month != 0)
		{
			offset = (float)(-150 * (month - 1));
		}
		else if (day != 0)
		{
			offset = (float)(-150 * (day - 1));
		}
		targetScrollview.GetComponent<SpringPanel>().target = new Vector3(targetScrollview.transform.localPosition.x, 0f - offset + (float)firstCenterLocateY, 0f);
		targetScrollview.GetComponent<SpringPanel>().enabled = true;
		targetScrollview.GetComponent<SpringPanel>().onFinished = OnFinished;
	}

	public void OnFinished()
	{
		if (popupDatePicker.touchOffObject.activeSelf)
		{
			popupDatePicker.touchOffObject.SetActive(false);
		}
	}
}
