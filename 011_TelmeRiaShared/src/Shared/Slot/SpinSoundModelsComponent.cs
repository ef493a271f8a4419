/*
 * Builds the two reel sound models, one for regular spins and one for free spins, from sound nodes
 * found by id in the sound scene, and stores them on the machine environment. Load must run before
 * ProcessEnvironment, because every lookup reads the scene captured in Load. Both models share the
 * win, speed-up and anticipation sounds. The free-spin model gets no reel-spin sound and may use
 * another stop click. Subclasses can replace the anticipation source and the model types through
 * the protected virtual factories.
 */
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.SoundsComponents
{
    internal class SpinSoundModelsComponent : EnvironmentComponent
    {
        private readonly string _bgSoundId;

        private const string STOP_CLICK = "stop_click";
	    private const string GENERAL_WIN = "general_win";
	    protected const string REEL_SPIN = "reels_spin";
	    private const string ANTICIPATION_REEL = "anticipationSound_0_{0}";
	    private const string ANTICIPATION_SPEED_UP = "anticipationSpeedUp";

	    protected ContainerNode _soundsScene;
	    
	    public SpinSoundModelsComponent(string bgSoundId = "_1")
	    {
	        _bgSoundId = bgSoundId;
	    }
        
        /// <summary>
        /// Subclasses override this to give free spins their own stop-click id; by default it is
        /// the regular stop click.
        /// </summary>
        protected virtual string FreeSpinReelSpinStopClick => STOP_CLICK;

	    public override void Load(LoadContext context)
	    {
	        _soundsScene = context.SoundsScene;
	    }

	    public override void ProcessEnvironment()
	    {
	        MachineEnvironment.RegularSpinSoundModel =  CreateSpinSoundModel(true, STOP_CLICK, GENERAL_WIN, REEL_SPIN, ANTICIPATION_REEL, ANTICIPATION_SPEED_UP);
	        // Passing null as the reel-spin id leaves the free-spin model's spin sound null.
	        MachineEnvironment.FreeSpinSoundModel =  CreateSpinSoundModel(false, FreeSpinReelSpinStopClick, GENERAL_WIN, null, ANTICIPATION_REEL, ANTICIPATION_SPEED_UP);
	    }

        private IReelSoundModel CreateSpinSoundModel(bool isRegularSpins, string stopClick, string generalWin, string reelSpin, string anticipationReel, string anticipationSpeedUp)
        {
            var stopSound = _soundsScene.FindById<AbstractNode>(stopClick).ExtractSound();
            var winSound = _soundsScene.FindById<AbstractNode>(generalWin).ExtractSound();
            var speedUpSound = _soundsScene.FindById<AbstractNode>(anticipationSpeedUp).ExtractSound();
            SoundPlayerNode spinSound = null;
            // With the default suffix, "reels_spin" first tries "reels_spin_1" and falls back to
            // the bare id only when the suffixed node is not found.
            if (!string.IsNullOrEmpty(reelSpin))
                spinSound = (_soundsScene.FindById<AbstractNode>(reelSpin + _bgSoundId) ?? _soundsScene.FindById<AbstractNode>(reelSpin)).ExtractSound();

            // Yields one sound per reel, found by formatting the anticipation pattern with each
            // reel index.
            var anticipatorsSound = CreateAnticipatorSounds(anticipationReel).GetSounds();

            return isRegularSpins ? 
                CreateRegularSoundModel(stopSound, spinSound, winSound, anticipatorsSound, speedUpSound) : 
                CreateFreeSpinsSoundModel(stopSound, spinSound, winSound, anticipatorsSound, speedUpSound);
	    }

        protected virtual IAnticipationSounds CreateAnticipatorSounds(string anticipationReel) => new AnticipationSounds(anticipationReel, MachineEnvironment);

        protected virtual IReelSoundModel CreateRegularSoundModel(SoundPlayerNode reelStop, SoundPlayerNode slotStart, SoundPlayerNode win, SoundPlayerNode[] anticipatorsSound, SoundPlayerNode speedUp) =>
            new DefaultReelSoundModel(reelStop, slotStart, win, anticipatorsSound, speedUp);

        protected virtual IReelSoundModel CreateFreeSpinsSoundModel(SoundPlayerNode reelStop, SoundPlayerNode slotStart, SoundPlayerNode win, SoundPlayerNode[] anticipatorsSound, SoundPlayerNode speedUp) =>
            new DefaultReelSoundModel(reelStop, slotStart, win, anticipatorsSound, speedUp);

    }
}
