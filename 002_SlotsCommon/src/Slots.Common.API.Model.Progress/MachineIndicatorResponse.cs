namespace Slots.Common.API.Model.Progress
{
    /// <summary>
    /// The machine indicator server's public state (IMachineIndicatorApi.GetIndicatorsStateAsync).
    /// </summary>
    public class MachineIndicatorResponse
    {
    }
}
