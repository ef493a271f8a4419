/*
 * Drives the row of denomination icons in the bottom panel. Each icon is lit or dimmed by the
 * current bet, or by the last denomination recorded for a free-spins round, and the lit icons
 * decide which regular reel symbols are swapped for golden ones. Initialize gathers the icon nodes
 * and hooks footer and state-machine events. Entering the init-game state then fills each icon's
 * bet threshold and symbol ids and applies a first forced update. BetChanged re-evaluates the
 * icons, and an icon that changes state briefly swaps its symbols, which Run collected on the
 * stopped reels. The icon enumerator calls GetReplacedIcon while the reels spin.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Common.Denomination;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.Events.SoundEvents;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.Slot.Slot125.Config;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common;
using Slots.Common.Utils;
using Index = Monosyne.Entities.Index;

namespace TelmeRia.Slot.Slot.Slot125
{
    /// <summary>
    /// Listens for the free-spins intro, recovery, bet changes and acceleration, and runs as a
    /// runner component after the reels stop so it can collect symbol positions.
    /// </summary>
    internal class Slot125DenominationPanelComponent : ListenerSlotComponent,
        IListener<StartFreeSpinsClose>,
        IListener<Recovery>,
        IListener<BetChanged>, IListener<Accelerate>, IRunnerComponent
    {
        /// <summary>
        /// Formatted with a 1-based index to find the icon, effect and jackpot nodes; index 2 gives
        /// "icon_2".
        /// </summary>
        private const string IconTemplate = "icon_{0}";
        /// <summary>
        /// Formatted with the icon index minus one, so the first icon pairs with "feature_ui_0".
        /// </summary>
        private const string SoundTemplate = "feature_ui_{0}";

        /// <summary>
        /// Run uses it to skip collecting reel symbols when the stopped response belongs to free
        /// spins.
        /// </summary>
        private readonly IActivityEngineDetector _freeSpinDetector = new FreeSpinsActivityEngineDetector();
        
        private readonly Slot125Config _slotConfig;
        private readonly IDenominationHelper _denominationHelper;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        /// <summary>
        /// Ordered by the numeric suffix found in Initialize. Entry 0 is always lit by UpdateIcons,
        /// and IsMegaJackpotActive reads the last entry.
        /// </summary>
        private readonly List<IconInfo> _icons = new List<IconInfo>();

        private ReelEngine _reelEngine;
        private GameFeatureManager _betManager;
        private WidgetNode _panel;
        private AbstractButtonNode _popupButton;
        /// <summary>
        /// Accelerate sets it so that pending substitution callbacks skip their symbol swap; each
        /// Run clears it again.
        /// </summary>
        private bool _doNotRunSubstitute;
        /// <summary>
        /// Index of the highest icon kept lit during free spins, or UndefinedDenomination when the
        /// bet decides. When defined it overrides the bet in UpdateIcons and in
        /// GetFreeSpinReplacedIcon.
        /// </summary>
        private int _lastDenomination;

        public Slot125DenominationPanelComponent(Slot125Config slotConfig, IDenominationHelper denominationHelper, IGameStateMachine<SpinResponse> stateMachine)
        {
            _slotConfig = slotConfig;
            _denominationHelper = denominationHelper;
            _stateMachine = stateMachine;
            _lastDenomination = _denominationHelper.UndefinedDenomination;
        }

        public override void Initialize()
        {
            base.Initialize();
            var multiEngineMachineEnvironment = (MultiEngineMachineEnvironment)MachineEnvironment;
            _reelEngine = multiEngineMachineEnvironment.MultiReelEngines.ReelEngines[0];
            _betManager = MachineEnvironment.BetManager;

            _panel = MachineEnvironment.SlotScene.FindById<WidgetNode>("bottomUI");
            _popupButton = _panel.FindById<AbstractButtonNode>("pt_button");
            
            var iconsContainer = _panel.FindById("bottom_icons");
            var effectsContainer = _panel.FindById("bottom_icons_video");
            var scene = MachineEnvironment.SlotScene.FindById<AbstractNode>("jackpot_locked");

            // Open-ended loop that stops at the first index whose icon, effect or jackpot node is
            // missing. The icon count is therefore the number of consecutive indices present in
            // all three containers.
            for (int i = 1; ; i++)
            {
                var iconNode = iconsContainer.FindById(string.Format(IconTemplate, i));
                var effectNode = effectsContainer.FindById(string.Format(IconTemplate, i));
                var jackpotIcon = scene.FindById(string.Format(IconTemplate, i));
                if (iconNode == null || effectNode == null || jackpotIcon == null)
                {
                    break;
                }

                // Bet and the reel id tables are filled later in InitGameOnParamedEntering.
                // ReelIcons starts empty until CollectReelIcons runs.
                var info = new IconInfo
                {
                    Icon = new AnimElement(iconNode.GetAnimation("active"), iconNode.GetAnimation("dimmed")),
                    Effect = new AnimElement(effectNode.GetAnimation("active"), effectNode.GetAnimation("dimmed")),
                    Jackpot = new AnimElement(jackpotIcon.GetAnimation("active"), jackpotIcon.GetAnimation("dimmed")),
                    Sound = MachineEnvironment.SoundsScene.FindById<AbstractNode>(string.Format(SoundTemplate, i - 1)).ExtractSound(),
                    ActionActivator = new ActionActivator(MachineEnvironment.Game.FramePulse, null),
                    ReelIcons = new List<IconIndex>()
                };

                _icons.Add(info);
            }
            
            // The footer reports when its big buttons are enabled or disabled, and the popup
            // button follows that state.
            MachineEnvironment.Footer.OnBigButtonsEnableChanged += EnablePopupButton;
            
            // This handler detaches itself on first entry, so it runs only once per subscription.
            _stateMachine.GetInitGame().ParamedEntering += InitGameOnParamedEntering;
            _stateMachine.GetEndOfFreeSpins().Exited += OnFreeSpinsEnded;
        }
        
        public override void Unsubscribe()
        {
            if (MachineEnvironment.Footer != null)
            {
                MachineEnvironment.Footer.OnBigButtonsEnableChanged -= EnablePopupButton;
            }
            _stateMachine.GetInitGame().ParamedEntering -= InitGameOnParamedEntering;
            _stateMachine.GetEndOfFreeSpins().Exited -= OnFreeSpinsEnded;
            base.Unsubscribe();
        }

        public bool IsMegaJackpotActive()
        {
            // Returns true when the last icon is lit, and false when there are no icons.
            return _icons.Count > 0 && _icons[_icons.Count - 1].IsActive;
        }

        public int GetReplacedIcon(int iconId)
        {
            // Chooses between the free-spin and regular-spin id tables according to the current
            // slot state.
            return MachineEnvironment.SlotState.IsFreespins
                ? GetFreeSpinReplacedIcon(iconId)
                : GetRegularSpinReplacedIcon(iconId);
        }

        /// <summary>
        /// Walks the icons in order and stops at the first dimmed one, so only lit icons map their
        /// symbol. With icons 0 and 1 lit, a symbol that matches icon 2's regular id comes back
        /// unchanged. An id that matches no icon is returned as is.
        /// </summary>
        public int GetRegularSpinReplacedIcon(int iconId)
        {
            foreach (var icon in _icons)
            {
                if (!icon.IsActive)
                {
                    break;
                }

                if (iconId == icon.RegularSpinReelIconsIds.RegularId)
                {
                    return icon.RegularSpinReelIconsIds.GoldenId;
                }
            }

            return iconId;
        }

        /// <summary>
        /// When a last denomination is stored, icons 0 up to that index are treated as lit whatever
        /// their IsActive flag; otherwise the IsActive check from the regular path applies. With
        /// _lastDenomination 1, only icons 0 and 1 map their free-spin regular id to the golden id.
        /// </summary>
        public int GetFreeSpinReplacedIcon(int iconId)
        {
            for (int i = 0; i < _icons.Count; i++)
            {
                var icon = _icons[i];
                if (_lastDenomination != _denominationHelper.UndefinedDenomination)
                {
                    if (i <= _lastDenomination)
                    {
                        // Сделали активными все необходимые иконки
                    }
                    else
                    {
                        // Дальше идут отключенные иконки
                        break;
                    }
                }
                else if (!icon.IsActive)
                {
                    break;
                }

                if (iconId == icon.FreeSpinReelIconsIds.RegularId)
                {
                    return icon.FreeSpinReelIconsIds.GoldenId;
                }
            }

            return iconId;
        }

        private void InitGameOnParamedEntering(SpinResponse current, SpinResponse previous)
        {
            _stateMachine.GetInitGame().ParamedEntering -= InitGameOnParamedEntering;
            // The denomination feature list gives each icon its bet threshold by position.
            var features = CurrentResponse.GetDenominationFeature();
            // Stops at the shorter of the two lists, so any extra icons keep their previous Bet.
            for (int i = 0; i < _icons.Count && i < features.Count; i++)
            {
                _icons[i].Bet = _betManager.GetBetValue(features[i]);
            }

            // The bound is checked only against RegularSpinRegularIcons, and the other four config
            // arrays are read with the same index, so they need at least as many entries.
            for (int i = 0; i < _icons.Count && i < _slotConfig.RegularSpinRegularIcons.Length; i++)
            {
                _icons[i].RegularSpinReelIconsIds = new ReelIconInfo(
                    _slotConfig.RegularSpinRegularIcons[i],
                    _slotConfig.RegularSpinGoldenIcons[i],
                    _slotConfig.RegularSpinFakeGoldenIcons[i]);
                // Free-spin tables carry no fake golden id, so 0 is passed.
                _icons[i].FreeSpinReelIconsIds = new ReelIconInfo(
                    _slotConfig.FreeSpinRegularIcons[i],
                    _slotConfig.FreeSpinGoldenIcons[i],
                    0);
            }
            
            // Taken from the start-game response. A defined value makes UpdateIcons light icons by
            // index instead of by bet.
            _lastDenomination = _denominationHelper.GetLastDenomination(MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse);
            // A forced update replays every icon's animation and skips both the symbol
            // substitution and the sound.
            UpdateIcons(_betManager.FeatureValue, true);
        }

        public void Handle(StartFreeSpinsClose e)
        {
            // The panel is hidden and disabled from the free-spins intro until the
            // end-of-free-spins state is exited.
            _panel.Visible = false;
            _panel.Disabled = true;
        }

        public void Handle(Recovery e)
        {
            _panel.Disabled = true;
            _panel.Visible = false;
        }

        private void OnFreeSpinsEnded()
        {
            _panel.Disabled = false;
            _panel.Visible = true;
            // The reset lets the bet drive the icons again in later updates.
            _lastDenomination = _denominationHelper.UndefinedDenomination;
        }

        public void Handle(BetChanged e)
        {
            UpdateIcons(e.Count);
        }
        
        public void Handle(Accelerate e)
        {
            // The flag is set before the substituted entities are removed, so that callbacks still
            // queued in running actions do not put them back.
            _doNotRunSubstitute = true;
            RemoveSubstitutedIcons();
        }

        /// <summary>
        /// Icon 0 is always lit. Each other icon is lit by index when a last denomination is
        /// stored, or when the bet reaches its threshold. With thresholds 0, 100 and 500 and a bet
        /// of 200, icons 0 and 1 are lit and icon 2 is dimmed.
        /// </summary>
        private void UpdateIcons(long bet, bool forced = false)
        {
            if (_icons.Count <= 0)
            {
                return;
            }
            
            TurnIconToState(_icons[0], true, forced);
            IconInfo active = null;
            for (int i = 1; i < _icons.Count; i++)
            {
                bool toActive = _lastDenomination != _denominationHelper.UndefinedDenomination
                    ? i <= _lastDenomination
                    : bet >= _icons[i].Bet;
                var turning = TurnIconToState(_icons[i], toActive, forced);
                // After the loop this holds the highest-index icon that just turned on. A forced
                // update never sets it, so no sound plays on init.
                if (toActive && turning && !forced)
                {
                    active = _icons[i];
                }
            }

            if (active != null)
            {
                // The sound is stopped before it is played, so it restarts from the beginning if
                // it was still running.
                active.Sound?.Stop();
            }

            if (active != null)
            {
                active.Sound?.Play();
            }
        }

        /// <summary>
        /// Returns whether a new animation was started. An unchanged state is skipped unless
        /// forced. The previous action is stopped first so that light and dim animations never
        /// overlap on one icon.
        /// </summary>
        private bool TurnIconToState(IconInfo icon, bool active, bool forced)
        {
            if (!forced && icon.IsActive == active)
            {
                return false;
            }

            icon.IsActive = active;
            icon.ActionActivator.Stop();
            icon.ActionActivator.Action = active
                ? new ParallelInterval(
                    GetSubstituteAction(icon, true, forced),
                    icon.Icon.ActiveAnimation,
                    icon.Effect.ActiveAnimation,
                    icon.Jackpot.ActiveAnimation)
                : new ParallelInterval(
                    GetSubstituteAction(icon, false, forced),
                    icon.Icon.DimmedAnimation,
                    icon.Effect.DimmedAnimation,
                    icon.Jackpot.DimmedAnimation);
            icon.ActionActivator.Start();
            return true;
        }

        /// <summary>
        /// Returns an empty action when forced or when no reel symbols were collected. Otherwise it
        /// runs a series: clear the old substitutes, swap all collected symbols in parallel, hold
        /// for 1000 ms, then clear them again.
        /// </summary>
        private AbstractIntervalAction GetSubstituteAction(IconInfo info, bool toGolden, bool forced)
        {
            if (forced || info.ReelIcons.Count == 0)
            {
                return new EmptyIntervalAction(0f);
            }

            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();
            foreach (var icon in info.ReelIcons)
            {
                // The draw id and the drawable component index are read when the action is built,
                // not when it runs.
                var drawId = _reelEngine.GetStopedIconIndex(icon.Reel, icon.Line);
                Index drawableIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ReelsEngine.Components.ComponentNames.DrawableIndex);
                var wait = new FuncIntervalAction(() =>
                {
                    if(_doNotRunSubstitute)
                    {
                        return;
                    }

                    // Listeners are told that reel icons changed before each swap.
                    MachineEnvironment.EventAggregator.SendMessage<Slot125Events.ReelIconsChanged>();
                    if (toGolden)
                    {
                        // Only the change to golden adds a substitute entity with the fake golden
                        // id. In both directions the stopped entity's drawable is then set to the
                        // fake golden or the regular id from the regular-spin table.
                        _reelEngine.SubstituteEntity(icon.Reel, icon.Line, drawId, info.RegularSpinReelIconsIds.FakeGoldenId, true);
                    }
                    _reelEngine.GetStopedEntity(icon.Reel, icon.Line)?.Set(drawableIndex, toGolden ? info.RegularSpinReelIconsIds.FakeGoldenId : info.RegularSpinReelIconsIds.RegularId);
                }, true);
                actions.Add(wait);
            }

            // One instance is used at both ends of the series.
            var removeStart = new FuncIntervalAction(RemoveSubstitutedIcons, true);
            return new SeriesAction(removeStart, new ParallelInterval(actions), new DelayAction(1000), removeStart);
        }

        /// <summary>
        /// Undoes the swaps by stopping reel animations and deleting every entity that carries the
        /// substitute marker.
        /// </summary>
        private void RemoveSubstitutedIcons()
        {
            _reelEngine.StopAllAnimations();
            _reelEngine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);
        }

        /// <summary>
        /// Collects each reel/line position whose id equals the regular or golden id. Returns null
        /// rather than an empty list when nothing matches.
        /// </summary>
        private List<IconIndex> GetGoldenIcons(List<List<int>> viewReels, ReelIconInfo iconId)
        {
            List<IconIndex> result = null;
            for (int i = 0; i < viewReels.Count; i++)
            {
                for (int j = 0; j < viewReels[i].Count; j++)
                {
                    int viewIconIndex = viewReels[i][j];
                    if (viewIconIndex == iconId.RegularId || viewIconIndex == iconId.GoldenId)
                    {
                        if (result == null)
                        {
                            result = new List<IconIndex>();
                        }

                        result.Add(new IconIndex(i, j, viewIconIndex, true));
                    }
                }
            }

            return result;
        }
        
        private void EnablePopupButton(bool enabled)
        {
            _popupButton.Disabled = !enabled;
            // Posts "up" or "dis" to the button's state machine so that its visual state matches
            // the Disabled flag.
            _popupButton.PostStateMachineEvent(enabled ? "up" : "dis");
        }
        
        /// <summary>
        /// Each icon's list is cleared first, so an icon with no matching symbol on the reels ends
        /// with an empty list.
        /// </summary>
        private void CollectReelIcons(List<List<int>> viewReels)
        {
            foreach (var icon in _icons)
            {
                icon.ReelIcons.Clear();
                List<IconIndex> goldenIcons = GetGoldenIcons(viewReels, icon.RegularSpinReelIconsIds);
                if (goldenIcons != null)
                {
                    icon.ReelIcons = goldenIcons;
                }
            }
        }

        /// <summary>
        /// Runs after the reels stop. Positions are collected only outside free spins, and the
        /// acceleration flag is reset so that the next change of icon state substitutes symbols
        /// again.
        /// </summary>
        public void Run(Awaiter<bool> awaiter)
        {
            if (!_freeSpinDetector.IsActive(null, GameStateMachine.Stop.CurrentResponse,
                GameStateMachine.Stop.PreviousResponse))
            {
                CollectReelIcons(GameStateMachine.Stop.CurrentResponse.ViewReels);
            }

            _doNotRunSubstitute = false;
        }
    }

    /// <summary>
    /// Holds message types for this slot. ReelIconsChanged carries no data and is sent before each
    /// symbol swap.
    /// </summary>
    public class Slot125Events
    {
        public class ReelIconsChanged
        {
        }
    }
}
