/*
 * Tracks hold scatters, which are sticky or sticky-jackpot icons in the top two rows, read from a
 * spin response's sticky indexes. Each ProcessResponse copies the current set into the previous
 * set and then rebuilds the current set, so the previous set describes the spin before.
 * StartNudging processes the latest response, hands the previous set to the icon operation
 * controller, and plays the nudging sound only when something was held. When the regular engine
 * reports a reel accelerating, a reel that held scatters in the previous set is passed to the same
 * controller. The event subscription made in the constructor is removed in Dispose.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Monosyne.Scene.V3;
using Slots.Common.Utils.Machines;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Scene;
using TelmeRia.Shared;

namespace TelmeRia.Slot.Slot.Slot317.HoldScat {
    
    internal class Slot317HoldScatFeatureController : IDisposable {
        
        /// <summary>
        /// Only rows 0 and 1 (Line &lt; 2) can hold scatters. A sticky icon on row 2 or lower is
        /// ignored.
        /// </summary>
        private const int FeatureRowsCount = 2;
        
        private readonly List<IconIndex> _curHoldScats = new List<IconIndex>();

        private readonly List<IconIndex> _prevHoldScats = new List<IconIndex>();
        
        private readonly IList<int> _regularIconsIds;
        
        private readonly IList<int> _stickyIconsIds;
        
        private readonly IList<int> _stickyJackpotIconsIds;
        
        private readonly Slot317HoldScatRegularEngineProvider _regularEngineProvider;
        
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        
        private readonly Slot317HoldScatIconOperationController _iconOperationController;
        
        /// <summary>
        /// The sound node is looked up by id on first access, not at construction.
        /// </summary>
        private readonly Lazy<SoundPlayerNode> _nudgingSound;
        
        /// <summary>
        /// True while at least one hold scatter is tracked. The feature component uses this to
        /// decide whether a bet change needs the popup.
        /// </summary>
        public bool HasProgress {
            get {
                return _curHoldScats.Count > 0;
            }
        }
        
        public Slot317HoldScatFeatureController(IList<int> regularIconsIds, IList<int> stickyIconsIds, IList<int> stickyJackpotIconsIds, Slot317HoldScatRegularEngineProvider regularEngineProvider,IResponseProvider<SpinResponse> responseProvider, Slot317HoldScatIconOperationController iconOperationController, ISlotSceneProvider sceneProvider) {
            this._regularIconsIds = regularIconsIds;
            this._stickyIconsIds = stickyIconsIds;
            this._stickyJackpotIconsIds = stickyJackpotIconsIds;
            this._regularEngineProvider = regularEngineProvider;
            this._regularEngineProvider.ReelAccelerated += OnReelAccelerated;
            this._responseProvider = responseProvider;
            this._iconOperationController = iconOperationController;
            this._nudgingSound = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<AbstractNode>("nudging").GetSound());
        }
        
        public bool IsActiveForReel(int reelIndex) {
            return _curHoldScats.Any(x => x.Reel == reelIndex);
        }
        
        public bool WasActiveForReel(int reelIndex) {
            return _prevHoldScats.Any(x => x.Reel == reelIndex);
        }
        
        public void StartNudging() {
            ProcessResponse(_responseProvider.Current);
            // This runs after ProcessResponse, so _prevHoldScats holds the set from before the
            // current response.
            _iconOperationController.StartNudging(_responseProvider.Current, _prevHoldScats);
            if (_prevHoldScats.Count > 0) {
                TelmeRia.Shared.Utils.PlaySound(this._nudgingSound.Value);
            }
        }
        
        public void ProcessResponse(SpinResponse response) {
            _prevHoldScats.Clear();
            _prevHoldScats.AddRange(_curHoldScats);
            _curHoldScats.Clear();
            List<List<int>> viewReels = _iconOperationController.ExtractViewReels(response);
            var holdScats = response.FromStickyIndexes(viewReels.Count).Where(x => x.Line < FeatureRowsCount).Where(x => IsHoldScatIcon(x.DrawableIndex)).ToList();
            _curHoldScats.AddRange(holdScats);
        }
        
        /// <summary>
        /// Clears both sets, so WasActiveForReel also becomes false and accelerating reels are no
        /// longer processed.
        /// </summary>
        public void ResetProgress() {
            _prevHoldScats.Clear();
            _curHoldScats.Clear();
        }
        
        public void ReplaceToRandomIcons() {
            // Works from the current set, so it must run before ResetProgress.
            _iconOperationController.ReplaceToRandomIcons(_curHoldScats, _regularIconsIds);
        }
        
        private bool IsHoldScatIcon(int iconid) {
            return _stickyIconsIds.Contains(iconid) || _stickyJackpotIconsIds.Contains(iconid);
        }
        
        /// <summary>
        /// Raised by the regular engine provider. The check uses the previous set, the same set
        /// StartNudging handed to the icon operation controller.
        /// </summary>
        private void OnReelAccelerated(int reelIndex) {
            if (WasActiveForReel(reelIndex)) {
                _iconOperationController.ProcessMovingReel(_responseProvider.Current, reelIndex);
            }
        }
        
        public void Dispose() {
            this._regularEngineProvider.ReelAccelerated -= OnReelAccelerated;
        }
    }
}
