/*
 * Sound component for this slot, built on the shared auto-spin and free-spin one, with default
 * track names for free spins, auto spins and respins. It reads the IsFreeSpins condition at call
 * time to decide whether the free-spin background is stopped when respins begin and resumed when
 * they end.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Events;

namespace TelmeRia.Slot.Slot.Slot348.Sounds
{
    internal class Slot348SoundComponent : AutoSpinsFreeSpinsSoundComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly ICondition _isFs;

        public Slot348SoundComponent(IGameStateMachine<SpinResponse> stateMachine,
            SlotStateListenerComponent stateListener, IConditionProvider conditionProvider,
            string freeSpinSoundName = "free_spins_bg", string autoSpinSoundName = "reels_spin_1",
            string respinSoundName = "respin_background")
        : base(stateListener, freeSpinSoundName, autoSpinSoundName, respinSoundName)
        {
            _stateMachine = stateMachine;
            _isFs = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
        }

        private void OnScatterStopTriggered(Event obj)
        {
            StopAutoSpinSound();
        }

        private void OnTriggered(Event obj)
        {
            StopAutoSpinSound();
        }

        /// <summary>
        /// Empty override that does not call the base, so the bonus-finished message changes no
        /// sounds here.
        /// </summary>
        public override void Handle(SlotEvents.BonusFinished message)
        {
            
        }

        /// <summary>
        /// Order matters on respin entry: the auto-spin sound and, during free spins, the free-spin
        /// background are silenced before the respin track starts.
        /// </summary>
        private void OnEntering()
        {
            StopAutoSpinSound();
            StopFreeSpinBackgroundSound();
            PlayRespinSound();
        }

        private void StopFreeSpinBackgroundSound()
        {
            if (_isFs.IsSatisfied())
            {
                StopFreeSpinsBgSound();
            }
        }
        
        /// <summary>
        /// Free spins take priority over auto spins when choosing what to resume; the respin track
        /// is stopped last in either case.
        /// </summary>
        private void OnEndOfReSpins()
        {
            if (_isFs.IsSatisfied())
            {
                PlayFreeSpinsBgSound();
            }
            else if(_stateListener.IsAutoSpins)
            {
                PlayAutoSpinSound();
                
            }
            StopRespinSound();
        }
        
    }
}
