/*
 * Keeps a static instance of the main screen manager and creates the category UI on demand. Awake
 * records the instance first, because the CategoryUIController getter parents the new clone under
 * instance.transform; it then logs the home screen and resets the category view. Except
 * DestoryMainUI, the category and map methods go through that getter, so calling them creates the
 * controller if needed. Most of them return without effect outside the main scene.
 */
using UnityEngine;

public class MainUIManager : MonoBehaviour {

    public static MainUIManager instance;

    private HeaderController headerController;
    /// <summary>
    /// Looked up with GetComponent on each access rather than cached.
    /// </summary>
    public HeaderController HeaderController
    {
        get {
            return this.GetComponent<HeaderController>();
        }
    }

    private CategoryUIController categoryUIController;
    public CategoryUIController CategoryUIController
    {
        get {
            if (categoryUIController == null)
            {
                // Loads the prefab from Resources on first access only, then places the clone at
                // the origin with unit scale under the manager.
                GameObject prefab = Resources.Load("Prefabs/Main/CategoryUIController_S3") as GameObject;
                categoryUIController = (Instantiate(prefab) as GameObject).GetComponent<CategoryUIController>();
                categoryUIController.name = "CategoryController";
                categoryUIController.transform.parent = instance.transform;
                categoryUIController.transform.position = Vector3.zero;
                categoryUIController.transform.localScale = Vector3.one;
            }
            return categoryUIController;
        }
    }

    void Awake()
    {
        instance = this;
        SendGoogleLog();
        this.CategoryUIController.ResetView();
    }

    /// <summary>
    /// Hides the category UI, then immediately destroys the header and category components, not
    /// their GameObjects; it reads the field that Awake has already filled through the getter.
    /// </summary>
    public void DestoryMainUI()
    {
        this.categoryUIController.gameObject.SetActive(false);
        DestroyImmediate(headerController);
        DestroyImmediate(categoryUIController);
    }

    /// <summary>
    /// Outside the main scene it neither logs nor registers itself as GASendLog.PreSendLog.
    /// </summary>
    public void SendGoogleLog()
    {
        if (!PritevioPlatform.GetAppManager().IsMainScene())
        {
            return;
        }

        GASendLog.CreateBuilder().SetScreenName("home").SendScreenLog();
        GASendLog.PreSendLog = SendGoogleLog;
    }

    public void CategoryUIResetView()
    {
        if (!PritevioPlatform.GetAppManager().IsMainScene() || this.CategoryUIController == null)
        {
            return;
        }

        categoryUIController.ResetView();
    }

    public void CategoryUIRefreshView()
    {
        if (!PritevioPlatform.GetAppManager().IsMainScene() || this.CategoryUIController == null)
        {
            return;
        }

        // The card view is refreshed only while it is active in the hierarchy.
        if (this.CategoryUIController.categoryCardController != null && this.CategoryUIController.categoryCardController.gameObject.activeInHierarchy)
        {
            this.CategoryUIController.categoryCardController.RefreshView();
        }
    }

    public void CategoryUIScrollCard(string categoryId, CategoryCardController.OnCompleteCallBack callBack = null)
    {
        if (!PritevioPlatform.GetAppManager().IsMainScene() || this.CategoryUIController == null)
        {
            return;
        }

        this.CategoryUIController.ScrollCategoryCard(categoryId, callBack);
    }

    public bool IsOpenEpisodeMap()
    {
        if (!PritevioPlatform.GetAppManager().IsMainScene() || this.CategoryUIController == null)
        {
            return false;
        }

        // The map counts as open only when its controller exists and is active in the hierarchy.
        if(categoryUIController.episodeMapController != null && categoryUIController.episodeMapController.gameObject.activeInHierarchy)
        {
            return true;
        }
        return false;
    }

    public bool CloseEpMapUI()
    {
        if(IsOpenEpisodeMap())
        {
            categoryUIController.CloseMapUI();
            return true;
        }
        return false;
    }

    public void OpenEpMapUI(CategoryCardData cardData)
    {
        // Unlike the other methods, this one also works in the report scene.
        if (PritevioPlatform.GetAppManager().IsMainScene() || PritevioPlatform.GetAppManager().IsReportScene())
        {
            if (this.CategoryUIController != null)
            {
                this.CategoryUIController.OpenMapUI(cardData);
            }
        }
    }

    public void RecommendRefreshCard()
    {
        if (!PritevioPlatform.GetAppManager().IsMainScene() || this.CategoryUIController == null)
        {
            return;
        }

        if (this.CategoryUIController.categoryCardController != null)
        {
            this.CategoryUIController.categoryCardController.RefreshRecommendCard();
        }
    }


}
