/*
 * Plays the power meter's show animation for a free spins mode. Initialize finds the power_meter
 * node in the slot scene and its fs_type child. PunchAnim switches fs_type to the state that
 * Slot231Constants maps from the mode id, then returns a sequence that posts "show" and waits for
 * that animation's duration. If the meter is missing, it logs an error and returns an empty
 * action.
 */
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using XLog;

namespace TelmeRia.Slot.Slot.Slot231.Features
{
    public class Slot231SpecialReelAnimatorComponent : SlotComponent
    {
        #region Constants

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot231SpecialReelAnimatorComponent));

        #endregion

        #region Fields

        private ControlNode _powerMeter;
        private ControlNode _freeSpinsSwitcher;

        #endregion

        #region API

        public override void Initialize()
        {
            base.Initialize();
            _powerMeter = MachineEnvironment.SlotScene.FindById<ControlNode>("power_meter");
            // Stays null when the meter is missing, because of the null-conditional lookup.
            _freeSpinsSwitcher = _powerMeter?.FindById<ControlNode>("fs_type");
        }

        public AbstractIntervalAction PunchAnim(int freeSpinsId)
        {
            if (_powerMeter == null)
            {
                Log.Error("Abstract Node power_meter in null or not present in resources", null);
                return new EmptyIntervalAction(0);
            }

            // fs_type is switched as soon as PunchAnim is called, before the returned sequence
            // runs.
            var stateEvent = Slot231Constants.FreeSpinModeToId[freeSpinsId];
            _freeSpinsSwitcher.PostStateMachineEvent(stateEvent);
            // The delay makes the returned sequence last as long as the show animation.
            var duration = _powerMeter.GetAnimation("show").DurationInMilliseconds;

            return new SequenceInterval(
                new FuncIntervalAction(() => _powerMeter.PostStateMachineEvent("show")),
                new DelayAction(duration));
        }

        #endregion
    }
}
