/*
 * Start-slot popup component built with the "anim" name; after the popup is shown, it plays the
 * sound found under "welcome_vo" in the slot scene.
 */
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot235.Characters
{
    internal class Slot235StartSlotPopupComponent: StartSlotPopupComponent
    {
        private const string SoundId = "welcome_vo";
        private SoundPlayerNode _voiceOver;

        public override void Initialize()
        {
            base.Initialize();
            _voiceOver = MachineEnvironment.SlotScene.FindById(SoundId).ExtractSound();
        }

        protected override void AfterShowPopup()
        {
            base.AfterShowPopup();
            // Null-conditional, so a missing sound node skips playback.
            _voiceOver?.Play();
        }

        public Slot235StartSlotPopupComponent() : base("anim")
        {
        }
    }
}
