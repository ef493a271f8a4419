using ZALVETIA.Common.Advertising.Abstract;

namespace ZALVETIA.Common.Advertising
{
    /// <summary>The listener of the platforms that have no advertising SDK: there are no messages to listen to.</summary>
    public class AdvertisingMessageListenerStub : IAdvertisingMessageListener
    {
    }
}
