namespace Slots.Common.API.RequestConveyor
{
    /// <summary>
    /// The request conveyor that refuses to send a request while the session is not valid
    /// (RequestConveyorWithSessionCheck), then sends it through the conveyor with analytics.
    /// </summary>
    public interface IRequestConveyorWithSessionCheck : IRequestConveyorWithAnalytics
    {
    }
}
