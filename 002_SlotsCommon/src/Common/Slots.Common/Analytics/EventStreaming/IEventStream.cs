/*
 * Defines the core event stream and a factory for payment and update-version writers. IEventStream
 * has two async setup steps, EarlyInitializeAsync and InitializeAsync, and accepts events through
 * Write. It also exposes an elapsed-time string and a settable config source.
 */
using System.Threading.Tasks;
using EventStream;

namespace Slots.Common.Analytics.EventStreaming
{
    public interface IEventStream
    {
        void Write(Event eventInfo);
        Task InitializeAsync();
        Task EarlyInitializeAsync();
        string ElapsedTime { get; }
        EventStreamSource ConfigSource { get; set; }
    }

    /// <summary>
    /// Payment writers are bound to a transaction funnel id. One method generates a new id, the
    /// others take the caller's id so that several writers can share one funnel. The in-app variant
    /// also says whether it serves a payment page.
    /// </summary>
    public interface IEventStreamWritersFactory
    {
        Payments.IEventStreamPaymentsWriter CreatePaymentsWriterWithNewTranFunnelId();
        Payments.IEventStreamPaymentsWriter CreatePaymentsWriter(string tranFunnelId);
        UpdateVersion.IEventStreamUpdateVersionWriter CreateUpdateVersionWriter();
        Payments.IEventStreamPaymentsWriter CreateInAppPaymentWriter(string tranFunnelId, bool isForPaymentPage);
    }
}
