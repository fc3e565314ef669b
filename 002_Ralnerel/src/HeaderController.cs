/*
 * Creates header components from one prefab and keeps them in headerComponents, indexed by header
 * kind. It forwards notice and bubble checks and first-menu-entry events to the component in slot
 * 0. Start builds the main header under this object. NoticeBubleOpen and ConfirmFirstEntry do
 * nothing outside the main scene or before slot 0 exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeaderController : MainView
{
    /// <summary>
    /// Three slots, indexed by casting Header to int.
    /// </summary>
    public HeaderComponent[] headerComponents = new HeaderComponent[3];

	// Use this for initialization
	void Start () 
	{
		CreateHeaderComponent(this.transform,Header.header_main);
	}

	#region Param Create

	public void NoticeBubleOpen()
	{
        int index = 0;
		if(!PritevioPlatform.GetAppManager().IsMainScene() || headerComponents[index] == null)
		{
			return;
		}

        headerComponents[index].noticeController.CheckNotice();
        headerComponents[index].bubleMessageController.CheckBubleMessage();
	}

	public void CreateHeaderComponent(Transform parentTransform,Header headerKind)
	{
		// Loads Prefabs/Main/HeaderComponent_s3; every header kind uses this same prefab.
		GameObject headerRes = Resources.Load(string.Format("Prefabs/Main/HeaderComponent_{0}","s3")) as GameObject;
		HeaderComponent header = (Instantiate(headerRes) as GameObject).GetComponent<HeaderComponent>();
		header.name = "HeaderComponent";
		header.transform.parent = parentTransform;
		header.transform.localPosition = Vector3.zero;
		header.transform.localScale = Vector3.one;
		// The type is set before ResetView, which hands it to the shop and point views.
		header.SetHeaderType(headerKind);
		header.ResetView();

		// The parent transform needs a UIPanel, and the header's panels are placed above its
		// depth.
		SetDepth(parentTransform.GetComponent<UIPanel>().depth + 1,header.gameObject);
		headerComponents[(int)headerKind] = header;
	}

	public void SetDepth(int depth,GameObject headerComponent)
	{
		List<UIPanel> panelList = new List<UIPanel>();
		panelList.AddRange(headerComponent.GetComponentsInChildren<UIPanel>(true));
		panelList.Sort((UIPanel x,UIPanel y)=>{return x.depth.CompareTo(y.depth);});
		
		// depth grows by i at each step, cumulatively. A base of 5 with four panels gives 5, 6, 8,
		// 11, which keeps the panels' relative order.
		for(int i = 0 ; i < panelList.Count ; i ++)
		{
			depth = depth + i;
			panelList[i].depth = depth;
		}
	}

	public void ConfirmCreateComponent(Transform targetTrans, Header headerState)
    {
        if (headerComponents[(int)headerState] == null)
        {
            CreateHeaderComponent(targetTrans, headerState);
        }
    }

	/// <summary>
	/// Writes both the live flag and the PlayerPrefs key, so the next CheckBubleMessage and later
	/// sessions skip those hints. An already-set flag is not rewritten, and other keys are ignored.
	/// </summary>
	public void ConfirmFirstEntry(string keyData)
    {
        if(!PritevioPlatform.GetAppManager().IsMainScene())
        {
            return;
        }

        int index = 0;
        if (headerComponents[index] == null)
        {
            return;
        }

        if (keyData.Equals("isParentMenuEntry"))
        {
            if (!headerComponents[index].bubleMessageController.isParentMenuEntry)
            {
                headerComponents[index].bubleMessageController.isParentMenuEntry = true;
                PlayerPrefs.SetInt("isParentMenuEntry", 1);
            }
        }
        else if (keyData.Equals("isProfileMenuEntry"))
        {
            if (!headerComponents[index].bubleMessageController.isProfileMenuEntry)
            {
                headerComponents[index].bubleMessageController.isProfileMenuEntry = true;
                PlayerPrefs.SetInt("isProfileMenuEntry", 1);
            }
        }
    }
	#endregion
}
