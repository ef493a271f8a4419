/*
 * Background component that turns the base's regular background switch into a no-op. The regular
 * background shows only when ShowRegularBg is called, which posts regularBackground ("default"
 * unless given) as a state machine event.
 */
using TelmeRia.Slot.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot384.Components
{
    public class Slot384CustomBackgroundComponent : CustomBackgroundComponent
    {
        private readonly string _regularBg;

        public Slot384CustomBackgroundComponent(
            string backgroundId = "background",
            string regularBackground = "default",
            string freeSpinBackground = "fs",
            string respinBackground = "respin")
            : base(backgroundId, regularBackground, freeSpinBackground, respinBackground)
        {
            _regularBg = regularBackground;
        }

        public void ShowRegularBg()
        {
            _background.PostStateMachineEvent(_regularBg);
        }

        protected override void ShowRegularBackground()
        {
        }
    }
}
