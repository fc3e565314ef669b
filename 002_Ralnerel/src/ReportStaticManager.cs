/*
 * A lazily created singleton that holds four report managers as components on its own GameObject.
 * That GameObject is kept across scene loads. Instance returns an existing ReportStaticManager or
 * creates a GameObject named "ReportStaticManager" for it. Each getter adds its component on first
 * use and caches it in a static field.
 */
using UnityEngine;

[System.Serializable]
public class ReportBaseData
{

}

public class ReportStaticManager : MonoBehaviour
{
    /// <summary>
    /// Static caches are tested with Unity's object truth check, so a destroyed component counts as
    /// missing and is added again.
    /// </summary>
    private static ReportDataManager reportDataManager;
    private static ReportPageController reportPageController;
    private static ReportHistoryManager reportHistoryManager;
    private static ReportPopupManager reportPopupManager;

    private static ReportStaticManager instance = null;

    private void Awake()
    {
        // Runs for both a scene-placed instance and one created by Instance, because AddComponent
        // triggers Awake.
        DontDestroyOnLoad(gameObject);
    }

    public static ReportStaticManager Instance
    {
        get
        {
            if (!instance)
            {
                // Searches the loaded scene first, so a manager placed in the scene is reused
                // instead of a new one being created.
                instance = FindObjectOfType(typeof(ReportStaticManager)) as ReportStaticManager;
                if (!instance)
                {
                    instance = new GameObject { name = "ReportStaticManager" }.AddComponent<ReportStaticManager>() as ReportStaticManager;
                }
            }

            return instance;
        }
    }

    public ReportDataManager GetReportDataManager()
    {
        if (!reportDataManager)
        {
            // Components go on this object's GameObject, so they share its lifetime across scene
            // loads.
            reportDataManager = gameObject.AddComponent<ReportDataManager>();
        }

        return reportDataManager;
    }

    public ReportPageController GetReportPageController()
    {
        if (!reportPageController)
        {
            reportPageController = gameObject.AddComponent<ReportPageController>();
        }

        return reportPageController;
    }

    public ReportPopupManager GetReportPopupManager()
    {
        if (!reportPopupManager)
        {
            reportPopupManager = gameObject.AddComponent<ReportPopupManager>();
        }

        return reportPopupManager;
    }

    public ReportHistoryManager GetReportHistoryManager()
    {
        if(!reportHistoryManager)
        {
            reportHistoryManager = gameObject.AddComponent<ReportHistoryManager>();
        }

        return reportHistoryManager;
    }
}
