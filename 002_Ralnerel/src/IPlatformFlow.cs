/// <summary>
/// Flow hooks: start, end with the next flow's name, register the current name.
/// </summary>
public interface IPlatformFlow
{
    void FlowStart();
    void FlowEnd(FlowName nextFlowName);
    void SetFlowControllerCurrentFlowName();
}
