/*
 * Passes the free-spin, auto-spin and re-spin background sound names to the base component, with
 * defaults. It also guards free-spin sound starts and stops behind the IsFreeSpins condition.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotCommon;
using Monosyne.Events;

namespace TelmeRia.Slot.Slot.Slot339.Sounds
{
    internal class Slot339SoundComponent : AutoSpinsFreeSpinsSoundComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly ICondition _isFs;

        public Slot339SoundComponent(IGameStateMachine<SpinResponse> stateMachine, SlotStateListenerComponent stateListener, IConditionProvider conditionProvider, string freeSpinSoundName = "free_spins_bg", string autoSpinSoundName = "reels_spin_1", string respinSoundName = "respin_background")
            : base(stateListener, freeSpinSoundName, autoSpinSoundName, respinSoundName)
        {
            _stateMachine = stateMachine;
            _isFs = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
        }

        private void OnScatterStopTriggered(Event obj)
        {
            StopFreeSpinBackgroundSound();
        }

        /// <summary>
        /// Starts the free-spin music only while IsFreeSpins holds; otherwise the event is ignored.
        /// </summary>
        private void OnTriggered(Event obj)
        {
            if (_isFs.IsSatisfied())
                StartFreeSpinsSound();
        }

        /// <summary>
        /// Overrides the base handler with an empty body, so a BonusFinished message causes no
        /// sound change here.
        /// </summary>
        public override void Handle(SlotEvents.BonusFinished message)
        {
            //Ignored
        }

        private void OnEntering()
        {
            StopFreeSpinBackgroundSound();
        }

        /// <summary>
        /// Both stop paths go through here, so the free-spin background is stopped only while
        /// IsFreeSpins holds.
        /// </summary>
        private void StopFreeSpinBackgroundSound()
        {
            if (_isFs.IsSatisfied())
                StopFreeSpinsBgSound();
        }
    }
}
