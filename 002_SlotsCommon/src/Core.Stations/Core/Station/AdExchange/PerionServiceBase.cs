/*
 * Abstract base for an ad-exchange reporting service. Subclasses supply initialization, in-app
 * purchase reporting with a currency, and named event logging with string parameters. The base
 * class only stores the dependencies passed to its constructor. It also listens for TestEvent but
 * does nothing when one arrives.
 */
using System.Collections.Generic;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using XLog;
using Slots.Common.Events;

namespace Slots.Common.AdExchange
{
    public abstract class PerionServiceBase : IListener<TestEvent>
    {
        /// <summary>
        /// This logger is static and named after the base type, so every subclass logs under the
        /// same logger name.
        /// </summary>
        protected static readonly Logger Log = LogManager.Default.GetLogger(nameof(PerionServiceBase));

        protected readonly IKeyValueStorage _keyValueStorage;
        protected readonly ILantavexDeviceInfo _deviceInfo;
        protected readonly UserSettings _userSettings;
        private readonly DynamicConfig _dynamicConfig;
        protected readonly GlobalClientSettings _globalClientSettings;

        public abstract void Initialize();
        public abstract void ReportInAppPurchaseWithCurrency(string currencyType, double amount, string productId, string title, string itemDescription);
        public abstract void LogEvent(string eventName, Dictionary<string, string> parameters);

        protected PerionServiceBase(IKeyValueStorage keyValueStorage, ILantavexDeviceInfo deviceInfo, UserSettings userSettings, DynamicConfig dynamicConfig, GlobalClientSettings globalClientSettings)
        {
            _keyValueStorage = keyValueStorage;
            _deviceInfo = deviceInfo;
            _userSettings = userSettings;
            _dynamicConfig = dynamicConfig;
            _globalClientSettings = globalClientSettings;
        }

        /// <summary>
        /// This is an explicit, non-virtual, empty implementation. A subclass that needs to react
        /// to TestEvent must re-implement IListener&lt;TestEvent&gt; itself, because it cannot
        /// override this method.
        /// </summary>
        void IListener<TestEvent>.Handle(TestEvent message)
        {
        }
    }
}
