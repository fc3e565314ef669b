/// <summary>
/// Names map motion kinds; the Loop_ or Once_ prefix groups them.
/// </summary>
public enum MapMotionType
{
    Loop_Scale,
    Loop_ContinuousMove,
    Once_HorizontalMove,
    Once_VerticalMove,
    Once_BallonFly,
    Once_Alpha,
    Once_ContinuousMove,
    Loop_AllMove,
    Loop_VerticalMove,
    Once_ScaleMoveLoop,
}
