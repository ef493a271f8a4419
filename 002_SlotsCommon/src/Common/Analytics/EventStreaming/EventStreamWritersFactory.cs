/*
 * Builds payments and update-version writers that all write to the one injected event stream, and
 * gives each payments writer a transaction funnel id. The id either comes from the caller or is
 * made from the current Unix time. CreateInAppPaymentWriter picks among the other methods: it
 * reuses a caller's id, or makes a fresh id and posts a buy-action event for a payment page, or
 * else returns a writer with a null id.
 */
using Slots.Common.Analytics.EventStreaming.Enums;
using Slots.Common.Analytics.EventStreaming.Payments;
using Slots.Common.Analytics.EventStreaming.UpdateVersion;
using Slots.Common.DeviceInfo;
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming
{
    public sealed class EventStreamWritersFactory : IEventStreamWritersFactory
    {
        private readonly IEventStream _eventStream;
        private readonly ILantavexDeviceInfo _deviceInfo;

        public EventStreamWritersFactory(IEventStream eventStream, ILantavexDeviceInfo deviceInfo)
        {
            _eventStream = eventStream;
            _deviceInfo = deviceInfo;
        }

        public IEventStreamPaymentsWriter CreatePaymentsWriterWithNewTranFunnelId()
        {
            // The time is formatted with the invariant culture, so the id's text does not depend
            // on the device locale.
            return new EventStreamPaymentsWriter(EventStreamController.UnixTimeNow.ToString(CultureInfo.InvariantCulture), _eventStream);
        }

        public IEventStreamPaymentsWriter CreatePaymentsWriter(string tranFunnelId)
        {
            return new EventStreamPaymentsWriter(tranFunnelId, _eventStream);
        }

        public IEventStreamUpdateVersionWriter CreateUpdateVersionWriter()
        {
            return new EventStreamUpdateVersionWriter(_eventStream);
        }

        public IEventStreamPaymentsWriter CreateInAppPaymentWriter(string tranFunnelId, bool isForPaymentPage)
        {
            // A non-null id wins even when isForPaymentPage is true, and no buy-action event is
            // posted in that case.
            if (tranFunnelId != null)
            {
                return CreatePaymentsWriter(tranFunnelId);
            }

            if (isForPaymentPage)
            {
                var writer = CreatePaymentsWriterWithNewTranFunnelId();
                // The buy-action event is posted before the writer is returned, so later events
                // from the caller share the new funnel id.
                writer.PostUserBuyActionEvent(BuyActionSource.BuyCoinsFromInApp, _deviceInfo, ApplicationState.Lobby);
                return writer;
            }

            // With no id and no payment page, the writer carries a null funnel id and nothing is
            // posted.
            return CreatePaymentsWriter(null);
        }
    }
}
