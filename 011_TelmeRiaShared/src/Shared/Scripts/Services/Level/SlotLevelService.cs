/*
 * Supplies level-and-experience updates on top of MessagingWithFallbackService, from either a
 * pushed event or a fallback fetch. At construction it registers with the event aggregator, and
 * each UserLevelMessagingUpdateEvent sets the base class's InfoTcs result to the pushed
 * LevelUpdate. GetFallbackAsync instead pulls level info through ILevelInfoFallbackService and
 * converts it with LevelUpdateModel.FromInfo. Callers use GetLevelInfoAsync and must call Dispose
 * to remove the listener registration.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Api.Model;
using TelmeRia.Shared.Maas.EventStream;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Shared.Slot.AsyncCommunication.Events;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Shared.Services.Level
{
    public class SlotLevelService : 
        MessagingWithFallbackService<LevelUpdateModel>, 
        IListener<UserLevelMessagingUpdateEvent>,
        ISlotLevelService,
        IDisposable
    {
        private readonly ILevelInfoFallbackService _fallbackService;
        private readonly IEventAggregator _eventAggregator;
        
        protected override string ServiceName => "Level and Experience";

        public SlotLevelService(
            IMaasMessagingEventStream eventStream,
            IMaasGlobalConfigurationService configurationService,
            ILevelInfoFallbackService fallbackService,
            IEventAggregator eventAggregator,
            ITaskHelperWrapper taskHelperWrapper)
            : base(eventStream, configurationService, taskHelperWrapper)
        {
            _fallbackService = fallbackService;
            _eventAggregator = eventAggregator;
            // The instance receives aggregator events from the moment it is built. Dispose is the
            // only place this registration is removed.
            _eventAggregator.AddListener(this);
        }
        
        public async Task<LevelUpdateModel> GetLevelInfoAsync(CancellationToken token)
        {
            // Cancelling the caller's token cancels InfoTcs, so the wait can be abandoned. The
            // registration is disposed in finally so the callback is not left attached to the
            // token after this call returns, whether it returned normally or threw.
            var reg = token.Register(() => InfoTcs.TrySetCanceled());
            try { return await GetInfoAsync(); }
            finally { reg.Dispose(); }
        }

        protected override async Task<LevelUpdateModel> GetFallbackAsync()
        {
            var levelInfo = await _fallbackService.GetUserLevelInfoAsync();
            return LevelUpdateModel.FromInfo(levelInfo);
        }

        public void Dispose()
        {
            _eventAggregator.RemoveListener(this);
        }

        public void Handle(UserLevelMessagingUpdateEvent message)
        {
            // Pushed updates complete the same InfoTcs that GetLevelInfoAsync's cancellation
            // targets.
            InfoTcs.TrySetResult(message.LevelUpdate);
        }
    }
}
