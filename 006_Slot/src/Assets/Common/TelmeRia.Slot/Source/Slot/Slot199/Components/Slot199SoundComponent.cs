/*
 * Adds background music for respins to the auto-spin and free-spin sound handling. The base class
 * is given the free-spin background, reel spin and respin background sound names. When a restored
 * game is still in an active respin, the respin sound starts right away.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;

namespace TelmeRia.Slot.Slot.Slot199.Components
{
    internal class Slot199SoundComponent : AutoSpinsFreeSpinsSoundComponent
    {
        private readonly ReSpinsActivityEngineDetector _reSpinsActivityEngineDetector;

        public Slot199SoundComponent(SlotStateListenerComponent stateListener,
            ReSpinsActivityEngineDetector reSpinsActivityEngineDetector)
            : base(stateListener, "free_spins_bg", "reels_spin_1", "respin_background")
        {
            _reSpinsActivityEngineDetector = reSpinsActivityEngineDetector;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.InitGame.ParamedEntered += OnRestoreGame;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.ParamedEntered -= OnRestoreGame;
            }

            base.Unsubscribe();
        }

        private void OnRestoreGame(SpinResponse current, SpinResponse previous)
        {
            // The handler removes itself on its first call, so the restore check happens only
            // once.
            GameStateMachine.InitGame.ParamedEntered -= OnRestoreGame;
            
            // The detector decides from the response pair whether the restored spin is an active
            // respin. If it is not, the normal base-class sounds apply.
            if (!_reSpinsActivityEngineDetector.IsActive(current.ViewReels, current, previous))
            {
                return;
            }

            PlayRespinSound();
        }
    }
}
