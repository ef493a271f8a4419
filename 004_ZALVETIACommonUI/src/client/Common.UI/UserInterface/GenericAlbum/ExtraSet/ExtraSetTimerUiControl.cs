/*
 * Drives the extra-set countdown timer widget through one or two text fields. A Switch method
 * picks one of three layouts: days-hours and hours-minutes use the dual-field state, and minutes
 * alone uses the single-field state. Two private flags record the layout. The DaysText, HoursText
 * and MinutesText setters read those flags to decide which field gets which suffixed value, so a
 * Switch call must come before the texts are set.
 */
using ZALVETIA.Common.UI.UserInterface.Lobby;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Extensions;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.ExtraSet
{
    [SceneResource("ExtraSet/WidgetButtons/timer.object")]
    public class ExtraSetTimerUiControl : UiControl, IDaysHoursDualMinutesSingleTimer
    {
        /// <summary>
        /// Both flags false means the days-hours layout, which is also what applies before any
        /// Switch method is called; each Switch method sets at most one of the two to true.
        /// </summary>
        private bool _isHoursMinutesState;
        private bool _isMinutesState;

        public string MinutesText
        {
            set
            {
                // Hours-minutes puts minutes on the right and minutes-only puts them on the left;
                // in the days-hours layout the value is dropped. For example, after
                // SwitchToHoursMinutesState, "15" shows "15m" on the right.
                if (_isHoursMinutesState)
                {
                    _fieldRight.TextRenderer.Text = value + "m";
                }
                else if(_isMinutesState)
                {
                    _fieldLeft.TextRenderer.Text = value + "m";
                }
            }
        }

        public string HoursText
        {
            set
            {
                // Hours go left in hours-minutes and right in days-hours; in minutes-only the
                // value is ignored and the right field is set to an empty string. For example,
                // days-hours with "5" gives "5h" on the right.
                if (_isHoursMinutesState)
                {
                    _fieldLeft.TextRenderer.Text = value + "h";
                }
                else if (_isMinutesState)
                {
                    _fieldRight.TextRenderer.Text = "";
                }
                else
                {
                    _fieldRight.TextRenderer.Text = value + "h";
                }
            }
        }

        public string DaysText
        {
            set
            {
                // Writes the left field in every layout, so in hours-minutes or minutes-only it
                // overwrites the hours or minutes shown there; "2" gives "2d".
                _fieldLeft.TextRenderer.Text = value + "d";
            }
        }
        
        #region Protected and private components declarations
        protected ControlNode _archiveTimerStates;  // timerOn, timerOff
        protected ControlNode _timerTypeStates;  // timerDualField, timerSingleField
        protected BitmapTextNode _fieldRight;
        protected BitmapTextNode _fieldLeft;
        #endregion

        #region Constructors
        public ExtraSetTimerUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
        #endregion

        public void SwitchToHoursMinutesState()
        {
            TimerTypeStates_TimerDualField();
            _isHoursMinutesState = true;
            _isMinutesState = false;
        }

        public void SwitchToDaysHoursState()
        {
            TimerTypeStates_TimerDualField();
            _isHoursMinutesState = false;
            _isMinutesState = false;
        }

        public void SwitchToMinutesSingleState()
        {
            TimerTypeStates_TimerSingleField();
            _isHoursMinutesState = false;
            _isMinutesState = true;
        }

        public void Hide()
        {
            ArchiveTimerStates_TimerOff();
        }
        
        #region States methods

        public static class States
        {
            public const string TimerOn = "timerOn";
            public const string TimerOff = "timerOff";
            public const string TimerDualField = "timerDualField";
            public const string TimerSingleField = "timerSingleField";
        }

        public void ArchiveTimerStates_TimerOn()
        {
            _archiveTimerStates.StateMachine.SendEvent("timerOn");
        }
        
        public void ArchiveTimerStates_TimerOff()
        {
            _archiveTimerStates.StateMachine.SendEvent("timerOff");
        }

        public void TimerTypeStates_TimerDualField()
        {
            _timerTypeStates.StateMachine.SendEvent("timerDualField");
        }
        
        public void TimerTypeStates_TimerSingleField()
        {
            _timerTypeStates.StateMachine.SendEvent("timerSingleField");
        }
        
        #endregion
        
        protected override void InitializeComponents()
        {
            _archiveTimerStates = _sceneObject.FindById<ControlNode>("archiveTimerStates");
            _timerTypeStates = _archiveTimerStates.FindById<ControlNode>("timerTypeStates");
            _fieldRight = _timerTypeStates.FindById<BitmapTextNode>("fieldRight");
            _fieldLeft = _timerTypeStates.FindById<BitmapTextNode>("fieldLeft");

            base.InitializeComponents();
        }
    }
}
