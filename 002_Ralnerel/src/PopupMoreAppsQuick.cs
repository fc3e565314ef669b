/*
 * Runs a more-apps popup whose background loops idle animations: a bobbing swiper, one random talk
 * balloon rising and falling, and a map squashing vertically. A tap on one of three images hops
 * the map child across the map one to three times. After the last hop it picks the app record for
 * that hop count, logs analytics, and either launches the installed app or shows a lock popup
 * whose callback opens the store. The idle loops chain through iTween oncomplete callbacks until
 * their tweens are stopped.
 */
using UnityEngine;


public class PopupMoreAppsQuick : PageModalView
{
    public GameObject swiper;
    public GameObject[] appImage;
    public GameObject[] talkBalloon;
    public GameObject map;
    public GameObject mapChild;

    int randomIndex = 0;
    int mapMoveCount = 0;
    int mapMoveIndex = 0;
    Vector3 swiperDefaultPos;
    [SerializeField]
    Vector3[] talkBalloonDefaultPos = new Vector3[] { new Vector3(20.0f ,202.0f, 0.0f), new Vector3(-13.0f, 135.0f, 0.0f), new Vector3(2.0f , 197.0f, 0.0f) };
    /// <summary>
    /// Replaced in OnEnable by the map's position at that moment; RefreshView returns the map here.
    /// </summary>
    Vector3 mapDefaultPos = new Vector3(-581.0f, -483.0f, 0.0f);

    [SerializeField]
    float swiperDistance = 40.0f;
    [SerializeField]
    float swiperTime = 1.0f;
    [SerializeField]
    float talkBalloonDistance = 20.0f;
    [SerializeField]
    float talkBalloonTime = 0.5f;
    [SerializeField]
    float mapScale = 0.2f;
    [SerializeField]
    float mapTime = 0.8f;

    public Transform[] wayPoint;
    /// <summary>
    /// destnationPoint[i] and mapScales[i] give where the map ends up after hop i and how large it
    /// is there. Each needs at least three entries for the right image.
    /// </summary>
    public Transform[] destnationPoint;
    public Vector3[] mapScales;

    /// <summary>
    /// Holds the record chosen by the last finished map move. CallBackOpenStore reads it later,
    /// after the lock popup answers.
    /// </summary>
    MoreAppsData moreAppsData = new MoreAppsData();

    public void ShowView()
    {
        base.ShowView();

    }

    public void CloseView()
    {
        base.CloseView();
    }

    public void ResetView()
    {
        RefreshView();
    }

    public void RefreshView()
    {
        // Resetting the hop index here is what lets the next tap start again from the first
        // destination; the taps themselves do not reset it.
        mapMoveIndex = 0;

        map.transform.localPosition = mapDefaultPos;
        map.transform.localScale = Vector3.one;
        mapChild.transform.localPosition = Vector3.zero;
        mapChild.transform.localScale = Vector3.one;
    }

    void OnEnable()
    {
        // Captured before ResetView so the reset puts the map back where the scene placed it,
        // rather than at the hard-coded default.
        mapDefaultPos = map.transform.localPosition;
        ResetView();
        StartMotion();
    }

    void OnDisable()
    {
        // Ends the self-repeating tweens so none of them keep calling back into this object while
        // it is hidden.
        iTween.Stop(swiper);
        iTween.Stop(map);
        
        for (int i = 0; i < talkBalloon.Length; i++)
        {
            iTween.Stop(talkBalloon[i]);
        }
        swiper.transform.localPosition = swiperDefaultPos;
        RefreshView();
    }

    void StartMotion()
    {
        if (swiper != null)
        {
            swiperDefaultPos = swiper.transform.localPosition;
            SwiperMoveUp(swiper);
        }

        if (talkBalloon != null)
        {
            TalkBalloonOriginMove();
        }

        if (map != null)
        {
            MapScaleDown(map);
        }
    }

    void SwiperMoveUp(GameObject _obj)
    {
        // Each half names the other as oncomplete, with the same object as parameter. This gives
        // an endless up-and-down loop lasting 2 × swiperTime seconds per cycle.
        iTween.MoveTo(_obj, iTween.Hash("y", swiperDefaultPos.y + swiperDistance, "time", swiperTime, "easetype", iTween.EaseType.easeOutCubic, "oncomplete", "SwiperMoveDown", "oncompletetarget", gameObject, "oncompleteparams", _obj, "isLocal", true));
    }

    void SwiperMoveDown(GameObject _obj)
    {
        iTween.MoveTo(_obj, iTween.Hash("y", swiperDefaultPos.y, "time", swiperTime, "easetype", iTween.EaseType.easeInCubic, "isLocal", true, "oncompletetarget", gameObject, "oncomplete", "SwiperMoveUp", "oncompleteparams", _obj));
    }

