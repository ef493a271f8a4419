using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Slot.Components.Background
{
    /// <summary>
    ///  Bg change for the FS mode occurs at the Entering event of the FreeSpin GameState;
    ///  Normal Background mode is changed on Entered event of the EndOfFreeSpins State
    /// </summary>
    class FreeSpinsBackgroundChangeOnEnteringComponent : FreeSpinsBackgroundChangeOnEnteredComponent
    {
        public override void Initialize()
        {
            base.Initialize();
            GameStateMachine.FreeSpin.ParamedEntering += FreeSpinOnParamedEntering;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.FreeSpin.ParamedEntering -= FreeSpinOnParamedEntering;
            }
            base.Unsubscribe();
        }

        private void FreeSpinOnParamedEntering(SpinResponse current, SpinResponse previous)
        {
            if (current != null)
            {
                if (current.FreeSpins.Count > 0)
                {
                    ShowFreeSpinsBg();
                }
                else
                {
                    HideFreeSpinsBg();
                }
            }
        }

        protected override void ScatterOnParamedEntered(SpinResponse current, SpinResponse previous) {}
    }
}
