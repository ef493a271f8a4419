/*
 * Drives the firework icons of the respin mode. On game init it hooks the first respin reel
 * engine, so fireworks landing on each reel are shown as that reel stops. Callers prepare firework
 * controls, can show all fireworks at once, and explode them one at a time. Each explosion blanks
 * the firework's cell in the force-stopped reels and, for levels above zero, multiplies the nearby
 * sticky chip values in both the control and the caller's dictionary. View reels are re-extracted
 * from the current response on every read, and Dispose unhooks both handlers.
 */
using System;
using TelmeRia.Core.ReelNetAPI;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared;
using TelmeRia.Slot.Slot.Slot253.Respin;
using TelmeRia.Slot.Slot.Slot269.Sticky;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot4;
using TelmeRia.Slot.Slot.Slot280.Config.Regular;
using TelmeRia.Slot.Slot.Slot280.ReSpins;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Slot.Slot280.Slots.VegasFireworks.StickyIcons;
using ReelsEngine.Components;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot280.Slots.VegasFireworks.StickyIcons
{
    internal class Slot280VFFireworksController : IDisposable
    {
        private readonly ISlot280VFStickyControl _stickyControl;
        private readonly IFireworkPositionsCalculator _calculator;
        private readonly Slot280SlotConfigurator _slotConfigurator;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot280ViewReelsExtractor _viewReelsExtractor;
        private readonly ISlot280Slot4IconsConfig _iconsConfig;
        private readonly Slot280VFChipsInfoProvider _chipsInfoProvider;

        private readonly IGameStateMachine<SpinResponse> _stm;

        /// <summary>
        /// This is recomputed on every read, so each method copies it to a local once and works on
        /// one snapshot.
        /// </summary>
        private List<List<int>> ViewReels => _viewReelsExtractor.ExtractViewReels(_responseProvider.Current);


        /// <summary>
        /// Stays null until OnGameInit runs, and SetEmptyIcon indexes it, so explosions need the
        /// init state to have been entered first.
        /// </summary>
        private IList<ReelEngine> _respinReelEngines;
        private ReelEngine _respinReelEngine;

        public Slot280VFFireworksController(ISlot280VFStickyControl stickyControl, IFireworkPositionsCalculator calculator,
            Slot280SlotConfigurator slotConfigurator, IResponseProvider<SpinResponse> responseProvider,
            Slot280ViewReelsExtractor viewReelsExtractor, ISlot280Slot4IconsConfig iconsConfig,
            Slot280VFChipsInfoProvider chipsInfoProvider, IGameStateMachine<SpinResponse> stm)
        {
            _stickyControl = stickyControl;
            _calculator = calculator;
            _slotConfigurator = slotConfigurator;
            _responseProvider = responseProvider;
            _viewReelsExtractor = viewReelsExtractor;
            _iconsConfig = iconsConfig;
            _chipsInfoProvider = chipsInfoProvider;

            _stm = stm;
            // The engine lookup waits until the init game state is entered, and Dispose removes
            // this subscription.
            _stm.GetInitGame().Entered += OnGameInit;
        }

        private void OnGameInit()
        {
            _respinReelEngines = _slotConfigurator.GetEnginesByMode(Slot280GameMode.ReSpinsMode4);
            // Only the first engine's reel-stop event is observed.
            _respinReelEngine = _respinReelEngines.First();
            _respinReelEngine.ReelStoped += OnRespinReelStopped;
        }

        /// <summary>
        /// Shows only the fireworks on the reel that just stopped, so each firework appears as its
        /// own reel lands. The level is the icon's index in the firework id list, so the order of
        /// that list sets the level.
        /// </summary>
        private void OnRespinReelStopped(int reel)
        {
            var viewReels = ViewReels;
            foreach (var icon in viewReels.Find(_iconsConfig.FireworksIconsIds).Where(x => x.Reel == reel).ToList())
            {
                var level = _iconsConfig.FireworksIconsIds.IndexOf(icon.DrawableIndex);
                var position = _calculator.GetPosition(icon.Reel, icon.Line);
                _stickyControl.ShowFirework(position, level);
            }
        }

        /// <summary>
        /// The shown control displays a firework only at a position where one was prepared, so this
        /// must run before ShowFireworks or the reel-stop handler can show anything.
        /// </summary>
        public Task PrepareFireworksAsync(CancellationToken token)
        {
            var fwPositions = _chipsInfoProvider.GetFireworksPositions(ViewReels);

            return _stickyControl.PrepareFireworksAsync(fwPositions, token);
        }

        public void ShowFireworks()
        {
            var viewReels = ViewReels;
            var fireworks = viewReels.Find(_iconsConfig.FireworksIconsIds);

            foreach (var icon in fireworks.ToList())
            {
                var level = _iconsConfig.FireworksIconsIds.IndexOf(icon.DrawableIndex);
                var position = _calculator.GetPosition(icon.Reel, icon.Line);
                _stickyControl.ShowFirework(position, level);
            }
        }

        /// <summary>
        /// Explosions run one after another, each awaited before the next starts. A level 0
        /// firework still explodes and blanks its cell but changes no chip values.
        /// </summary>
        public async Task ShowExplosionsAsync(IDictionary<int, double> stickedIcons, CancellationToken token)
        {
            var viewReels = ViewReels;
            var fwIndexes = viewReels.Find(_iconsConfig.FireworksIconsIds);

            foreach (var icon in fwIndexes)
            {
                var level = _iconsConfig.FireworksIconsIds.IndexOf(icon.DrawableIndex);
                var position = _calculator.GetPosition(icon.Reel, icon.Line);

                // The cell is blanked before the explosion animation, so the firework icon is
                // already gone from the reels when the blast plays.
                SetEmptyIcon(icon);

                await _stickyControl.ExplodeAsync(position, level, token);
                if (level > 0)
                {
                    UpdateChipValues(stickedIcons, viewReels, position, level);
                }
            }
        }

        /// <summary>
        /// The multiplier is the firework level, and values grow by a factor of level + 1. Example:
        /// level 2 turns a chip of 5 into 15. Chips sitting on jackpot icons are skipped. The
        /// update sound plays whenever the affected area is non-empty, even if no chip in it
        /// changed.
        /// </summary>
        private void UpdateChipValues(IDictionary<int, double> stickedIcons, List<List<int>> viewReels, int center, int multiplier)
        {
            var affectedIcons = _calculator.GetAffectedPositions(center);

            var jackpotIndexes = _iconsConfig.JackpotIconsIds;
            // Collects the positions of jackpot icons visible on the view reels, so those chips
            // keep their value.
            var jackpots = viewReels.Find(jackpotIndexes).Select(x => _calculator.GetPosition(x.Reel, x.Line)).ToList();

            foreach (var position in affectedIcons)
            {
                if (stickedIcons.ContainsKey(position) && !jackpots.Contains(position))
                {
                    var value = stickedIcons[position] * (multiplier + 1);

                    _stickyControl.UpdateStickyIcon(position, value);
                    // The new value is written back so that later explosions in the same pass
                    // compound on it. Example: two level 1 blasts covering a chip of 5 give 10 and
                    // then 20.
                    stickedIcons[position] = value;
                }
            }

            if (!affectedIcons.IsNullOrEmpty())
            {
                _stickyControl.PlayUpdateSound();
            }
        }

        /// <summary>
        /// The engine is chosen by the icon's line, and the entity is taken at the icon's reel in
        /// row 0. When no force-stopped entity exists, nothing is set.
        /// </summary>
        private void SetEmptyIcon(IconIndex icon)
        {
            var engine = _respinReelEngines[icon.Line];
            var iconIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            var entity = engine.GetForceStopedEntity(icon.Reel, 0);
            entity?.Set(iconIndex, _iconsConfig.EmptyIconId);
        }

        /// <summary>
        /// The reel-stop handler is removed only if init ran and found an engine.
        /// </summary>
        public void Dispose()
        {
            _stm.GetInitGame().Entered -= OnGameInit;
            if (_respinReelEngine != null)
            {
                _respinReelEngine.ReelStoped -= OnRespinReelStopped;
            }
        }
    }
}
