/*
 * Settles the end of a double re-spin on one tag when its bonus reel shows jackpot icons. After
 * the sticky icons play their win animation, the recorded re-spin win for the tag's slot goes to
 * the win amount controller and the coin animation runs. Each jackpot icon is then handled in
 * turn: its drawable index gives a jackpot id, and the id is mapped back to a jackpot type whose
 * panel data gives the amount. A popup is queued and shown, the amount is pushed to the
 * controller, the panel is refreshed and a short timer wait follows. Every step is awaited in
 * sequence, so one jackpot's popup finishes before the next is queued.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Popups.Jackpot.Controllers;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Slot.Slot.Slot317.Jackpot;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Sticky;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Win;
using Monosyne;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels.EndWinProcess
{
    internal class Slot356JackpotWinEndDoubleRsWinProcessor : ISlot356EndDoubleRsWinProcessor
    {
        /// <summary>
        /// Multiplier placed in every jackpot popup this class builds; jackpot amounts are not
        /// scaled here.
        /// </summary>
        public const int DefaultMultiplier = 1;

        private readonly Slot356DoubleRsWinAmountController _winAmountController;
        private readonly ISlot356DoubleRsWinDataProvider _dataProvider;
        private readonly Slot356SlotSwitcherConfig _switcherConfig;
        private readonly JackpotIconsProvider _jackpotIconsProvider;
        private readonly Slot356StickyIconsController _stickyIconsController;
        private readonly Slot356BonusReelEngineDoubleRsAggregationProvider _doubleRsEngineProvider;
        private readonly ISlot317IconsExtractor _iconsExtractor;
        private readonly Slot356ReSpinsWinAnimationAggregationController _winAnimationController;
        private readonly IJackpotTypeToIntegrationMappingConfig _jackpotTypeToIntegrationMapping;
        private readonly IJackpotPanelDataProvider _jackpotPanelDataProvider;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        private readonly IJackpotPopupController _jackpotWinPopupController;
        private readonly IJackpotPanelController _jackpotPanelController;

        /// <summary>
        /// Constant ordering value, between the coins processor (30) and the multiplier processor
        /// (10).
        /// </summary>
        public int Priority => 20;

        public Slot356JackpotWinEndDoubleRsWinProcessor(Slot356DoubleRsWinAmountController winAmountController,
                                                        ISlot356DoubleRsWinDataProvider dataProvider,
                                                        Slot356SlotSwitcherConfig switcherConfig,
                                                        JackpotIconsProvider jackpotIconsProvider,
                                                        Slot356StickyIconsController stickyIconsController,
                                                        Slot356BonusReelEngineDoubleRsAggregationProvider doubleRsEngineProvider,
                                                        ISlot317IconsExtractor iconsExtractor,
                                                        Slot356ReSpinsWinAnimationAggregationController winAnimationController,
                                                        IJackpotTypeToIntegrationMappingConfig jackpotTypeToIntegrationMapping,
                                                        IJackpotPanelDataProvider jackpotPanelDataProvider,
                                                        JackpotPopupDataQueue jackpotPopupDataQueue,
                                                        IJackpotPopupController jackpotWinPopupController,
                                                        IJackpotPanelController jackpotPanelController)
        {
            _winAmountController = winAmountController;
            _dataProvider = dataProvider;
            _switcherConfig = switcherConfig;
            _jackpotIconsProvider = jackpotIconsProvider;
            _stickyIconsController = stickyIconsController;
            _doubleRsEngineProvider = doubleRsEngineProvider;
            _iconsExtractor = iconsExtractor;
            _winAnimationController = winAnimationController;
            _jackpotTypeToIntegrationMapping = jackpotTypeToIntegrationMapping;
            _jackpotPanelDataProvider = jackpotPanelDataProvider;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
            _jackpotWinPopupController = jackpotWinPopupController;
            _jackpotPanelController = jackpotPanelController;
        }

        public bool IsCompatible(string tag)
        {
            // Reads the reel view afresh on each call; WinProcessAsync extracts the icons again
            // rather than reusing this result.
            return GetJackpotIcons(tag).Count > 0;
        }

        public async Task WinProcessAsync(string tag, CancellationToken token)
        {
            // Checked up front so a cancelled token starts no animation and makes no amount
            // update.
            token.ThrowIfCancellationRequested();

            await _stickyIconsController.PlayWinAnimationAsync(tag, token).WithCancellation(token);

            var slotId = _switcherConfig.SlotIdByTag[tag];
            var winAmount = _dataProvider.GetRsSingleSlotWinAmount(slotId);

            // Only the re-spin win goes in here, and each jackpot amount is sent in its own later
            // Update. With a re-spin win of 100 and jackpots of 500 and 2000, the controller
            // receives 100, then 500, then 2000.
            _winAmountController.Update(winAmount);

            await _winAnimationController.ShowCoinsAnimationAsync(tag, token);

            var jackpotIcons = GetJackpotIcons(tag);

            // Icons are processed one at a time in the order the extractor returns them, with a
            // cancellation check before each. Cancelling mid-loop leaves earlier jackpots shown
            // and updated and later ones untouched.
            foreach (var jackpotIcon in jackpotIcons)
            {
                var jackpotId = _jackpotIconsProvider.GetJackpotId(jackpotIcon.DrawableIndex);

                token.ThrowIfCancellationRequested();

                await ProcessJackpotAsync(jackpotId, token).WithCancellation(token);
            }
        }

        private IList<IconIndex> GetJackpotIcons(string tag)
        {
            var drawableIndexCollectionsMap = _doubleRsEngineProvider.GetViewReels(_switcherConfig.BonusReelIdByTag[tag]);
            return _iconsExtractor.ExtractJackpotIcons(drawableIndexCollectionsMap);
        }

        private async Task<double> ProcessJackpotAsync(int jackpotId, CancellationToken token)
        {
            // Reverse lookup over the type-to-id mapping: the first entry whose value equals the
            // id supplies the type, and First throws InvalidOperationException if no entry has
            // that id.
            var jackpotType = _jackpotTypeToIntegrationMapping.TypeToIdMapping.First(p => p.Value == jackpotId).Key;
            var jackpotItemData = _jackpotPanelDataProvider.GetDataForType(jackpotType);
            var itemWinAmount = jackpotItemData.Amount;

            // ShowPopupAsync receives no data argument, so the jackpot id, multiplier and amount
            // are put in the shared queue just before it.
            _jackpotPopupDataQueue.Put(new JackpotPopupDto(jackpotId, DefaultMultiplier, itemWinAmount));
            await _jackpotWinPopupController.ShowPopupAsync(token).WithCancellation(token);

            // The amount is pushed only after the popup task completes, and then the panel
            // controller is told to update.
            _winAmountController.Update(itemWinAmount);
            _jackpotPanelController.Update();

            // A pause of 200 on the game timer, with no frame pulse, runs after each jackpot and
            // before the next popup is queued.
            await GameTimer.Wait(200, (IFramePulse)null, token).WithCancellation(token);

            return itemWinAmount;
        }
    }
}
