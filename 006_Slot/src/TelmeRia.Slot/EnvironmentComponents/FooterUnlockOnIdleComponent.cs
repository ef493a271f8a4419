using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.EnvironmentComponents
{
    /// <summary>
    /// Unlocks the footer whenever the game comes to idle (machines whose features leave its controls disabled, as
    /// 248's train and 242's respins).
    /// </summary>
    public class FooterUnlockOnIdleComponent : SlotComponent
    {
        private readonly ISpinStopFooter _spinStopFooter;

        public FooterUnlockOnIdleComponent(ISpinStopFooter spinStopFooter)
        {
            _spinStopFooter = spinStopFooter;
        }

#pragma warning disable 618
        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.Idle.Entered += OnIdleEntered;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.Idle.Entered -= OnIdleEntered;
            }

            base.Unsubscribe();
        }
#pragma warning restore 618

        private void OnIdleEntered()
        {
            _spinStopFooter.EnableControls(true);
        }
    }
}
