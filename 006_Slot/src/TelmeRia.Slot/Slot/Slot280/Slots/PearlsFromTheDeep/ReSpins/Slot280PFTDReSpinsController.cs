/*
 * Adapts the WildHowl re-spin controller for Pearls From The Deep and keeps its flow. It uses the
 * single mode ReSpinsMode2GiantReel. After the base start finishes, it unsticks renderer icons for
 * a mode. Before the base end runs, it undims icons. Jackpots are judged from separate small and
 * big jackpot icon lists in the Slot2 config. Entering re-spins uses a switcher call that keeps
 * the icons.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot280.ReSpins;
using TelmeRia.Slot.Slot.Slot280.Slots.PearlsFromTheDeep.ReSpins.FiveIconsRespin;
using TelmeRia.Slot.Slot.Slot280.Slots.WildHowl.ReSpins;
using Monosyne;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot1;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot2;
using TelmeRia.Slot.Slot.Slot280.Config.Respin;
using TelmeRia.Slot.Slot.Slot280.Footer;
using TelmeRia.Slot.Slot.Slot280.Jackpot;
using TelmeRia.Slot.Slot.Slot280.Music;
using TelmeRia.Slot.Slot.Slot280.ReelCopier;
using TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Sticky;
using TelmeRia.Slot.Slot.Slot280.SelectGame;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Core.Conditions;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot280.Slots.PearlsFromTheDeep.ReSpins
{
    internal class Slot280PFTDReSpinsController : Slot280WHReSpinsController
    {
        /// <summary>
        /// Used only in EndAsync, where it undims icons before the base end runs.
        /// </summary>
        private readonly Slot280PFTDIconsDimmer _iconsDimmer;
        /// <summary>
        /// Built from the Slot2 config; the Slot1 config is only handed to the base.
        /// </summary>
        private readonly JackpotIconsProvider _jackpotIconsProvider;
        public Slot280PFTDReSpinsController(
            IFramePulse framePulse,
            ISpinStopFooter footer,
            ISlot280TotalWinAnimator totalWinAnimator,
            Slot280ReelCopier reelCopier,
            IEventAggregator eventAggregator,
            ISlot280SlotSwitcherController switcher,
            Slot280BaseGameModeHolder baseGameModeHolder,
            Slot280FreeSpinsModeHolder freeSpinsModeHolder,
            Slot280ReSpinsModeHolder reSpinsModeHolder,
            Slot280SelectGameController selectGameController,
            IResponseProvider<SpinResponse> responseProvider,
            IStartGameResponseProvider startGameResponseProvider,
            IReSpinsEndPopupController endPopupController,
            Slot280ReSpinsActionProvider actionProvider,
            Slot280JackpotController jackpotController,
            Slot280GameMusicController musicController,
            ISlotStateProvider slotStateProvider,
            ISlot280RespinConfig respinConfig,
            ISlot137RespinCounterPanel counterPanel,
            ISlot280Slot1IconsConfig slot1IconsConfig,
            ISlot280ModeStickyIconRendererController stickyController,
            IConditionProvider conditionProvider,
            Slot280PFTDIconsDimmer iconsDimmer,
            ISlot280Slot2IconsConfig slot2IconsConfig
            )
            : base(
                framePulse,
                footer, 
                totalWinAnimator, 
                reelCopier, 
                eventAggregator, 
                switcher, 
                baseGameModeHolder, 
                freeSpinsModeHolder,
                reSpinsModeHolder,
                selectGameController, 
                responseProvider, 
                startGameResponseProvider, 
                endPopupController, 
                actionProvider, 
                jackpotController,
                musicController,
                slotStateProvider,
                respinConfig,
                counterPanel,
                slot1IconsConfig,
                stickyController,
                conditionProvider
                )
        {
            _iconsDimmer = iconsDimmer;
            // Two lists are passed, small jackpot ids then big jackpot ids, unlike the single list
            // used by Vegas Fireworks.
            _jackpotIconsProvider = new JackpotIconsProvider(
                slot2IconsConfig.SmallJackpotIconsIds,
                slot2IconsConfig.BigJackpotIconsIds
            );
        }
        /// <summary>
        /// Only this mode is handled by this controller.
        /// </summary>
        protected override IEnumerable<Slot280GameMode> GetRespinModes()
        {
            yield return Slot280GameMode.ReSpinsMode2GiantReel;
        }
        public override async Task BeginAsync(CancellationToken token)
        {
            // The base start fully completes before any icons are unstuck.
            await base.BeginAsync(token);

            // The mode comes from the base-game holder applied to the current response, and that
            // mode is the one unstuck.
            Slot280GameMode rsMode = _baseGameModeHolder.GetModeFromServerResponse(_responseProvider.Current);
            _stickyController.UnStickIconsForMode(rsMode);
        }
        public override Task EndAsync(CancellationToken token)
        {
            // Undimming runs synchronously before the base end starts, and the base task is
            // returned without awaiting it.
            _iconsDimmer.UndimIcons();

            return base.EndAsync(token);
        }
        /// <summary>
        /// Overrides the base jackpot step so it uses the two-list Slot2 provider.
        /// </summary>
        protected override Task ProcessJackpotWinAsync(Slot280GameMode mode, CancellationToken token)
        {
            return _jackpotController.ProcessJackpotsWinAsync(mode, _jackpotIconsProvider, token);
        }
        /// <summary>
        /// Overrides the base activation so the switch keeps the existing icons.
        /// </summary>
        protected override Task ActivateReSpinsAsync(Slot280GameMode from, Slot280GameMode to, CancellationToken token)
        {
            return _switcher.ActivateReSpinsAndKeepIconsAsync(from, to, token);
        }
    }
}
