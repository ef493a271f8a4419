/*
 * Pays out a fallen icon whose prize type is a jackpot id. The base class first moves the icon to
 * the footer. Then the jackpot panel entry for that id plays its "anim" state, and a
 * JackpotEvents.Won message is sent through the event aggregator and awaited. Finally the
 * multiplied jackpot amount is added to the total win. The id-to-type mapping config links the
 * icon's numeric id to the type that the panel data provider is keyed by.
 */
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.UI;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Events.Jackpot;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons
{
    public class Slot245FallenIconJackpotPrizeProcessor : Slot245FallenIconPrizeProcessorBase
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly JackpotCommonPanelUiHolder _jackpotCommonPanelUiHolder;
        private readonly IJackpotPanelDataProvider _jackpotPanelDataProvider;
        private readonly IJackpotTypeToIdMappingConfig _typeToIdMappingConfig;

        public Slot245FallenIconJackpotPrizeProcessor(
            IList<int> prizeTypes, 
            IFramePulse framePulse, 
            ISpinStopFooter footer, 
            ISlotSceneProvider sceneProvider, 
            IEventAggregator eventAggregator,
            IReelEngine reelEngine,
            IFooterFreeSpinsTotalWinController totalWinController,
            JackpotCommonPanelUiHolder jackpotCommonPanelUiHolder,
            IJackpotTypeToIdMappingConfig typeToIdMappingConfig,
            IJackpotPanelDataProvider jackpotPanelDataProvider) 
            : base(prizeTypes, framePulse, footer, sceneProvider, reelEngine, totalWinController)
        {
            _eventAggregator = eventAggregator;
            _jackpotCommonPanelUiHolder = jackpotCommonPanelUiHolder;
            _typeToIdMappingConfig = typeToIdMappingConfig;
            _jackpotPanelDataProvider = jackpotPanelDataProvider;
        }

        protected override async Task ProcessAsync(ISlot245FallenIcon icon, CancellationToken token)
        {
            await MoveToFooterAsync(icon, token);

            var jackpotId = icon.PrizeType;

            // Reverse lookup: finds the mapping entry whose value is the icon's id and takes its
            // key. First throws InvalidOperationException if no entry has that id, so every
            // jackpot prize type must appear in the mapping.
            var jackpotType = _typeToIdMappingConfig.TypeToIdMapping
                .First(p => p.Value == jackpotId)
                .Key;

            var jackpotItem = _jackpotCommonPanelUiHolder.GetJackpotItem(jackpotId);
            var jackpotWinData = _jackpotPanelDataProvider.GetDataForType(jackpotType);
            await jackpotItem.PostStateMachineEventAsync("anim", token)
                .WithCancellation(token);
            // Each await is followed by a cancellation check, so a stage cancelled during an
            // animation stops the sequence before the next visible step starts.
            token.ThrowIfCancellationRequested();

            var @event = new JackpotEvents.Won(jackpotId, jackpotWinData.Amount, icon.WinMultiplier);
            
            _eventAggregator.SendMessage(@event);
            // The event's task is awaited without the token, so the check after it is what stops
            // the payout when cancellation arrives during the wait.
            await @event.Task;
            token.ThrowIfCancellationRequested();

            // The footer gets the multiplied value, while the Won event carried the base amount
            // and the multiplier separately. For example, amount 500 with WinMultiplier 3 adds
            // 1500.
            await SetTotalWinAsync(jackpotWinData.Amount * icon.WinMultiplier, token);
        }
    }
}
