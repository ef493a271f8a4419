/*
 * Fills the progress panels for the current bet once, the first time the InitGame state is entered
 * after Subscribe.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Components;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot276.Progressive
{
    public class Slot276ProgressiveInitComponent : SlotComponent
    {
        private readonly BaseState _initGame;
        private readonly GameFeatureManager _featureManager;
        private readonly Slot276ProgressiveByBetController _progressiveByBetController;

        public Slot276ProgressiveInitComponent(
            IGameStateMachine stm,
            GameFeatureManager featureManager,
            Slot276ProgressiveByBetController progressiveByBetController)
        {
            _featureManager = featureManager;
            _progressiveByBetController = progressiveByBetController;
            // The InitGame state is fetched by name once, at construction.
            _initGame = stm.GetState<BaseState>("InitGame");
        }

        public override void Subscribe()
        {           
            base.Subscribe();
            _initGame.Entered += UpdateProgress;
        }

        public override void Unsubscribe()
        {      
            _initGame.Entered -= UpdateProgress;
            base.Unsubscribe();
        }

        private void UpdateProgress()
        {
            // Unhooking inside the handler makes this one-shot, so later entries into InitGame no
            // longer update progress.
            _initGame.Entered -= UpdateProgress;
            _progressiveByBetController.UpdateProgress(_featureManager.BetId);
        }
    }
}
