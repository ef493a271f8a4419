/*
 * Ties the walking wild controller to the game state machine. InitGame and MakeRequest entries are
 * handled through Subscribe, the refresh comes through Run, and the feature's end arrives as an
 * End message. Show, Move and Refresh are each gated by the activity detector, which by default is
 * a free-spins inactivity detector. Clear on End is not gated. The controller is initialized in
 * Initialize and stopped in Deinitialize. The protected constructor lets a subclass supply another
 * detector.
 */
using Slots.Common;
using TelmeRia.Core;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.Slot.Slot268;

namespace TelmeRia.Slot.SlotCommon
{
    /// <summary>
    /// Drives 268's walking wilds as 214's walking wild component does: shown at the game's start, walked on each
    /// request, refreshed when the reels stop, forgotten at the end of the feature; outside the free spins.
    /// </summary>
    public class Slot268WalkingWildComponent : ListenerSlotComponent, IRunnerComponent, IListener<End>
    {
        /// <summary>
        /// The controller does the drawing and moving of the wilds; this component only decides
        /// when each step runs.
        /// </summary>
        private readonly Slot268WalkingWildController _controller;
        /// <summary>
        /// Asked with the view reels and both responses before every Show, Move and Refresh.
        /// </summary>
        private readonly IActivityEngineDetector _detector;

        /// <summary>
        /// The public constructor always uses the free-spins inactivity detector.
        /// </summary>
        public Slot268WalkingWildComponent(Slot268WalkingWildController controller)
            : this(controller, new FreeSpinsInactivityEngineDetector())
        {
        }

        protected Slot268WalkingWildComponent(Slot268WalkingWildController controller, IActivityEngineDetector detector)
        {
            _controller = controller;
            _detector = detector;
        }

        public override void Initialize()
        {
            _controller.Initialize();
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.InitGame.ParamedEntered += OnInitGame;
            GameStateMachine.MakeRequest.ParamedEntered += OnMakeRequest;
        }

        public override void Unsubscribe()
        {
            // Guarded because GameStateMachine may be null here; handlers are detached only when
            // it is set.
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.ParamedEntered -= OnInitGame;
                GameStateMachine.MakeRequest.ParamedEntered -= OnMakeRequest;
            }

            base.Unsubscribe();
        }

        private void OnInitGame(SpinResponse current, SpinResponse previous)
        {
            // At game start the wilds are shown only if the response already has sticky indexes.
            // With zero indexes nothing is shown, even when the detector is active.
            if (current.StickyIndexes.Count > 0 && _detector.IsActive(current.ViewReels, current, previous))
            {
                _controller.Show(current);
            }
        }

        private void OnMakeRequest(SpinResponse current, SpinResponse previous)
        {
            // Unlike game start, a request moves the wilds without checking the sticky indexes.
            if (_detector.IsActive(current.ViewReels, current, previous))
            {
                _controller.Move(current);
            }
        }

        public void Run(Awaiter<bool> awaiter)
        {
            // Uses the current and previous responses held by the base component.
            if (_detector.IsActive(CurrentResponse.ViewReels, CurrentResponse, PreviousResponse))
            {
                _controller.Refresh(CurrentResponse, PreviousResponse);
            }
        }

        public void Handle(End message)
        {
            // Cleared whether or not the detector is active.
            _controller.Clear();
        }

        public override void Deinitialize()
        {
            // The controller stops before the base component deinitializes.
            _controller.Stop();
            base.Deinitialize();
        }
    }
}
