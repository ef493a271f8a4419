/*
 * Supplies extra-win information from messaging events, with a fallback service behind it, built
 * on MessagingWithFallbackService. The constructor registers the instance as an event-aggregator
 * listener, and Dispose removes it. Handle turns an ExtraWinMessagingWithIdEvent into an
 * ExtraWinModel and completes the inherited InfoTcs. GetExtraWinAsync awaits GetInfoAsync while
 * its token is able to cancel that same source.
 */
using TelmeRia.Shared.Maas.Api.Model;
using TelmeRia.Shared.Maas.EventStream;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Shared.Slot.AsyncCommunication.Events;
using Monosyne.Ext.System;
using Slots.Common;
using Slots.Common.Helpers;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Services.ExtraWin
{
    public class SlotExtraWinService : MessagingWithFallbackService<ExtraWinModel>, ISlotExtraWinService, IListener<ExtraWinMessagingWithIdEvent>, IDisposable
    {
        private readonly IExtraWinFallbackService _fallbackService;
        private readonly IEventAggregator _eventAggregator;

        protected override string ServiceName => "Extra win";

        public SlotExtraWinService(IMaasMessagingEventStream eventStream,
                                   IMaasGlobalConfigurationService configurationService,
                                   IExtraWinFallbackService fallbackService,
                                   IEventAggregator eventAggregator,
                                   ITaskHelperWrapper taskHelperWrapper)
            : base(eventStream, configurationService, taskHelperWrapper)
        {
            _fallbackService = fallbackService;
            _eventAggregator = eventAggregator;
            _eventAggregator.AddListener(this);
        }

        public void Handle(ExtraWinMessagingWithIdEvent message)
        {
            var extraWinModel = new ExtraWinModel
            {
                WinType = message.WinType,
                RequestGUID = message.RequestGuid
            };

            // Because TrySetResult is used, a second message for the same InfoTcs, or one that
            // arrives after cancellation, has no effect.
            InfoTcs.TrySetResult(extraWinModel);
        }

        public async Task<ExtraWinModel> GetExtraWinAsync(CancellationToken token)
        {
            // The registration is disposed once GetInfoAsync returns, so the token cannot cancel
            // InfoTcs after that. Until then, cancelling the token calls TrySetCanceled on
            // whichever InfoTcs is current at that moment.
            using (token.Register(() => InfoTcs.TrySetCanceled()))
            {
                return await GetInfoAsync();
            }
        }

        protected override Task<ExtraWinModel> GetFallbackAsync() => _fallbackService.GetExtraWinInfoAsync();

        public void Dispose()
        {
            _eventAggregator.RemoveListener(this);
        }
    }
}
