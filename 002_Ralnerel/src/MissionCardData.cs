/// <summary>
/// Holds one mission card's fields; every value is a string except the completion and shadow flags.
/// </summary>
public struct MissionCardData
{
    public string questId;
    public string questClass;
    public string duplicateUnit;
    public string point;
    public string app_id;
    public string use;
    public string rewartype;
    public string reward;
    public string stringkey;
    public string iconcode;
    public string link;
    public bool missionComplete;
    public bool dailyMissionShadow;
}
