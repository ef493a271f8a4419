/*
 * Keeps this machine's sticky watermarks in step with the denomination feature and with each spin
 * result. When the game enters InitGame, it reads the feature state, caches it and passes it to
 * the watermark controller. On each bet change it does the same, but only if the state flipped.
 * Each time the request state exits, it marks the positions of the response's flying icons as won
 * watermarks in the engine. Subscribe and Unsubscribe attach and detach all three hooks.
 */
namespace TelmeRia.Slot.Slot.Slot270.Watermark
{
    using System;
    using System.Linq;
    using TelmeRia.Core;
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
    using TelmeRia.Shared.Slot.Watermarks;
    using TelmeRia.Slot.Components;
    using TelmeRia.Slot.Events.BetEvents;
    using TelmeRia.Slot.Slot.Slot292.Watermark;
    using TelmeRia.Slot.SlotCommon;
    using Monosyne;
    using Monosyne.Fsm;
    using Slots.Common;
    using static ReelsEngine.Utilites.IndexesUtils;

    public class Slot270WatermarkComponent : SlotComponent, IListener<BetChanged>
    {
        private readonly WatermarkEngineController<Slot270WaterItem> _watermarkEngineController;
        private readonly IEventAggregator _eventAggregator;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IDenominationFeatureStateProvider _denominationFeatureStateProvider;
        private readonly IGraphicsSlotParams _slotParams;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot270WatermarkController _watermarkController;
        private readonly IWatermarkIconIdsProvider _watermarkIconIdsProvider;
        /// <summary>
        /// Fetched by name in the constructor, so Subscribe and Unsubscribe attach to and detach
        /// from the same state object.
        /// </summary>
        private readonly BaseState _initGame;

        /// <summary>
        /// Last denomination-feature state sent to the watermark controller; bet changes compare
        /// against it to skip redundant updates.
        /// </summary>
        private bool _isFeatureActive;

        public Slot270WatermarkComponent(
            WatermarkEngineController<Slot270WaterItem> watermarkEngineController,
            IGameStateMachine<SpinResponse> stateMachine,
            IEventAggregator eventAggregator,
            IResponseProvider<SpinResponse> responseProvider,
            IDenominationFeatureStateProvider denominationFeatureStateProvider,
            IGraphicsSlotParams slotParams,
            Slot270WatermarkController watermarkController,
            IWatermarkIconIdsProvider watermarkIconIdsProvider)
        {
            this._watermarkEngineController = watermarkEngineController;
            _stateMachine = stateMachine;
            this._eventAggregator = eventAggregator;
            this._responseProvider = responseProvider;
            _denominationFeatureStateProvider = denominationFeatureStateProvider;
            _slotParams = slotParams;
            _watermarkController = watermarkController;
            _watermarkIconIdsProvider = watermarkIconIdsProvider;

            _initGame = stateMachine.GetState<BaseState>("InitGame");
        }

        private void OnInitGame()
        {
            _isFeatureActive = _denominationFeatureStateProvider.IsDenominationFeatureActive();
            _watermarkController.SetWatermarkState(_isFeatureActive);
        }

        public override void Subscribe()
        {
            // The base is subscribed first here and unsubscribed last in Unsubscribe, so this
            // class's hooks live strictly inside the base subscription.
            base.Subscribe();
            this._eventAggregator.AddListener(this);
            // Leaving the request state is treated as the moment the spin response is available.
            _stateMachine.GetMakeRequest().Exited += OnResponseGet;
            _initGame.Entered += OnInitGame;
        }

        public override void Unsubscribe()
        {
            this._eventAggregator.RemoveListener(this);
            _stateMachine.GetMakeRequest().Exited -= OnResponseGet;
            _initGame.Entered -= OnInitGame;
            base.Unsubscribe();
        }

        private void OnResponseGet()
        {
            // Materialised once, so the icon-id provider works on a list rather than re-running
            // the query.
            var data = _responseProvider.Current.GetDynamicIcons().ToList();

            foreach (var icon in _watermarkIconIdsProvider.GetFlyingIconIds(data))
            {
                // The flat icon position is turned into a reel and line using the reel count, then
                // into a point for the engine.
                var index = icon.position.GetIndex(_slotParams.ReelCount);
                var point = new Point(index.Reel, index.Line);
                // The watermark shows the icon's value from the response, not a randomly created
                // one.
                var winParameter = new Slot270WaterItem(icon.value);
                this._watermarkEngineController.Engine.SetWonWatermark(point, winParameter);
            }
        }

        public void Handle(BetChanged message)
        {
            var isFeatureActive = _denominationFeatureStateProvider.IsDenominationFeatureActive();
            // No controller call is made when the state is unchanged, so repeated bets at the same
            // feature state do nothing.
            if (isFeatureActive == _isFeatureActive)
            {
                return;
            }

            _watermarkController.SetWatermarkState(isFeatureActive);
            _isFeatureActive = isFeatureActive;
        }
    }
}
