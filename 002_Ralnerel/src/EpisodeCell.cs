/*
 * Displays one episode on the episode map: its thumbnail, lock, purchase badges, a star per
 * completed chapter and a title balloon. When play history reports new progress, only the earlier
 * stars are shown at first. ShowCompleteAction then flies the new stars in one by one, each
 * completion starting the next. ShowRewardBoxAction instead sends every earned star to the reward
 * box and, once the last one arrives, tells the episode map to finish the reward. ResetView must
 * run before the other members, since they read the episode data it loads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class EpisodeCell : MainView
{
    private const string effectName = "eff_starstamp_episode";

    public GameObject lockSpr;

    public UITexture thumbnailTexture;
    public GameObject freeObj;

    public GameObject dailyFreeObj;
    public GameObject playObj;
    public GameObject heartObj;

    public GameObject[] starObj;
    public GameObject[] startPosition;

    public GameObject talkBalloon;
    public Transform triangle;
    public UILabel talkBalloonLabel;

    public GameObject recommendAction;

    private bool isLock;
    private bool isLastCell;
    private bool isUpdate;

    /// <summary>
    /// prevCompleteCnt counts the stars already shown and advances during the complete action.
    /// currentCompleteCnt is the chapter progress from play history.
    /// </summary>
    private int prevCompleteCnt;
    private int currentCompleteCnt;
    /// <summary>
    /// Stars still flying to the reward box.
    /// </summary>
    private int remainStar;

    private EpisodeData episodeData;

    private Vector3 defaultScale = Vector3.one;
    private Vector3 defaultPosition = Vector3.zero;

    public bool IsLock
    {
        get { return isLock; }
    }

    /// <summary>
    /// Loads the episode by id and redraws; the other members read the episodeData set here.
    /// </summary>
    public void ResetView(string epID, bool isLock, bool isLastCell)
    {
        episodeData = PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeData(epID);
        this.isLock = isLock;
        this.isLastCell = isLastCell;

        RefreshView();
    }

    public override void RefreshView()
    {
        string categoryId = PritevioPlatform.GetTableData().GetSequenceDataController().
            GetCategoryIdAtEpisodeId(episodeData.ep_id);

        // Thumbnails are loaded from Resources by episode id under Texture/Category.
        thumbnailTexture.mainTexture = Resources.Load("Texture/Category/" + episodeData.ep_id) as Texture2D;

        lockSpr.SetActive(isLock);

        // Reward actions move the stars away, so each redraw puts them back first.
        for (int i = 0; i < starObj.Length; i++)
        {
            starObj[i].transform.localPosition = defaultPosition;
        }

        CheckStarState();
        CheckPermission();

        // The last cell's balloon sits to its left with the pointer turned the other way; every
        // other cell's balloon sits to its right.
        if (isLastCell)
        {
            talkBalloon.transform.localPosition = new Vector2(-305f, 55f);
            triangle.localPosition = new Vector2(170f, 0f);
            triangle.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 90f));
        }
        else
        {
            talkBalloon.transform.localPosition = new Vector2(288f, 34f);
            triangle.localPosition = new Vector2(-170f, 0f);
            triangle.localRotation = Quaternion.Euler(new Vector3(0f, 0f, -90f));
        }

        recommendAction.SetActive(false);
        talkBalloon.SetActive(false);
        talkBalloonLabel.text = episodeData.ep_title;
    }

    private void CheckPermission()
    {
        // A locked cell shows no play, heart or free badge.
        if (isLock)
        {
            playObj.gameObject.SetActive(false);
            heartObj.gameObject.SetActive(false);
            freeObj.SetActive(false);
            dailyFreeObj.SetActive(false);
        }
        else
        {
            if (PritevioPlatform.PurchaseManager.PermissionController.HavePermissionByEpID(episodeData.ep_id))
            {
                playObj.gameObject.SetActive(true);
                heartObj.gameObject.SetActive(false);
            }
            else
            {
                playObj.gameObject.SetActive(false);
                heartObj.gameObject.SetActive(true);
            }

            bool haveFreePermission = false;
            bool haveDailyFreePermission = false;
            freeObj.SetActive(false);
            dailyFreeObj.SetActive(false);

            // The free and daily free badges appear only when the purchase history reports no
            // product.
            if (!PritevioPlatform.GetPurchaseManager().PurchaseHistoryController.haveProdcut)
            {
                haveFreePermission = PritevioPlatform.PurchaseManager.PermissionController.HaveFreePermissionByEpID(episodeData.ep_id);
                freeObj.SetActive(haveFreePermission);

                haveDailyFreePermission = PritevioPlatform.PurchaseManager.PermissionController.HaveDailyPermissionByEpID(episodeData.ep_id);
                dailyFreeObj.SetActive(haveDailyFreePermission);
            }
        }
    }

    public void CheckStarState()
    {
        // On the first recommend landing no progress counts as new, so all earned stars show at
        // once.
        if (SystemGlobal.firstRecommendLanding)
            isUpdate = false;
        else
        {
            isUpdate = PritevioPlatform.AccountManager.PlayHistoryController.HaveUpdateDataOfEpisode(episodeData.ep_id);
        }
        currentCompleteCnt = PritevioPlatform.AccountManager.PlayHistoryController.GetEpisodeChapterProgress(episodeData.ep_id);

        int completeCnt = currentCompleteCnt;
        prevCompleteCnt = 0;
        // With new progress, only the previous count is lit. Example: previous 1 and current 3
        // light star 0 and leave stars 1 and 2 for ShowCompleteAction.
        if (isUpdate)
        {
            prevCompleteCnt = PritevioPlatform.AccountManager.PlayHistoryController.GetOriginProgressCount(episodeData.ep_id);
            completeCnt = prevCompleteCnt;
        }

        for (int i = 0; i < starObj.Length; i++)
        {
            if (i < completeCnt)
            {
                starObj[i].SetActive(true);
            }
            else
            {
                starObj[i].SetActive(false);
            }
        }
    }


    #region Recommend Action

    public void StartRecommendAction()
    {
        recommendAction.SetActive(true);
        talkBalloon.SetActive(true);

        LoopScaleAction(talkBalloon);
    }

    public void StopRecommendAction()
    {
        recommendAction.SetActive(false);
        talkBalloon.SetActive(false);
    }

    #endregion

    #region Complete Action

    public void ShowCompleteAction()
    {
        if (!isUpdate)
            return;

        // Requires prevCompleteCnt to be below the lengths of starObj and startPosition. The star
        // starts invisible and fades in while it moves from its start marker.
        starObj[prevCompleteCnt].SetActive(true);
        starObj[prevCompleteCnt].GetComponent<UISprite>().alpha = 0.0f;

        iTween.Stop(starObj[prevCompleteCnt]);
        iTween.MoveFrom(starObj[prevCompleteCnt], iTween.Hash(
            "position", startPosition[prevCompleteCnt].transform.position, "time", 0.35f, "easetype", iTween.EaseType.easeInQuad,
            "oncomplete", "EndCompleteAction", "oncompletetarget", this.gameObject));

        TweenAlpha.Begin(starObj[prevCompleteCnt], 0.5f, 1f);
    }

    private void EndCompleteAction()
    {
        RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_POINT);
#region Effect
        GameObject effect = Resources.Load("Effect/" + effectName) as GameObject;
        GameObject instance = GameObject.Instantiate(effect) as GameObject;
        // The effect is parented to the star so it follows it, and DestroyEffect removes it one
        // second later.
        instance.transform.parent = starObj[prevCompleteCnt].transform;
        instance.transform.localScale = defaultScale * 145;
        instance.transform.localPosition = defaultPosition + Vector3.back * 300;
        instance.SetActive(true);

        StartCoroutine(DestroyEffect(instance));
#endregion
        // Continuing the example: after star 1 the count is 2 and star 2 animates. At 3 the chain
        // stops and isUpdate clears.
        prevCompleteCnt++;

        if (prevCompleteCnt < currentCompleteCnt)
        {
            ShowCompleteAction();
        }
        else
        {
            isUpdate = false;
        }
    }

    private void LoopScaleAction(GameObject talkBalloon)
    {
        // Ping-pongs between the current scale and 0.9 every 0.6 seconds until stopped.
        iTween.ScaleTo(talkBalloon, iTween.Hash(
            "scale", (new Vector3(1f, 1f, 1f) * 0.9f), "time", 0.6f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong,
            "onstart", "DefaultScaleObject", "onstarttarget", this.gameObject));
    }

    private IEnumerator DestroyEffect(GameObject obj)
    {
        yield return new WaitForSeconds(1f);
        Destroy(obj);
    }

    #endregion

    #region Reward Action

    public void ShowRewardBoxAction(Vector3 rewardBoxPos)
    {
        // Example: with 3 stars, remainStar starts at 3 and the map is told to finish once the
        // third star arrives.
        remainStar = currentCompleteCnt;
        StartCoroutine(ShowRewardBoxCoroutine(rewardBoxPos));
    }

    private IEnumerator ShowRewardBoxCoroutine(Vector3 rewardBoxPos)
    {
        // Sends the stars from last to first, 0.05 seconds apart.
        for (int i = currentCompleteCnt - 1; i >= 0; i--)
        {
            StarMoveToRewardBox(starObj[i], rewardBoxPos);
            yield return new WaitForSeconds(0.05f);
        }
    }

    private void StarMoveToRewardBox(GameObject obj, Vector3 targetPos)
    {
        iTween.Stop(obj);
        iTween.MoveTo(obj, iTween.Hash(
            "position", targetPos, "speed", 1.5f, "easetype", iTween.EaseType.easeInQuart,
            "oncomplete", "EndRewardAction", "oncompleteparams", obj, "oncompletetarget", this.gameObject));

        iTween.ScaleTo(obj, iTween.Hash(
            "scale", new Vector3(2f, 2f, 2f), "time", 0.7f, "easetype", iTween.EaseType.easeInQuart));
    }

    private void EndRewardAction(GameObject obj)
    {
        iTween.Stop(obj);
        obj.SetActive(false);
        // Puts the star back at its resting place and size so RefreshView shows it correctly
        // later.
        obj.transform.localPosition = defaultPosition;
        obj.transform.localScale = Vector3.one;

        remainStar--;

        RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_POINT);

        // If the episode map has closed, the box does not shake and FinishRewardAction is not
        // called.
        if (!MainUIManager.instance.IsOpenEpisodeMap()) return;

        MainUIManager.instance.CategoryUIController.episodeMapController.ShakeRewardBoxAction(0.2f);

        if (remainStar <= 0)
        {
            MainUIManager.instance.CategoryUIController.episodeMapController.FinishRewardAction();
        }
    }

    #endregion

    /// <summary>
    /// True from when CheckStarState finds new progress until the complete action has shown every
    /// new star.
    /// </summary>
    public bool IsUpdateEpisode()
    {
        return isUpdate;
    }

    public EpisodeData GetEpisodeData()
    {
        return episodeData;
    }
}
