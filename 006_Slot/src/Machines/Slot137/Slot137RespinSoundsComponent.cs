/*
 * Looks up five sound nodes by id in the sounds scene during Initialize and exposes them through
 * ISlot137RespinSoundsProvider. Two methods play sounds at once, and two return interval actions
 * for a caller to place in a sequence. Respin start plays the box-enter sound together with
 * "jackpot_win_sound", respin end plays the box-exit sound, and the final respin action uses
 * "icon_special_moon_win". Initialize must run before any of these methods.
 */
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Components;
using TelmeRia.Shared;
using Slots.Common.Utils.Machines;


namespace TelmeRia.Slot.Slot.Slot137.Respins
{
    public class Slot137RespinSoundsComponent : SlotComponent, ISlot137RespinSoundsProvider
    {
        /// <summary>
        /// Protected, so subclasses can reach these three sound nodes directly.
        /// </summary>
        protected SoundPlayerNode RespinBoxExitSound;
        protected SoundPlayerNode RespinBoxEnterSound;
        protected SoundPlayerNode RespinsWinSound;

        private SoundPlayerNode _respinStartSound;
        private SoundPlayerNode _jpWinSound;

        public override void Initialize()
        {
            base.Initialize();
            AbstractNode soundsScene = MachineEnvironment.SoundsScene;
            RespinBoxExitSound = soundsScene.FindSound("respin_box_exit");
            RespinBoxEnterSound = soundsScene.FindSound("respin_box_enter");
            RespinsWinSound = soundsScene.FindSound("icon_special_moon_win");
            // The respin start sound is the node "jackpot_win_sound", while the jackpot win action
            // uses "jackpot_win_sound2".
            _respinStartSound = soundsScene.FindSound("jackpot_win_sound");
            _jpWinSound = soundsScene.FindSound("jackpot_win_sound2");
        }

        public void PlayRespinStartSound()
        {
            Utils.PlaySound(RespinBoxEnterSound);
            Utils.PlaySound(_respinStartSound);
        }

        public void PlayRespinEndSound()
        {
            Utils.PlaySound(RespinBoxExitSound);
        }

        public AbstractIntervalAction GetPlayJackpotWinSoundAction()
        {
            // Returns an action instead of playing the sound, so the caller decides when it runs
            // within a sequence.
            return Utils.GetPlaySoundAnimation(_jpWinSound);
        }

        public AbstractIntervalAction GetPlayRespinFinalSoundAction()
        {
            return Utils.GetPlaySoundAnimation(RespinsWinSound);
        }
    }
}
