/*
 * Builds the fallen-icons sequence from the current spin response and runs it through the
 * processor, either as a normal play-out or as a recovery. A normal model has one iteration per
 * fallen-icons entry, each carrying the response's win multiplier. When a jackpot win is tied to
 * that entry, the iteration also gets a lock-it-link model of every jackpot choice with the won
 * one marked. A recovery model rebuilds a single iteration from the sticky indexes on an otherwise
 * empty grid. Release clears the icons, the lock-it-link state and the footer total, and Dispose
 * calls it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.FallenIcons;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.ControlHolder;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.SlotCommon.IconEnumerator;
using TelmeRia.Shared.Slot.SlotCommon.Reels;
using TelmeRia.Slot.Slot.Slot245.LockItLink;
using Slots.Common.API.Model.Machine;
using Slots.Common.API.Model.Machine.Jackpot;
using Slots.Common.API.Model.Machine.JackpotWin;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons
{
    public class Slot245FallenIconsController : IDisposable
    {
        private readonly IIconMovementController _movementController;
        private readonly Slot245FallenIconsProcessor _processor;
        private readonly Slot245LockItLinkController _lockItLinkController;
        private readonly IFooterFreeSpinsTotalWinController _animationController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlot245JackpotMultiplierDataProvider _multiplierDataProvider;
        private readonly IJackpotControlProvider _jackpotControlProvider;
        private readonly IJackpotTypeToIdMappingConfig _typeToIdMappingConfig;
        private readonly IJackpotPanelDataProvider _jackpotPanelDataProvider;
        /// <summary>
        /// Icon id used to fill every reel cell when the grid is rebuilt for recovery.
        /// </summary>
        private readonly int _emptyIconId;

        public Slot245FallenIconsController(
            IIconMovementController movementController,
            Slot245FallenIconsProcessor processor,
            Slot245LockItLinkController lockItLinkController,
            IFooterFreeSpinsTotalWinController animationController,
            IResponseProvider<SpinResponse> responseProvider,
            ISlot245JackpotMultiplierDataProvider multiplierDataProvider,
            IJackpotControlProvider jackpotControlProvider,
            IJackpotTypeToIdMappingConfig typeToIdMappingConfig,
            IJackpotPanelDataProvider jackpotPanelDataProvider,
            int emptyIconId)
        {
            _movementController = movementController;
            _processor = processor;
            _lockItLinkController = lockItLinkController;
            _animationController = animationController;
            _responseProvider = responseProvider;
            _multiplierDataProvider = multiplierDataProvider;
            _jackpotControlProvider = jackpotControlProvider;
            _typeToIdMappingConfig = typeToIdMappingConfig;
            _jackpotPanelDataProvider = jackpotPanelDataProvider;
            _emptyIconId = emptyIconId;
        }

        public Task ProcessAsync(CancellationToken token)
        {
            return ProcessAsync(CreateModel(), token);
        }

        public Task ProcessRecoveryAsync(CancellationToken token)
        {
            return ProcessAsync(CreateRecoveryModel(), token);
        }

        private async Task ProcessAsync(Slot245FallenIconsModel model, CancellationToken token)
        {
            // Cancellation ends the sequence quietly here as well as in the processor; other
            // exceptions still reach the caller.
            try
            {
                await _processor.ProcessAsync(model, token);
            }
            catch (OperationCanceledException)
            {
            }
        }

        private Slot245FallenIconsModel CreateModel()
        {
            var iterations = new List<Slot245FallenIconsItemModel>();
            var fallenIcons = _responseProvider.Current.GetFallenIconsFeature();
            var jackpotMessages = _responseProvider.Current.GetJackpotWinFeature();

            // Falls back to 1 when the response has no WIN_MULTIPLIER feature, so prizes are shown
            // unscaled.
            if (!_responseProvider.Current.TryGetFeatureValue("WIN_MULTIPLIER",
                    r => r.GetWonMultiplierFeature().MultiplierValue, out var winMultiplier))
            {
                winMultiplier = 1;
            }
            
            for (var i = 0; i < fallenIcons.Count; i++)
            {
                var fallenIcon = fallenIcons[i];
                var lockItLink = Slot245LockItLinkModel.Empty;
                // A jackpot message belongs to the iteration whose index equals its trigger row
                // id, e.g. the message with row id 2 goes to the third entry. Entries with no such
                // message keep the empty lock-it-link model, and if several messages match, only
                // the first is used.
                var jackpotWinItemMessage = jackpotMessages.FirstOrDefault(m => m.TriggerMessage.RowId == i);
                if (jackpotWinItemMessage != null)
                {
                    lockItLink = CreateLockItLinkModel(jackpotWinItemMessage.WinMessage, 
                        jackpotWinItemMessage.MultiplierWinMessage);
                }

                // Every iteration gets the same multiplier from the response.
                var item = new Slot245FallenIconsItemModel(fallenIcon, lockItLink, winMultiplier);
                iterations.Add(item);
            }

            return new Slot245FallenIconsModel(iterations);
        }

        private Slot245FallenIconsModel CreateRecoveryModel()
        {
            var fallenIcons = _responseProvider.Current.FromStickyIndexes();
            // Grid size comes from the current view reels, and the icon count of the first reel is
            // taken as the height of all reels.
            var reelsCount = _responseProvider.Current.ViewReels.Count;
            var iconOnReel = _responseProvider.Current.ViewReels[0].Count;
            // Starts from a grid of empty icons and then writes the sticky icons into it.
            var viewReels = ViewReelsExtensions.Generate(reelsCount, iconOnReel, _emptyIconId);
            viewReels.ApplyModifier(new UpdateViewReelsModifier(fallenIcons));
            // The single recovery iteration passes an empty int array, has no lock-it-link and
            // uses multiplier 1.
            return new Slot245FallenIconsModel(new Slot245FallenIconsItemModel(
                new FallenIconsItemModel(viewReels, Array.Empty<int>()), Slot245LockItLinkModel.Empty, 1).GetArray());
        }

        /// <summary>
        /// Lists every jackpot control paired with every jackpot prize multiplier, each item
        /// holding the control's mapped id and current panel amount. For example, 4 controls and 3
        /// multipliers give 12 items in control-then-multiplier order. The item whose id equals the
        /// won jackpot id and whose multiplier equals the won multiplier becomes the current one;
        /// if several match, the last one wins.
        /// </summary>
        private Slot245LockItLinkModel CreateLockItLinkModel(JackpotItemMessage winItem,
            MultiplierItem winMultiplier)
        {
            var lockItLinkData = new List<Slot245LockItLinkItemModel>();
            Slot245LockItLinkItemModel currentJackpot = null;
            foreach (var control in _jackpotControlProvider.JackpotControls)
            {
                foreach (var jackpotMultiplier in _multiplierDataProvider.JackpotPrizeMultipliers)
                {
                    var id = _typeToIdMappingConfig.TypeToIdMapping[control.Type];
                    var panelData = _jackpotPanelDataProvider.GetDataForType(control.Type);
                    var item = new Slot245LockItLinkItemModel(id, panelData.Amount, jackpotMultiplier);
                    lockItLinkData.Add(item);

                    if (item.JackpotId == winItem.Id &&
                        item.JackpotMultiplier.Multiplier == winMultiplier.Multiplier)
                    {
                        currentJackpot = item;
                    }
                }
            }

            // If no listed pair matches the win, the whole model build fails.
            if (currentJackpot == null)
            {
                throw new InvalidOperationException();
            }
            
            return new Slot245LockItLinkModel(lockItLinkData, currentJackpot);
        }

        public void Release()
        {
            _movementController.RemoveIcons();
            _lockItLinkController.Release();
            _animationController.ResetCurrentTotalWin();
        }

        public void Dispose()
        {
            Release();
        }
    }
}
