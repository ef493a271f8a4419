/*
 * Drives a tooltip node loaded from the star booster scene resource and shows a countdown split
 * into separate hours, minutes and seconds text nodes. InitializeComponents resolves the tooltip,
 * its timer and the three text nodes by id before the base initialization runs, and the rest of
 * the class works only through those fields. Show, Hide and HideWithoutAnimation forward to the
 * StarsBoosterTooltip_ methods, which post "show", "hide" and "hidden" to the tooltip's state
 * machine. The text setters write each value straight into a text renderer and do no formatting of
 * their own.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using ZALVETIA.Common.UI.UserInterface.Lobby;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UiComponents
{
    [SceneResource(@"Palace/UiComponents/starBoosterTooltip.object")]
    public class PalaceStarBarTooltipUiControl : UiControl, IHoursMinutesSecondsTimer, IFormatTimer
    {
        public PalaceStarBarTooltipUiControl(AbstractNode rootNode) : base(rootNode) { }
        
        protected ControlNode _starsBoosterTooltip ;
        protected RenderStatesNode _timer ;
        protected BitmapTextNode _seconds ;
        protected BitmapTextNode _minutes ;
        protected BitmapTextNode _hours ;
        /// <summary>
        /// These constants mirror the event names sent below, but the methods pass string literals
        /// instead, so renaming one side does not change the other.
        /// </summary>
        public static class States {
            public const string Hidden = "hidden";
            public const string Show = "show";
            public const string Hide = "hide";
        }
        public void Show()
        {
            StarsBoosterTooltip_Show();
        }

        public void Hide()
        {
            StarsBoosterTooltip_Hide();
        }

        public void HideWithoutAnimation()
        {
            StarsBoosterTooltip_Hidden();
        }

        public string SecondsText
        {
            set => _seconds.TextRenderer.Text = value;
        }

        public string MinutesText
        {
            set => _minutes.TextRenderer.Text = value;
        }

        public string HoursText
        {
            set => _hours.TextRenderer.Text = value;
        }


        public void SwitchToHoursMinutesSecondsState()
        {
        }
		
		public void StarsBoosterTooltip_Hidden() 
		{ 
			_starsBoosterTooltip.StateMachine.SendEvent("hidden");
		}

		public void StarsBoosterTooltip_Show() 
		{ 
			_starsBoosterTooltip.StateMachine.SendEvent("show");
		}

		public void StarsBoosterTooltip_Hide() 
		{ 
			_starsBoosterTooltip.StateMachine.SendEvent("hide");
		}

        protected override void InitializeComponents()
        {
            _starsBoosterTooltip = _sceneObject.FindById<ControlNode>(@"starsBoosterTooltip");
            _timer = _starsBoosterTooltip.FindById<RenderStatesNode>(@"timer");
            _seconds = _timer.FindById<BitmapTextNode>(@"seconds");
            _minutes = _timer.FindById<BitmapTextNode>(@"minutes");
            _hours = _timer.FindById<BitmapTextNode>(@"hours");
            
            base.InitializeComponents();
        }
    }
}
