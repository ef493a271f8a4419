/*
 * Keeps the sticky watermark visuals in step with spin responses and the denomination feature.
 * Load hooks the graphics game's start event. That handler seeds the controller with the collected
 * amount and the feature flag. While the feature is on, each reel stop hands that reel's dynamic
 * icons to the controller. Bet changes re-read the feature state, and only when it flips do they
 * show a tooltip and update the controller. _isFeatureActive is the cached flag that these
 * handlers share.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.SlotGame;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Slot.Slot270.Popups;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot270.StickyWatermarks
{
    public class Slot270StickyWatermarkComponent : SlotComponent, IListener<BetChanged>
    {
        private readonly IStickyWatermarkController _stickyWatermarkController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IReelEngine _reelEngine;
        private readonly IDenominationFeatureStateProvider _featureStateProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot270TooltipPopupController _tooltipPopupController;
        
        private ISlotGame _graphicsSlotGame;
        /// <summary>
        /// Last feature state pushed to the controller; it gates reel-stop loading and lets Handle
        /// detect a real change.
        /// </summary>
        private bool _isFeatureActive;

        public Slot270StickyWatermarkComponent(IStickyWatermarkController stickyWatermarkController, 
            IResponseProvider<SpinResponse> responseProvider, IReelEngine reelEngine,
            IDenominationFeatureStateProvider featureStateProvider, IEventAggregator eventAggregator,
            Slot270TooltipPopupController tooltipPopupController)
        {
            _stickyWatermarkController = stickyWatermarkController;
            _responseProvider = responseProvider;
            _reelEngine = reelEngine;
            _featureStateProvider = featureStateProvider;
            _eventAggregator = eventAggregator;
            _tooltipPopupController = tooltipPopupController;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Reel-stop and bet listeners are attached here. The slot-start handler needs the
            // graphics game that Load provides, so it is attached there instead.
            _reelEngine.ReelStoped += OnReelStopped;
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            if (_reelEngine != null)
            {
                _reelEngine.ReelStoped -= OnReelStopped;
            }
            _eventAggregator.RemoveListener(this);
            _graphicsSlotGame.SlotStarted -= OnSlotStarted;
            base.Unsubscribe();
        }

        public override void Load(LoadContext context)
        {
            base.Load(context);
            _graphicsSlotGame = context.GraphicsSlotGame;
            _graphicsSlotGame.SlotStarted += OnSlotStarted;
        }

        private void OnSlotStarted()
        {
            // FirstOrDefault yields 0 when the response lists no collected amount, so the
            // indicator then shows zero.
            var collectedWaterMarks = _responseProvider.Current.GetCollectedWatermarksAmount().FirstOrDefault();
            _isFeatureActive = _featureStateProvider.IsDenominationFeatureActive();
            _stickyWatermarkController.SetCurrentProgress(collectedWaterMarks);
            _stickyWatermarkController.SetFeatureState(_isFeatureActive);
        }
        
        private void OnReelStopped(int reelIndex)
        {
            if (!_isFeatureActive)
            {
                return;
            }
            // Keeps only the icons whose flat position falls on the stopped reel, so each reel
            // loads its own watermarks as it lands.
            var watermarksToSet = _responseProvider.Current.GetDynamicIcons().Where(i => reelIndex == GetReelFromPosition(i.position)).ToList();
            if (watermarksToSet.Count == 0)
            {
                return;
            }
            _stickyWatermarkController.LoadWatermarkObjectsAsync(watermarksToSet);
        }
        
        /// <summary>
        /// Positions run across the reels first: with 5 reels, position 12 is 12 % 5 = reel 2, and
        /// position 4 is reel 4.
        /// </summary>
        private int GetReelFromPosition(int position)
        {
            return position % _reelEngine.ReelConfig.ReelCount;
        }

        public void Handle(BetChanged message)
        {
            var featureState = _featureStateProvider.IsDenominationFeatureActive();
            // A bet change that keeps the same feature state returns here, so no tooltip is shown
            // and the controller is not touched.
            if (featureState == _isFeatureActive)
            {
                return;
            }
            var animationState = featureState ? "active" : "inactive";
            _tooltipPopupController.ShowPopupAsync("anim", animationState);
            _stickyWatermarkController.SetFeatureState(featureState);
            _isFeatureActive = featureState;
        }
    }
}
