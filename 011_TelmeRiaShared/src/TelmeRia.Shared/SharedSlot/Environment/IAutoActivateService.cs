namespace TelmeRia.Shared.SharedSlot.Environment
{
    /// <summary>A service that is created as soon as its container is built (it works from its constructor on).</summary>
    public interface IAutoActivateService
    {
    }
}
