/*
 * Stack of open popups. Add pushes on top, Remove() pops the top, and Remove(obj) takes a given
 * popup out wherever it sits. Lookups on an empty list return null instead of throwing. Clear pops
 * every entry and deactivates each popup that is still active.
 */
using System.Collections.Generic;
using UnityEngine;
using FENRAVIO;

public class PopupTaskManager {
    private List<PopupView> popupList =  new List<PopupView>();


    public void Clear() {
        HistoryClear();
    }

    public void Add(PopupView popup) {
        this.popupList.Add(popup);
    }

    public PopupView Remove() {
        if (this.popupList.Count == 0) {
            return null;
        }

        PopupView popup = this.popupList[popupList.Count - 1];
        this.popupList.RemoveAt(popupList.Count - 1);
        return popup;
    }

    public PopupView Remove(PopupView obj) {
        if (this.popupList.Count == 0) {
            return null;
        }

        int index = popupList.IndexOf(obj);
        // A popup that is not in the list yields null and leaves the list unchanged.
        if (index < 0) {
            return null;
        }

        PopupView popup = this.popupList[index];
        this.popupList.RemoveAt(index);
        return popup;
    }

    public int GetPopupCount() {
        return this.popupList.Count;
    }

    public PopupView GetPopupByIndex(int index) {
        if (this.popupList.Count == 0) {
            return null;
        }

        // Only emptiness is checked. On a non-empty list, an index outside 0 to Count-1 throws
        // ArgumentOutOfRangeException.
        PopupView popup = this.popupList[index];
        return popup;
    }

    public PopupView GetTopPopup() {
        if (this.popupList.Count == 0) {
            return null;
        }

        PopupView popup = this.popupList[popupList.Count - 1];
        return popup;
    }

    private void HistoryClear() {
        while (this.popupList.Count > 0) {
            PopupView popup = this.popupList[popupList.Count - 1];
            this.popupList.RemoveAt(popupList.Count - 1);
            // Null entries and popups that are already inactive are skipped; only active ones are
            // turned off.
            if ((popup == null) || (popup.gameObject.activeSelf == false)) {}
            else {
                popup.gameObject.SetActive(false);
            }
        }
        this.popupList.Clear ();
    }
}
