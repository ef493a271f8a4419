/*
 * Keeps sticky icon overlays on the reels during free spins, keyed by reel position index.
 * Overlays are loaded through the sticky icon loader for positions of sequentially animated
 * dynamic icons (StickIconsAsync), for the response's sticky indexes (RestoreStickyIconsAsync) or
 * for given positions (ManualStickIconsAsync). As reels stop during free spins, overlays under the
 * response's temporary icons are hidden reel by reel and shown again by ShowHiddenStickyIcons,
 * which StickIconsAsync calls after loading. Reel stop handling is attached only when the init
 * state is entered, and Dispose detaches both handlers and disposes the loaded nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot270.Configs;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot292.StickyIcons
{
    public class Slot292StickyIconsController : IDisposable
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlot292StickyIconsLoader _stickyIconLoader;
        private readonly ISlotIconPositionIndexProvider _positionIndexProvider;
        private readonly IWatermarkIconsConfig _watermarkIconsConfig;
        private readonly Slot292TemporaryStickyIconsConfig _temporaryStickyIconsConfig;
        /// <summary>
        /// Reel count of the first reel engine, read on first use and passed to the position index
        /// provider.
        /// </summary>
        private readonly Lazy<int> _reelsCount;
        private readonly Lazy<SoundPlayerNode> _transitionSound;
        private readonly ICondition _freeSpinsCondition;

        private void PlayTransitionSound()
        {
            _transitionSound.Value.Play();
        }
        /// <summary>
        /// One overlay per position index; Dictionary.Add throws on a duplicate key, so
        /// StickIconsAsync and RestoreStickyIconsAsync pass only positions not already present.
        /// </summary>
        private readonly Dictionary<int, Slot292StickyIconUiControl> _stickyIconsByPosition = new Dictionary<int, Slot292StickyIconUiControl>();
        /// <summary>
        /// Positions whose overlay is currently hidden; ShowHiddenStickyIcons restores exactly
        /// these.
        /// </summary>
        private readonly List<int> _hidedStickyIconPositions = new List<int>();
        /// <summary>
        /// Temporary icons found in the current response, rebuilt when reel 0 stops and reused for
        /// the later reels of the same spin.
        /// </summary>
        private readonly List<IconIndex> _wildIcons = new List<IconIndex>();

        public Slot292StickyIconsController(IGameStateMachine<SpinResponse> stateMachine, IResponseProvider<SpinResponse> responseProvider,
            IMultiReelEngine multiReelEngine, ISlot292StickyIconsLoader stickyIconLoader,
            IConditionProvider conditionProvider, ISlotIconPositionIndexProvider positionIndexProvider,
            IWatermarkIconsConfig watermarkIconsConfig, Slot292TemporaryStickyIconsConfig temporaryStickyIconsConfig,
            ISlotSceneProvider slotSceneProvider)
        {
            _stateMachine = stateMachine;
            _responseProvider = responseProvider;
            _multiReelEngine = multiReelEngine;
            _stickyIconLoader = stickyIconLoader;
            _positionIndexProvider = positionIndexProvider;
            _watermarkIconsConfig = watermarkIconsConfig;
            _temporaryStickyIconsConfig = temporaryStickyIconsConfig;
            _reelsCount = new Lazy<int>(() => _multiReelEngine.ReelEngines.First().ReelConfig.ReelCount);
            _transitionSound = new Lazy<SoundPlayerNode>(() => slotSceneProvider.SoundScene.FindById<AbstractNode>("icon_transition_sound").GetSound());
            _freeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
            // The reel stop handler is not attached here but on entering the init state, in
            // OnGameInitEntered.
            _stateMachine.GetInitGame().Entered += OnGameInitEntered;
        }

        private void OnGameInitEntered()
        {
            _multiReelEngine.ReelEngines.First().ReelStoped += OnReelStopped;
        }

        private void OnReelStopped(int reelIndex)
        {
            // Outside free spins, stops are ignored and the temporary icon list is not refreshed.
            if (!_freeSpinsCondition.IsSatisfied()) return;
            // Reel 0 stopping is taken as the start of a spin's stops, so the list is rebuilt from
            // the current response once per spin.
            if (reelIndex == 0)
            {
                _wildIcons.Clear();
                _wildIcons.AddRange(_responseProvider.Current.FindIcons(_temporaryStickyIconsConfig.TemporaryIconIds));
            }
            if (_wildIcons.Count > 0)
            {
                // Nothing to hide when no overlays exist; the temporary icon list is still kept
                // for later reels.
                if (_stickyIconsByPosition.Count == 0) return;
                // Only icons on the reel that just stopped are hidden, e.g. reel 2 stopping hides
                // overlays under temporary icons on reel 2.
                var reelWilds = _wildIcons.Where(i => i.Reel == reelIndex).ToList();
                HideStickyIcons(reelWilds);
            }
        }

        public async Task StickIconsAsync(CancellationToken token, string state = "transition")
        {
            // Candidates are the positions of dynamic icons whose ids are in the sequential
            // animated list.
            var dynamicIconsToStick = GetDynamicIconsToStick();
            if (dynamicIconsToStick.IsNullOrEmpty()) return;
            // Positions already holding an overlay are dropped, so only new ones are loaded.
            var iconIndexes = GetNewPositionIndexes(dynamicIconsToStick);
            await LoadAndSaveStickyObjectsAsync(iconIndexes, token).WithCancellation(token);
            // Hidden overlays become visible again, then overlays at this spin's sequential icon
            // positions, old or new, get the state and the transition sound plays.
            ShowHiddenStickyIcons();
            RunTransitionAnimation(state);
            PlayTransitionSound();
        }

        private void RunTransitionAnimation(string state)
        {
            var dynamicIcons = _responseProvider.Current.GetDynamicIcons();
            var dynamicScatterIconPositions = dynamicIcons
                .Where(i => _watermarkIconsConfig.SequentalAnimatedIcons.Contains(i.id))
                .Select(i => i.position).ToList();
            // The state goes to existing and newly loaded overlays alike, as long as their
            // position matches one of this spin's sequential icons.
            _stickyIconsByPosition
                .Where(i => dynamicScatterIconPositions.Contains(i.Key))
                .Select(i => i.Value)
                .ForEach(i => i.SetState(state));
        }

        private IList<int> GetDynamicIconsToStick()
        {
            var dynamicIcons = _responseProvider.Current.GetDynamicIcons();
            var dynamicScatters = dynamicIcons.Where(i => _watermarkIconsConfig.SequentalAnimatedIcons.Contains(i.id)).ToList();
            var iconsPositions = dynamicScatters.Select(i => i.position).ToList();
            return iconsPositions;
        }

        public async Task RestoreStickyIconsAsync(CancellationToken token, string state = "transition")
        {
            // Uses the response's sticky indexes, skipping positions already present; unlike
            // StickIconsAsync it then sets the state on every overlay.
            var indexesToStick = GetIndexesToStick();
            if (indexesToStick.IsNullOrEmpty()) return;
            await LoadAndSaveStickyObjectsAsync(indexesToStick, token).WithCancellation(token);
            SetAllStickyObjectsState(state);
        }

        private IList<int> GetNewPositionIndexes(IList<int> stickyIconIndexes)
        {
            var existingPositions = _stickyIconsByPosition.Select(i => i.Key).ToList();
            // Example: existing keys 3 and 7 with candidates 3, 5 and 7 give 5.
            var stickyIconNewIndexes = stickyIconIndexes.Where(i => !existingPositions.Contains(i)).ToList();
            return stickyIconNewIndexes;
        }

        private List<int> GetAllStickyPositionIndexes()
        {
            // Each reel and line, with the reel count, is turned into one position index by the
            // position index provider.
            var stickyIconIndexes = _responseProvider.Current.FromStickyIndexes()
                .Select(i => _positionIndexProvider.GetIconPositionIndex(i.Reel, i.Line, _reelsCount.Value)).ToList();
            return stickyIconIndexes;
        }

        private IList<int> GetIndexesToStick()
        {
            var stickyIconIndexes = GetAllStickyPositionIndexes();
            var indexesToStick = new List<int>();
            foreach (var iconIndex in stickyIconIndexes)
            {
                if (!_stickyIconsByPosition.ContainsKey(iconIndex))
                {
                    indexesToStick.Add(iconIndex);
                }
            }
            return indexesToStick;
        }

        private async Task LoadAndSaveStickyObjectsAsync(IList<int> iconIndexes, CancellationToken token)
        {
            var nodesList = await _stickyIconLoader.LoadStickyIconsAsync<Slot292StickyIconUiControl>(iconIndexes, token).WithCancellation(token);
            // Positions and loaded nodes are paired by list index, so the loader's result must
            // follow the order of iconIndexes.
            SaveStickyIcons(iconIndexes, nodesList);
        }

        public void SetAllStickyObjectsState(string state)
        {
            _stickyIconsByPosition.Values.ForEach(i => i.SetState(state));
        }

        private void SaveStickyIcons(IList<int> positionIndexList, List<Slot292StickyIconUiControl> stickyIconObjects)
        {
            // Loops over the loaded nodes, so a shorter node list leaves the trailing positions
            // unsaved.
            for (var i = 0; i < stickyIconObjects.Count; i++)
            {
                _stickyIconsByPosition.Add(positionIndexList[i], stickyIconObjects[i]);
            }
        }

        private void HideStickyIcons(List<IconIndex> iconsToHide)
        {
            foreach (var info in iconsToHide)
            {
                var iconPosition = _positionIndexProvider.GetIconPositionIndex(info.Reel, info.Line, _reelsCount.Value);
                // Already hidden positions and positions without an overlay are skipped, so each
                // hidden position is recorded once.
                if (_hidedStickyIconPositions.Contains(iconPosition)) continue;
                // A missing key yields a default pair whose Value is null, which the next check
                // skips.
                var stickyIcon = _stickyIconsByPosition.FirstOrDefault(i => i.Key == iconPosition).Value;
                if (stickyIcon == null) continue;
                stickyIcon.Hidden = true;
                _hidedStickyIconPositions.Add(iconPosition);
            }
        }

        public void HideAllStickyIcons()
        {
            // Positions already in the hidden list are added again; ShowHiddenStickyIcons just
            // unhides the same overlay twice.
            _stickyIconsByPosition.ForEach(i => i.Value.Hidden = true);
            _hidedStickyIconPositions.AddRange(_stickyIconsByPosition.Select(i => i.Key));
        }

        public void ShowHiddenStickyIcons()
        {
            if (_hidedStickyIconPositions.Count == 0) return;
            foreach (var iconPosition in _hidedStickyIconPositions)
            {
                // Positions cleared by DisposeStickyObjects may still be listed, so they are
                // skipped.
                if (!_stickyIconsByPosition.ContainsKey(iconPosition))
                    continue;
                _stickyIconsByPosition.First(i => i.Key == iconPosition).Value.Hidden = false;
            }
            // Clearing after the loop keeps the list from being modified while it is enumerated.
            _hidedStickyIconPositions.Clear();
        }

        public void Dispose()
        {
            DisposeStickyObjects();
            // Detaches from the same first reel engine the handler was attached to.
            if (_multiReelEngine != null && !_multiReelEngine.ReelEngines.IsNullOrEmpty())
            {
                _multiReelEngine.ReelEngines.First().ReelStoped -= OnReelStopped;
            }
            if (_stateMachine != null)
            {
                _stateMachine.GetInitGame().Entered -= OnGameInitEntered;
            }
        }

        public void DisposeStickyObjects()
        {
            if (_stickyIconsByPosition.IsNullOrEmpty()) return;
            (((AbstractNode)_stickyIconsByPosition.First().Value).Parent as ContainerNode).RemoveAllChildren(ComponentRemoveMode.Dispose);
            _stickyIconsByPosition.Clear();
        }

        public async Task ManualStickIconsAsync(List<int> iconPositionIndexes, CancellationToken token, string state)
        {
            // Positions are loaded as given, without the already-present filter of the other stick
            // methods, and the state is then set on all overlays.
            if (iconPositionIndexes.IsNullOrEmpty()) return;
            await LoadAndSaveStickyObjectsAsync(iconPositionIndexes, token).WithCancellation(token);
            SetAllStickyObjectsState(state);
        }
    }
}
