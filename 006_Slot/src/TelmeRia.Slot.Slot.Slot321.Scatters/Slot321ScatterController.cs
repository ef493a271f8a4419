/*
 * Plays the scatter win presentation for the current spin response, except on the last free spin.
 * Icon indexes come from the scatter win lines. An overlay control is created at each index, and
 * the reel icons under them are hidden while the overlays run their state animation. Outside free
 * spins, the win sound plays at the same time. The overlays live in a shared list and are always
 * removed and disposed at the end, including on cancellation or failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot321.Config;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils.Machines;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot321.Scatters
{
    public class Slot321ScatterController
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IRhombusReelEngine _reelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot321MainConfig _mainConfig;
        private readonly IFramePulse _framePulse;
        /// <summary>
        /// Both nodes are looked up lazily on first use, so the scenes only need to be loaded by
        /// the time an animation plays, not at construction.
        /// </summary>
        private readonly Lazy<ContainerNode> _container;
        private readonly Lazy<SoundPlayerNode> _freeSpinsWonSound;
        private readonly ICondition _inFreeSpins;
        private readonly ICondition _inLastFreeSpins;

        /// <summary>
        /// Filled by CreateScatters and emptied by DisposeScatters; between those calls it holds
        /// the overlays of the one animation in progress.
        /// </summary>
        private readonly List<Slot321ScatterIcon> _scatterIcons = new List<Slot321ScatterIcon>();

        public Slot321ScatterController(
            ISlotUiControlFactory controlFactory,
            IRhombusReelEngine reelEngine,
            ISlotSceneProvider sceneProvider,
            IConditionProvider conditionProvider,
            IResponseProvider<SpinResponse> responseProvider,
            Slot321MainConfig mainConfig,
            IFramePulse framePulse)
        {
            _controlFactory = controlFactory;
            _reelEngine = reelEngine;
            _responseProvider = responseProvider;
            _mainConfig = mainConfig;
            _framePulse = framePulse;
            _container = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>(_mainConfig.StickyConfig.Holder));
            _freeSpinsWonSound = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<AbstractNode>(_mainConfig.SlotConfig.FreeSpinsWonSound).GetSound());
            _inFreeSpins = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
            _inLastFreeSpins = conditionProvider.GetCondition<ICondition>("IsLastFreeSpins");
        }

        public async Task PlayScatterAnimation(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            // On the last free spin no overlay, sound or reel change happens at all.
            if (_inLastFreeSpins.IsSatisfied())
            {
                return;
            }

            // Each reel position listed by a scatter win line is mapped to a reel and line index
            // in the current view reels. Positions that several scatter lines share produce
            // repeated entries.
            var iconIndexes = GetScatterPositions()
                .Select(iconPosition => _responseProvider.Current.ViewReels.GetIndex(iconPosition))
                .ToList();

            // The finally also covers a failure or cancellation partway through CreateScatters,
            // disposing only the overlays created so far.
            try
            {
                await CreateScatters(iconIndexes, token);

                // Sound and overlay animation run at the same time, and the method waits for both
                // to finish.
                var tasks = new List<Task>
                {
                    PlayScatterWonSound(token),
                    ShowScatterAnimation(iconIndexes, token)
                };

                await Task.WhenAll(tasks);
            }
            finally
            {
                DisposeScatters();
            }
        }

        private async Task ShowScatterAnimation(List<IconIndex> iconIndexes, CancellationToken token)
        {
            // The hide happens before awaiting and the restore sits in finally, so the reel icons
            // come back even when the animation is cancelled.
            ToggleIconsVisibility(iconIndexes, false);

            // Free spins use the "win" state and base spins use "anim"; the same choice also
            // decides whether the sound plays.
            var state = _inFreeSpins.IsSatisfied() ? "win" : "anim";

            try
            {
                await Task.WhenAll(_scatterIcons.Select(scatter => scatter.ToStateAsync(state, token)));
            }
            finally
            {
                ToggleIconsVisibility(iconIndexes, true);
            }
        }

        private void ToggleIconsVisibility(List<IconIndex> iconIndexes, bool isVisible)
        {
            iconIndexes.ForEach(iconIndex =>
            {
                // Hiding writes id 0 into the cell; showing writes back the index's DrawableIndex.
                var scatterId = isVisible ? iconIndex.DrawableIndex : 0;
                _reelEngine.SetIconId(iconIndex.Reel, iconIndex.Line, scatterId);
            });
        }

        private async Task CreateScatters(IEnumerable<IconIndex> iconIndexes, CancellationToken token)
        {
            foreach (var iconIndex in iconIndexes)
            {
                // Overlays are created one after another, and each is awaited before the next one
                // starts.
                var scatter = await _controlFactory.CreateAndInitializeAsync<Slot321ScatterIcon>(token);

                scatter.TransformModel.Position = _reelEngine.GetIconPositionOnReels(iconIndex);
                // A high draw order keeps the overlay in front of the reel icons in the holder
                // container.
                scatter.DrawOrder = 999;

                _scatterIcons.Add(scatter);

                _container.Value.AddChild(scatter);
            }
        }

        private void DisposeScatters()
        {
            _scatterIcons.ForEach(scatter =>
            {
                _container.Value.RemoveChild(scatter, ComponentRemoveMode.Dispose);
            });

            _scatterIcons.Clear();
        }

        private Task PlayScatterWonSound(CancellationToken token)
        {
            if (_inFreeSpins.IsSatisfied())
            {
                return Task.CompletedTask;
            }

            // The won sound is wrapped as an action and run on the frame pulse, so its task
            // follows that action and the token.
            return _framePulse.StartActionAsync(TelmeRia.Shared.Utils.GetPlaySoundAnimation(_freeSpinsWonSound.Value), token);
        }

        /// <summary>
        /// Only win lines flagged as scatter contribute positions, and their icon position lists
        /// are concatenated in order.
        /// </summary>
        private IEnumerable<int> GetScatterPositions() =>
            _responseProvider.Current.WinLines.Where(i => i.IsScatter).SelectMany(i => i.IconsIndexes);
    }
}
