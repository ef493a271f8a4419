/*
 * Reports that the upgrade button UI failed to initialize, with the error and exception message.
 */
namespace Slots.Common.Analytics.EventStreaming
{
    public interface IUpgradeButtonErrorsEventStream
    {
        void UpgradeButtonUiInitializingFailed(string error, string exceptionMessage);
    }
}
