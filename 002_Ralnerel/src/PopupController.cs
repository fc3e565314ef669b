/*
 * Keeps a stack of popup views, each loaded once by name and then reused, and controls their
 * showing, hiding, draw order and input blocking. Show takes a cached view and pushes it through
 * the task manager, replacing the top popup unless the new one overlaps. It then sets the depth
 * from the stack size and animates the popup in. Closing pops only the topmost view and re-shows
 * the one beneath it. A dim panel at depth 1999 is visible only while the stack is non-empty, and
 * an input block at depth 10000 stays on while a show animation runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopupController : ViewController {

    /// <summary>
    /// Views cached by name. An entry is added on first request and kept until Clear, so a view
    /// keeps its state between showings.
    /// </summary>
    private Dictionary<string, PopupView> popupDic = new Dictionary<string, PopupView>();
    private PopupTaskManager taskManager = new PopupTaskManager();

    protected GameObject dim;
    protected GameObject block;

    /// <summary>
    /// Depth of the first popup; stacked popups add 10 per stack entry. Hidden non-overlapping
    /// popups drop to 2000, just above the dim at 1999.
    /// </summary>
    protected int baseDepth = 2010;
    
    /// <summary>
    /// Depth applied by ShowAction. Only SetPanelDepth sets it, so a popup re-shown after a close
    /// gets the value from the latest Show.
    /// </summary>
    private int nCurrentDepth = 2010;

    public PopupUIView Show(string name, bool bOverLap=false)
    {
        PopupUIView popup = GetPopupViewByPool(name);
        
        // Showing the popup already on top returns it without re-adding or re-animating it. With
        // an empty stack the current popup is null and the check fails.
        if(popup.Equals(GetCurrentPopup()))
        {
            return popup;
        }
        popup.isOverLap = bOverLap;
        
        // The popup is pushed before the depth is computed, because SetPanelDepth reads a stack
        // count that includes this popup.
        AddPopup(popup);
        SetPanelDepth(popup);
        
        popup.ShowView();
        
        ShowAction(popup.gameObject);
        
        return popup;
    }

    public void Close(PopupView obj)
    {
        // If obj is not the topmost popup, RemovePopup ignores it.
        RemovePopup(obj);
        
        CheckGoogleLog();
    }
    public void Close()
    {
        // GetTopPopup can return null when the stack is empty, so RemovePopup is only called
        // when a popup is on top.
        PopupView top = taskManager.GetTopPopup();
        if (top != null)
        {
            RemovePopup(top);
        }
        
        CheckGoogleLog();
    }
    public void AllClose()
    {
        // The count is read once, so the loop pops exactly as many entries as were stacked at the
        // start.
        int nPopupCount = taskManager.GetPopupCount();
        
        for (int i = 0; i < nPopupCount; ++i)
        {
            PopupView popup = taskManager.Remove();
            if (popup != null)
            {
                popup.CloseView();
            }
        }
        
        CheckGoogleLog();
    }
    
    /// <summary>
    /// Hides the base Clear. Destroyed dim and block objects compare equal to null in Unity, so
    /// CheckDim and BlockInput create fresh ones the next time they run.
    /// </summary>
    public new void Clear()
    {
        taskManager.Clear();
        popupDic.Clear();
        
        Destroy(dim);
        Destroy(block);
    }

    public PopupUIView GetCurrentPopup()
    {
        PopupView popup = taskManager.GetTopPopup();
        // The cast requires every stacked popup to be a PopupUIView; an empty stack yields null.
        return (PopupUIView)popup;
    }

    public int GetPopupCount()
    {
        return this.taskManager.GetPopupCount();
    }
    
    private PopupUIView GetPopupViewByPool(string name)
    {
        PopupView popup;
        
        if(popupDic.ContainsKey(name))
        {
            popup = popupDic[name];
        }
        else
        {
            // On the first request for this name, the object comes from the popup manager, is
            // parented under this controller and gets identity local position and scale.
            GameObject go = PritevioPlatform.GetPopupManager().GetPopupByName(name);
            
            go.name = name;
            go.transform.parent = transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            
            popup = go.GetComponent<PopupView>();
            popupDic.Add(name, popup);
        }

        return (PopupUIView)popup;
    }
    
    private void AddPopup(PopupView popup)
    {
        PopupView currentPopup;
        // An overlapping popup leaves the current top on the stack and only hides it. Otherwise
        // the current top is popped, so the new popup replaces it.
        if(popup.isOverLap)
        {
            currentPopup = taskManager.GetTopPopup();
            
            if(currentPopup != null)
            {
                HideAction(currentPopup.gameObject);
            }
        }
        else
        {
            currentPopup = taskManager.Remove();
            
            if(currentPopup != null)
            {
                HideAction(currentPopup.gameObject);
            }
        }
        
        taskManager.Add(popup);
        
        CheckDim();
    }

    private void RemovePopup(PopupView obj)
    {
        // Only the topmost popup can be removed; any other is ignored.
        if(!obj.Equals(taskManager.GetTopPopup()))
        {
            return;
        }
        
        PopupView currentPopup;
        currentPopup = taskManager.Remove();
        
        HideAction(currentPopup.gameObject);
        
        // An overlapping popup left its predecessor stacked but hidden, so that one is reactivated
        // and animated in. Otherwise the new top is brought back through ShowView.
        if(currentPopup.isOverLap)
        {
            currentPopup = taskManager.GetTopPopup();
            
            if(currentPopup != null)
            {
                currentPopup.gameObject.SetActive(true);
                ShowAction(currentPopup.gameObject);
            }
        }
        else
        {
            currentPopup = taskManager.GetTopPopup();
            
            if(currentPopup != null)
            {
                currentPopup.ShowView();
                ShowAction(currentPopup.gameObject);
            }
        }
        
        CheckDim();
    }
    
    private void SetPanelDepth(PopupView popup)
    {
        int nCount = taskManager.GetPopupCount();
        
        // Example: one popup gives 2010; three stacked give 2010 + 10 × 3 = 2040.
        if(nCount <= 1)
        {
            nCurrentDepth = this.baseDepth;
        }
        else
        {
            nCurrentDepth = this.baseDepth + (10 * nCount);
        }
    }
    
    private void ChangePanelDepth(PopupView popup, int depth)
    {
        List<UIPanel> listPanel = new List<UIPanel>();
        listPanel.AddRange (popup.GetComponentsInChildren<UIPanel> (true));

        // Sorting by current depth keeps the panels' relative order when they are renumbered.
        listPanel.Sort( (UIPanel x, UIPanel y) => 
        {
            return x.depth.CompareTo(y.depth);
        } );
        
        for (int i = 0; i < listPanel.Count; i++)
        {
            // The offset accumulates: starting at 2010 with three panels gives 2010, 2011 and
            // 2013.
            depth = depth + i;
            listPanel [i].depth = depth;
        }
    }

    protected virtual void ShowAction(GameObject obj)
    {
        // Input stays blocked until CompleteShowAction runs, either at once or when the tween
        // finishes.
        BlockInput(true);
        ChangePanelDepth(obj.GetComponent<PopupView>(), nCurrentDepth);
        
        if(!PritevioPlatform.GetAppManager().IsPlatformScene())
        {
            CompleteShowAction(obj);
        }
        else
        {
            // Any running tween is stopped and the scale reset before the popup grows from zero
            // over 0.4 s. The completion method is called by its name on this object, so renaming
            // it stops the unblock.
            iTween.Stop(obj);
            obj.transform.localScale = Vector3.one;
            iTween.ScaleFrom(obj, iTween.Hash("scale", Vector3.zero, "time", 0.4f, "easetype", iTween.EaseType.easeOutExpo, "oncompletetarget", this.gameObject, "oncomplete", "CompleteShowAction", "oncompleteparams", obj));
        }
    }

    protected virtual void CompleteShowAction(GameObject obj)
    {
        BlockInput(false);
    }

    public virtual void HideAction(GameObject obj)
    {
        // Overlapped popups keep their depth; all others drop to 2000.
        if(!obj.GetComponent<PopupView>().isOverLap)
        {
            ChangePanelDepth(obj.GetComponent<PopupView>(), 2000);
        }
        
        if(!PritevioPlatform.GetAppManager().IsPlatformScene())
        {
            CompleteHideAction(obj);
        }
        else
        {
            // Shrinks to zero over 0.3 s, then CompleteHideAction, called by its name, hides the
            // view.
            iTween.Stop(obj);
            obj.transform.localScale = Vector3.one;
            iTween.ScaleTo(obj, iTween.Hash("scale", Vector3.zero, "time", 0.3f, "easetype", iTween.EaseType.easeOutQuad, "oncompletetarget", this.gameObject, "oncomplete", "CompleteHideAction", "oncompleteparams", obj));
        }
    }

    protected virtual void CompleteHideAction(GameObject obj)
    {
        obj.GetComponent<PopupView>().HideView();
    }
    
    public void CheckDim()
    {
        // The dim is created on first use.
        if(dim == null)
        {
            dim = PritevioPlatform.GetPopupManager().GetDimBlock();
            
            dim.name = "DimBlock";
            dim.transform.parent = transform;
            dim.transform.localPosition = Vector3.zero;
            dim.transform.localScale = Vector3.one;
            
            dim.GetComponent<UIPanel>().depth = 1999;
        }

        // The dim is visible only while at least one popup is stacked.
        if (taskManager.GetPopupCount () > 0)
        {
            dim.SetActive (true);
        }
        else
        {
            dim.SetActive (false);
        }
    }

    public void BlockInput(bool isBlock)
    {
        if(block == null)
        {
            block = PritevioPlatform.GetPopupManager().GetInputBlock();

            block.name = "InputBlock";
            block.transform.parent = transform;
            block.transform.localPosition = Vector3.zero;
            block.transform.localScale = Vector3.one;

            // Depth 10000 puts the block above every popup panel while it is active.
            block.GetComponent<UIPanel>().depth = 10000;
        }

        block.SetActive(isBlock);
    }
}
