/*
 * Keeps, for one reel engine, a set of sticky icon controls laid over the reels. The constructor
 * hooks the engine's reel-stop event. While IsActive is true, each stopped reel's symbols from the
 * response holder are checked against the sticky icon ids. Each new match gets a control that is
 * created, positioned and valued at the paytable prize times the feature value, then played in
 * with a landing sound. Later calls rescale values by a multiplier with staggered delays, play win
 * animations, or clear all icons through UnStickIcons, and Dispose drops the event hook.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons.Ui;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.StagesBase;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons
{
    internal class Slot317StickyIconRenderer : ISlot317StickyIconRenderer, IDisposable
    {
        /// <summary>
        /// Controls stuck on the reels, in the order they were added, at most one per reel and line
        /// cell as enforced by StickIconAsync.
        /// </summary>
        private readonly List<ISlot317StickyIconControl> _stickedIcons = new List<ISlot317StickyIconControl>();

        private readonly IStageHolder _stageHolder;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly ISlot317StickyIconFactory _stickyIconFactory;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly GameFeatureManager _betManager;
        private readonly Slot317StickyIconRendererDto _stickyDto;
        private readonly IReelEngine _reelEngine;
        private readonly SoundPlayerNode _landingSound;
        private readonly SoundPlayerNode _winSound;
        /// <summary>
        /// Created in the constructor as a child of the engine's icons holder; every sticky control
        /// is parented here so UnStickIcons can remove them all in one call.
        /// </summary>
        private readonly ContainerNode _stickyIconHolder;

        public bool IsActive { get; set; }
        public int EngineIndex { get; }
        /// <summary>
        /// Built anew on each read, so callers get a snapshot list rather than a live view.
        /// </summary>
        public IList<IconIndex> ExistingPositions => _stickedIcons.Select(i => i.IconIndex).ToList();

        public Slot317StickyIconRenderer(IStageHolder stageHolder
            , IMultiReelEngine multiReelEngine
            , ISlotSceneProvider sceneProvider
            , IMultiEngineSlotParams slotParams
            , IMultiEngineResponseHolder responseHolder
            , ISlot317StickyIconFactory stickyIconFactory
            , IStartGameResponseProvider startGameResponseProvider
            , GameFeatureManager betManager
            , Slot317StickyIconRendererDto stickyDto)
        {
            _stageHolder = stageHolder;
            _responseHolder = responseHolder;
            _stickyIconFactory = stickyIconFactory;
            _startGameResponseProvider = startGameResponseProvider;
            _betManager = betManager;
            _stickyDto = stickyDto;
            EngineIndex = stickyDto.EngineIndex;

            // The DTO's engine index picks the reel engine, the resource convention and the
            // sub-view reels from the response, so all three must refer to the same engine.
            _reelEngine = multiReelEngine.ReelEngines[_stickyDto.EngineIndex];
            _landingSound = sceneProvider.SoundScene.FindById<AbstractNode>(_stickyDto.LandingSoundName).GetSound();
            _winSound = sceneProvider.SoundScene.FindById<AbstractNode>(_stickyDto.WinSoundName).GetSound();

            var convention = slotParams.Params[_stickyDto.EngineIndex].ResourceConvention;
            // IconsHolderName is used as a format string with the engine index as its argument.
            var iconsHolder = sceneProvider.SlotScene.FindById<ContainerNode>(string.Format(convention.IconsHolderName, _stickyDto.EngineIndex));
            var stickyIconHolder = new ContainerNode(sceneProvider.SlotScene.Game);
            stickyIconHolder.Initialize();
            iconsHolder.AddChild(stickyIconHolder);

            _stickyIconHolder = stickyIconHolder;

            // The handler keeps running until Dispose removes it.
            _reelEngine.ReelStoped += OnReelStopped;
        }

        public Task PreStickIconsAsync(List<List<int>> viewReels, CancellationToken token)
        {
            // Flattens the view reels with the Process helper and tries to stick every icon at
            // once; unlike a reel stop, no landing sound or animation is played here.
            return Task.WhenAll(viewReels.Process(x => x).Select(x => StickIconAsync(x, token)));
        }

        /// <summary>
        /// As an async void event handler it swallows cancellation of the current stage, so an
        /// interrupted stage ends without an error.
        /// </summary>
        private async void OnReelStopped(int reelIndex)
        {
            if (!IsActive)
            {
                return;
            }

            try
            {
                // The token is read when the reel stops, which ties the work to the stage running
                // at that moment.
                var token = _stageHolder.CurrentStage.StageCancellationToken;

                await ProcessReelAsync(reelIndex, token);
            }
            catch (OperationCanceledException)
            {
            }
        }

        private async Task ProcessReelAsync(int reelIndex, CancellationToken token)
        {
            // The snapshot taken before sticking lets the icons added for this reel be found by
            // difference afterwards.
            var oldIcons = _stickedIcons.ToList();

            // Each symbol's position in the reel column becomes its line; for example, a column
            // [5, 9, 5] on reel 2 yields cells (2,0), (2,1) and (2,2).
            await Task.WhenAll(
                _responseHolder.SubViewReels[_stickyDto.EngineIndex][reelIndex]
                    .Select((iconId, lineIndex) => new IconIndex(reelIndex, lineIndex, iconId, true))
                    .Select(x => StickIconAsync(x, token)));

            // The reel filter leaves out icons that other reel stops added while this one was
            // awaiting.
            var newIcons = _stickedIcons
                .Except(oldIcons)
                .Where(x => x.IconIndex.Reel == reelIndex)
                .ToList();

            // The sound plays once per reel, however many icons landed on it.
            if (newIcons.Count > 0)
            {
                _landingSound.PlaySound();

                newIcons.ForEach(x => x.ShowLandingAnimation());
            }
        }

        private async Task StickIconAsync(IconIndex icon, CancellationToken token)
        {
            if (!_stickyDto.StickyIconsIds.Contains(icon.DrawableIndex))
            {
                return;
            }

            // Only reel and line are compared, so an occupied cell keeps its first icon whatever
            // id lands there later.
            var alreadySticked = _stickedIcons.Any(x => x.IconIndex.Reel == icon.Reel && x.IconIndex.Line == icon.Line);
            if (alreadySticked)
            {
                return;
            }

            if (!_stickyIconFactory.CanCreateIcon(icon))
            {
                return;
            }

            var control = await _stickyIconFactory.CreateStickyIconAsync(icon, _stickyIconHolder, token);
            var position = _reelEngine.GetIconPositionOnReels(icon);
            control.SetPosition(position);
            // For example, a first prize of 2 and a feature value of 0.5 give a shown value of 1.
            control.SetValue(GetIconPrice(icon.DrawableIndex) * _betManager.FeatureValue);

            _stickedIcons.Add(control);
        }

        /// <summary>
        /// Returns 0 when the id has no paytable entry; FirstOrDefault also yields 0 when the prize
        /// list is empty.
        /// </summary>
        private double GetIconPrice(int iconId)
        {
            if (!_startGameResponseProvider.Response.Paytable.TryGetValue(iconId, out var item))
            {
                return 0;
            }

            return item.Prizes.FirstOrDefault();
        }

        public async Task ApplyMultiplierAsync(int multiplier, CancellationToken token)
        {
            var reelCount = _reelEngine.ReelConfig.ReelCount;
            // The opening wait is LineIndex × reel count × Delay; with LineIndex 2, 5 reels and
            // Delay 100 that is 1000, before each icon adds its own per-reel wait.
            await GameTimer.Wait(_stickyDto.LineIndex * reelCount * _stickyDto.Delay, token: token).WithCancellation(token);

            await Task.WhenAll(_stickedIcons.Select(x => ApplyMultiplierWithDelayAsync(x, multiplier, token)));
        }

        private async Task ApplyMultiplierWithDelayAsync(ISlot317StickyIconControl icon, int multiplier, CancellationToken token)
        {
            // Icons on later reels update later, for example reel 3 waits 3 × Delay. The value is
            // recomputed from the base price, so repeated calls replace the multiplier rather than
            // compound it.
            await GameTimer.Wait(icon.IconIndex.Reel * _stickyDto.Delay, token: token).WithCancellation(token);
            var price = GetIconPrice(icon.IconIndex.DrawableIndex) * _betManager.FeatureValue;
            icon.SetValue(price * multiplier);
        }

        public Task PlayWinAnimationAsync(CancellationToken token)
        {
            // Returning early keeps the win sound silent when there is nothing to animate.
            if (_stickedIcons.Count == 0)
            {
                return Task.CompletedTask;
            }

            _winSound.PlaySound();
            return Task.WhenAll(_stickedIcons.Select(x => x.ShowWinAnimationAsync(token)));
        }

        public Task SetMultiplierAsync(string stateName, IList<IconIndex> icons, CancellationToken token)
        {
            if (_stickedIcons.Count == 0)
            {
                return Task.CompletedTask;
            }

            return Task.WhenAll(_stickedIcons.Where(i => icons.Contains(i.IconIndex)).Select(x => x.MultiplierAsync(stateName, token)));
        }

        public Task ApplyMultiplierAsync(int multiplier, IList<IconIndex> icons, CancellationToken token)
        {
            // Unlike the other overload, this skips the line-based opening wait and applies only
            // the per-reel stagger to the listed icons.
            return Task.WhenAll(_stickedIcons.Where(i => icons.Contains(i.IconIndex)).Select(x => ApplyMultiplierWithDelayAsync(x, multiplier, token)));
        }

        public void UnStickIcons()
        {
            // Clearing the scene children and the list together keeps the two in step for the next
            // round.
            _stickyIconHolder.RemoveAllChildren();
            _stickedIcons.Clear();
        }

        public void Dispose()
        {
            // Only the event hook is removed; the holder node stays in the scene.
            _reelEngine.ReelStoped -= OnReelStopped;
        }
    }
}