    void TalkBalloonOriginMove()
    {
        randomIndex = Random.Range(0, talkBalloon.Length);
        TalkBalloonMoveUp(talkBalloon[randomIndex]);
    }

    void TalkBalloonMoveUp(GameObject _obj)
    {
        iTween.MoveTo(_obj, iTween.Hash("y", talkBalloonDefaultPos[randomIndex].y + talkBalloonDistance, "time", talkBalloonTime, "easetype", iTween.EaseType.linear, "oncomplete", "TalkBalloonMoveDown", "oncompletetarget", gameObject, "oncompleteparams", _obj, "isLocal", true));
    }

    void TalkBalloonMoveDown(GameObject _obj)
    {
        // On completion a new random balloon is picked, so only one balloon moves at a time.
        iTween.MoveTo(_obj, iTween.Hash("y", talkBalloonDefaultPos[randomIndex].y, "time", talkBalloonTime, "easetype", iTween.EaseType.linear, "oncomplete", "TalkBalloonOriginMove", "oncompletetarget", gameObject, "isLocal", true));
    }

    void MapScaleDown(GameObject _obj)
    {
        // Only the y scale changes. With mapScale 0.2 the map squashes to 0.8 and back to 1, each
        // leg taking mapTime.
        iTween.ScaleTo(_obj, iTween.Hash("y", 1 - mapScale, "time", mapTime, "easetype", iTween.EaseType.linear, "oncomplete", "MapScaleUp", "oncompletetarget", gameObject, "oncompleteparams", _obj, "isLocal", true));
    }

    void MapScaleUp(GameObject _obj)
    {
        iTween.ScaleTo(_obj, iTween.Hash("y", 1, "time", mapTime, "easetype", iTween.EaseType.linear, "oncomplete", "MapScaleDown", "oncompletetarget", gameObject, "oncompleteparams", _obj, "isLocal", true));
    }

    void MapMove(GameObject _obj, int _moveCount = 0)
    {
        // Paired with the (true, true) call in EndMapMove, so this setting holds for the whole hop
        // sequence.
        PlatformUiCamera.Instance.SystemUICameraSetActive(false, false);
        // Only the first call from a tap passes a count; the recursive calls pass 0 and keep it.
        // For example, the right image sets 3, hops run for indices 0 to 2, and the fourth call
        // stops on 3 >= 3.
        if (_moveCount != 0)
        {
            mapMoveCount = _moveCount;
        }

        if (mapMoveIndex >= mapMoveCount)
        {
            iTween.ScaleTo(mapChild, iTween.Hash("scale", Vector3.one, "time", 0.3f, "easetype", iTween.EaseType.easeOutQuad, "isLocal", true));
            EndMapMove();
            return;
        }

        // Stops any tween left on the map, such as the idle squash, before the hop takes over its
        // scale and position.
        iTween.Stop(_obj);
        MoveUpStart(_obj);
    }

    void MoveUpStart(GameObject _obj)
    {
        iTween.ScaleTo(mapChild, iTween.Hash("scale", new Vector3(1.0f, 0.6f, 1.0f), "time", 0.1f, "easetype", iTween.EaseType.easeOutQuad, "isLocal", true, "oncomplete", "MoveUpAction", "oncompletetarget", gameObject, "oncompleteparams", _obj));

    }

