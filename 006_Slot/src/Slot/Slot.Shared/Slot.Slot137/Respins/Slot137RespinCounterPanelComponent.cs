/*
 * Extends the base respin counter panel with an update sound, recovery and completion animations,
 * and a timed update action. `Initialize` looks up the update sound once, so the sound-playing
 * members depend on it having run. The two-argument `GetManualUpdateAction` runs the panel's
 * update animation, the base counter update and an optional sound side by side, then waits
 * `_counterUpdateDelay` before the sequence ends.
 */
using TelmeRia.Shared;
using TelmeRia.Slot.RespinsSlot;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Actions.Interval;
using Monosyne.Actions;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot137.Respins
{
    public class Slot137RespinCounterPanelComponent : RespinCounterPanelComponent<ISlot137RespinCounterNameConvention>, ISlot137RespinCounterPanel
    {
        /// <summary>
        /// Cast to float and used as the length of the empty interval that ends the timed update
        /// sequence.
        /// </summary>
        private readonly int _counterUpdateDelay;
        private SoundPlayerNode _updateSound;

        public Slot137RespinCounterPanelComponent(ISlot137RespinCounterNameConvention nameConvention, int updateDelay) 
            : base(nameConvention)
        {
            _counterUpdateDelay = updateDelay;
        }

        public override void Initialize()
        {
            base.Initialize();
            // The sound is resolved once here; until `Initialize` runs, `_updateSound` stays null.
            _updateSound = FindUpdateSound();
        }

        protected virtual SoundPlayerNode FindUpdateSound()
        {
            return UtilsV3.GetSound(
                MachineEnvironment.SlotScene.FindById<AbstractNode>(NameConvention.PanelUpdateSoundName));
        }

        public void ManualUpdate(int respinCount, bool playSound)
        {
            if (playSound)
                Utils.PlaySound(_updateSound);
            ManualUpdate(respinCount);
        }

        public AbstractIntervalAction GetRecoveryAction()
        {
            // When no panel exists, an empty interval is returned, so callers can still put the
            // result into a sequence.
            return Panel?.PostStateMachineEventAndWait(NameConvention.PanelRecoveryState) 
                   ?? new EmptyIntervalAction();
        }

        public virtual AbstractIntervalAction GetCompleteAction()
        {
	        // Waits for the panel to finish its completed state before the hide action starts;
	        // with no panel, only the hide action runs.
	        return new SeriesAction(Panel?.PostStateMachineEventAndWait(NameConvention.PanelCompletedState) 
	                                ?? new EmptyIntervalAction(),
		        GetHideAction()
	        );
        }

        public virtual AbstractIntervalAction GetManualUpdateAction(int respinCount, bool playSound)
        {
	        var sound = playSound ? Utils.GetPlaySoundAnimation(_updateSound) : new EmptyIntervalAction();
	        // The update animation and the sound run in parallel, and the trailing wait starts
	        // only after both end. For example, with a delay of 500 the sequence lasts the longer
	        // of the two, plus 500f.
	        return new SequenceInterval(
		        new ParallelInterval(
			        GetManualUpdateAction(respinCount), sound
		        ),
		        new EmptyIntervalAction((float)_counterUpdateDelay)
	        );
        }

        /// <summary>
        /// `Panel` must be set here; unlike the recovery and complete actions, there is no
        /// empty-interval fallback.
        /// </summary>
        public override AbstractIntervalAction GetManualUpdateAction(int respinsCount)
        {
            return new ParallelInterval(
                Panel.GetAnimation(NameConvention.PanelUpdateState),
                base.GetManualUpdateAction(respinsCount)
            );
        }
    }
}
