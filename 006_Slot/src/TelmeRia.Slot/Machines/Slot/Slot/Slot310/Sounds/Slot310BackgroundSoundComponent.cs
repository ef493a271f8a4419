/*
 * Switches the current stage's background music on and off as the game state machine and the
 * aggregator's Start and End messages arrive. It plays music when InitGame or EndOfFreeSpins is
 * entered and stops it on Scatter or FreeSpinRecovery. A Start message stops the music and an End
 * message plays it. The stage is looked up at each call, so the music always targets whichever
 * stage is current at that moment.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.AutoSpinEvents;
using Slots.Common;
using Slots.Common.StagesBase;


namespace TelmeRia.Slot.Slot.Slot310.Sounds
{
    public class Slot310BackgroundSoundComponent : SlotComponent, 
        IListener<Start>, IListener<End>
    {
        private readonly IStageHolder _stageHolder;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IEventAggregator _eventAggregator;

        public Slot310BackgroundSoundComponent(IStageHolder stageHolder, IGameStateMachine<SpinResponse> stateMachine,
            IEventAggregator eventAggregator)
        {
            _stageHolder = stageHolder;
            _stateMachine = stateMachine;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Hooks are attached after the base subscription; Unsubscribe detaches exactly the same
        /// method groups, which compare equal as delegates, so the -= calls remove them.
        /// </summary>
        public override void Subscribe()
        {
            base.Subscribe();
            _eventAggregator.AddListener(this);
            _stateMachine.GetInitGame().Entered += PlayMusic;
            _stateMachine.GetEndOfFreeSpins().Entered += PlayMusic;
            _stateMachine.GetScatter().Entered += StopMusic;
            _stateMachine.GetFreeSpinRecovery().Entered += StopMusic;
        }

        /// <summary>
        /// Teardown mirrors Subscribe in reverse order, ending with the base call.
        /// </summary>
        public override void Unsubscribe()
        {
            _stateMachine.GetInitGame().Entered -= PlayMusic;
            _stateMachine.GetEndOfFreeSpins().Entered -= PlayMusic;
            _stateMachine.GetScatter().Entered -= StopMusic;
            _stateMachine.GetFreeSpinRecovery().Entered -= StopMusic;
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        private void PlayMusic()
        {
            _stageHolder.CurrentStage.BackgroundSound.PlayMusic();
        }

        private void StopMusic()
        {
            _stageHolder.CurrentStage.BackgroundSound.StopMusic();
        }

        /// <summary>
        /// A Start message pauses the music and End restores it, so these pair with the state-entry
        /// hooks above.
        /// </summary>
        public void Handle(Start message) => StopMusic();
        public void Handle(End message) => PlayMusic();
    }
}