    void MoveUpAction(GameObject _obj)
    {
        iTween.ScaleTo(_obj, iTween.Hash("scale", mapScales[mapMoveIndex], "time", 1.0f, "easetype", iTween.EaseType.linear, "isLocal", true));
        // There is no islocal here, so the map heads toward the destination transform in world
        // space over one second while the child jumps.
        iTween.MoveTo(_obj, iTween.Hash("position", destnationPoint[mapMoveIndex], "time", 1.0f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(mapChild, iTween.Hash("scale", new Vector3(1.0f, 1.0f, 1.0f), "time", 0.5f, "easetype", iTween.EaseType.easeOutQuad, "isLocal", true));
        // The child rises 0.7 local units in half a second, then MoveDownAction lands it back at
        // its local origin. One hop therefore takes about 1.1 seconds of chained callbacks.
        iTween.MoveAdd(mapChild, iTween.Hash("y", 0.7f, "time", 0.5f, "space", Space.Self, "easetype", iTween.EaseType.easeOutQuad, "oncomplete", "MoveDownAction", "oncompletetarget", gameObject, "oncompleteparams", _obj));
    }

    void MoveDownAction(GameObject _obj)
    {
        iTween.ScaleTo(mapChild, iTween.Hash("scale", new Vector3(1.0f, 0.7f, 1.0f), "time", 0.5f, "easetype", iTween.EaseType.easeInCubic, "isLocal", true));
        iTween.MoveTo(mapChild, iTween.Hash("position", Vector3.zero, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeInQuad, "oncomplete", "MoveActionComplete", "oncompletetarget", gameObject, "oncompleteparams", _obj));
    }

    void MoveActionComplete(GameObject _obj)
    {
        mapMoveIndex++;
        MapMove(_obj);
    }

    void EndMapMove()
    {
        PlatformUiCamera.Instance.SystemUICameraSetActive(true, true);
        // The hop count selects the app record; any other count leaves moreAppsData as it was.
        if (mapMoveCount == 1)
        {
            moreAppsData = MoreAppsDataController.GetMoreAppsData("1000000001");
        }
        else if (mapMoveCount == 2)
        {
            moreAppsData = MoreAppsDataController.GetMoreAppsData("1000000003");
        }
        else if (mapMoveCount == 3)
        {
            moreAppsData = MoreAppsDataController.GetMoreAppsData("1000000004");
        }

        switch (moreAppsData.moreapps_id)
        {
            case "1000000001":
                GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.obbevo_store).SendEventLog();
                break;
            case "1000000003":
                GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.lwd1_store).SendEventLog();
                break;
            case "1000000004":
                GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.lwd2_store).SendEventLog();
                break;
            case "1000000005":
                GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.lwd3_store).SendEventLog();
                break;
        }

        // An installed app is launched directly. Otherwise a lock popup is shown, and
        // CallBackOpenStore takes over once that popup calls back.
        if (Ralnerel.RalnerelApplicationContext.GetConext().native.api.IsInstalledApp(moreAppsData.moreapps_PackageName))
        {
            Ralnerel.RalnerelApplicationContext.GetConext().native.api.ExecuteApp(moreAppsData.moreapps_PackageName, string.Empty);
            CloseView();
        }
        else
        {
            GASendLog.CreateBuilder().SetScreenName("unlock_promo").SendScreenLog();
            string popupName = string.Format("{0}_s{1}", "Popup_KidsLock", SystemGlobal.DLA_S);
            PopupKidsLock popup = (PopupKidsLock)PritevioPlatform.GetPopupManager().GetPopupController().Show(popupName, false);

            switch (moreAppsData.moreapps_id)
            {
                case "1000000001":
                    popup.ResetView(KidsLockType.MOREAPPS_OBBEVO, CallBackOpenStore);
                    break;
                case "1000000003":
                    popup.ResetView(KidsLockType.MOREAPPS_DLA_S1, CallBackOpenStore);
                    break;
                case "1000000004":
                    popup.ResetView(KidsLockType.MOREAPPS_DLA_S2, CallBackOpenStore);
                    break;
                case "1000000005":
                    popup.ResetView(KidsLockType.MOREAPPS_DLA_S3, CallBackOpenStore);
                    break;
            }

            // The popup stays open, so the map is returned to its start and its idle squash
            // restarted, ready for another tap.
            iTween.Stop(map);
            RefreshView();
            MapScaleDown(map);
        }
    }

    void CallBackOpenStore(bool _IsSuccess)
    {
        switch (moreAppsData.moreapps_id)
        {
            case "1000000001":
                GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.un_obbevo_complete).SendEventLog();
                break;
            case "1000000003":
                GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.un_lwd1_complete).SendEventLog();
                break;
            case "1000000004":
                GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.un_lwd2_complete).SendEventLog();
                break;
            case "1000000005":
                GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.un_lwd3_complete).SendEventLog();
                break;
        }

        // The store link is built from the chosen app, but its tracking source always comes from
        // the 1000000005 record.
        Ralnerel.RalnerelApplicationContext.GetConext().native.api.OpenAppStore(moreAppsData.GetStoreUrlWithTrackingSource(MoreAppsDataController.GetMoreAppsData("1000000005").moreapps_campaign_utm_source));
        CloseView();
    }

    public void OnClickLeftImage()
    {
        // Each tap stops the idle squash and restores full scale so the hops start from a known
        // size. The three handlers differ only in hop count.
        iTween.Stop(map);
        map.transform.localScale = Vector3.one;
        MapMove(map, 1);
    }

    public void OnClickCenterImage()
    {
        iTween.Stop(map);
        map.transform.localScale = Vector3.one;
        MapMove(map, 2);
    }

    public void OnClickRightImage()
    {
        iTween.Stop(map);
        map.transform.localScale = Vector3.one;
        MapMove(map, 3);
    }
}
