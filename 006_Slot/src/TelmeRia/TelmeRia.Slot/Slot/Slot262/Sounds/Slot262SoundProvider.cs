/*
 * Supplies the sounds for multiplier and re-spin effects as playable actions. Each sound node is
 * looked up by id in the sound scene only on first use, so the scene must be loaded by then rather
 * than at construction. The properties give actions for callers to run in sequences. The pot
 * landing sound is played directly instead.
 */
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.SceneExtensions;
using Slots.Common.Utils.Machines;
using TelmeRia.Shared;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot262.Sounds
{
    internal class Slot262SoundProvider: ISlot262SoundProvider
    {
        private readonly ISlotSceneProvider _slotSceneProvider;
        /// <summary>
        /// Each node is resolved once and then cached by its Lazy wrapper.
        /// </summary>
        private System.Lazy<SoundPlayerNode> _multiplierRespinsSound;
        private System.Lazy<SoundPlayerNode> _multiplierFlySound;
        private System.Lazy<SoundPlayerNode> _multiplierSound;
        private System.Lazy<SoundPlayerNode> _multiplierFlyBaseGameSound;
        private System.Lazy<SoundPlayerNode> _multiplierResetSound;
        private System.Lazy<SoundPlayerNode> _coinsFlySound;
        private System.Lazy<SoundPlayerNode> _potLandingSound;

        /// <summary>
        /// Reading a property resolves the node on first use, then asks it for a play action each
        /// time it is read.
        /// </summary>
        public AbstractIntervalAction MultiplierSound => _multiplierSound.Value.GetPlaySoundAnimation();
        public AbstractIntervalAction MultiplierResetSound => _multiplierResetSound.Value.GetPlaySoundAnimation();
        public AbstractIntervalAction MultiplierRespinsSound => _multiplierRespinsSound.Value.GetPlaySoundAnimation();
        public AbstractIntervalAction MultiplierFlySound => _multiplierFlySound.Value.GetPlaySoundAnimation();
        public AbstractIntervalAction MultiplierFlyBaseGameSound => _multiplierFlyBaseGameSound.Value.GetPlaySoundAnimation();
        public AbstractIntervalAction CoinsFlySound => _coinsFlySound.Value.GetPlaySoundAnimation();

        public Slot262SoundProvider(ISlotSceneProvider slotSceneProvider)
        {
            _slotSceneProvider = slotSceneProvider;
            // Property names differ from node ids. MultiplierRespinsSound uses
            // "change_respin_icon_amount_sound", and MultiplierSound uses
            // "change_clover_amount_sound".
            _multiplierRespinsSound = new System.Lazy<SoundPlayerNode>(() => UtilsV3.GetSound(_slotSceneProvider.SoundScene.FindById<AbstractNode>("change_respin_icon_amount_sound")));
            _multiplierFlySound = new System.Lazy<SoundPlayerNode>(() => UtilsV3.GetSound(_slotSceneProvider.SoundScene.FindById<AbstractNode>("multiplier_move_to_clover_sound")));
            _coinsFlySound = new System.Lazy<SoundPlayerNode>(() => UtilsV3.GetSound(_slotSceneProvider.SoundScene.FindById<AbstractNode>("respin_coins_fly")));
            _multiplierSound = new System.Lazy<SoundPlayerNode>(() => UtilsV3.GetSound(_slotSceneProvider.SoundScene.FindById<AbstractNode>("change_clover_amount_sound")));
            _multiplierFlyBaseGameSound = new System.Lazy<SoundPlayerNode>(() => UtilsV3.GetSound(_slotSceneProvider.SoundScene.FindById<AbstractNode>("increase_multiplier_sound")));
            _multiplierResetSound = new System.Lazy<SoundPlayerNode>(() => UtilsV3.GetSound(_slotSceneProvider.SoundScene.FindById<AbstractNode>("multiplier_reset_sound")));
            _potLandingSound = new System.Lazy<SoundPlayerNode>(() => UtilsV3.GetSound(_slotSceneProvider.SoundScene.FindById<AbstractNode>("icon_golden_pot_landing")));
        }

        public void PlayPotLandingSound()
        {
            // Plays at once instead of returning an action for a caller to sequence.
            _potLandingSound.Value.PlaySound();
        }
    }
}
