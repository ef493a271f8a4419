/*
 * Drives a rooftop countdown built from the rooftopCounter scene resource, with two digit slots
 * each for days, hours and minutes, plus dimming and walkthrough highlight layers. The class only
 * locates the digit slots and exposes them as containers through the six holder properties, and
 * other code shows the actual digits through them. The Dim_ and WalkthroughFx_ methods post
 * literal event names to the dim and walkthroughFx state machines.
 */
using System.Collections.Generic;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UiComponents
{
    [SceneResource(@"Palace/UiComponents/rooftopCounter.object")]
    public class PalaceRooftopTimerUiControl : UiControl
    {
        public PalaceRooftopTimerUiControl(AbstractNode rootNode) : base(rootNode) { }
        
        protected ControlNode _dim ;
        protected ContainerNode _minSecondDigit ;
        protected ContainerNode _minFirstDigit ;
        protected ContainerNode _hrsSecondDigit ;
        protected ContainerNode _hrsFirstDigit ;
        protected ContainerNode _daysSecondDigit ;
        protected ContainerNode _daysFirstDigit ;
        protected RenderStatesNode _logo_blink_2 ;
        protected RenderStatesNode _logo_blink_3 ;
        protected ControlNode _walkthroughFx ;
        /// <summary>
        /// Holds every node with the id logo_blink_1 under the dim node, which is why it is a
        /// collection filled by FindAllById, while the other two blink nodes are single lookups.
        /// </summary>
        protected IReadOnlyCollection<RenderStatesNode> _dimlogo_blink_1 ;
        public static class States {
            public const string Default = "default";
            public const string On = "on";
            public const string Off = "off";
            public const string Dimmed = "dimmed";
            public const string Show = "show";
        }
        
        
        /// <summary>
        /// The first and second digit holders are exposed unchanged, and this class does not decide
        /// which digit value goes into which holder.
        /// </summary>
        public ContainerNode DaysFirstDigitHolder => _daysFirstDigit;
        
        public ContainerNode DaysSecondDigitHolder => _daysSecondDigit;

        public ContainerNode HoursFirstDigitHolder => _hrsFirstDigit;

        public ContainerNode HoursSecondDigitHolder => _hrsSecondDigit;

        public ContainerNode MinutesFirstDigitHolder => _minFirstDigit;

        public ContainerNode MinutesSecondDigitHolder => _minSecondDigit;
		
		public void Dim_Default() 
		{ 
			_dim.StateMachine.SendEvent("default");
		}

		public void Dim_On() 
		{ 
			_dim.StateMachine.SendEvent("on");
		}

		public void Dim_Off() 
		{ 
			_dim.StateMachine.SendEvent("off");
		}

		public void Dim_Dimmed() 
		{ 
			_dim.StateMachine.SendEvent("dimmed");
		}

		public void WalkthroughFx_Default() 
		{ 
			_walkthroughFx.StateMachine.SendEvent("default");
		}

		public void WalkthroughFx_Show() 
		{ 
			_walkthroughFx.StateMachine.SendEvent("show");
		}

        /// <summary>
        /// Every lookup starts from _dim, so the dim node must be found first, and the base
        /// initialization runs only after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _dim = _sceneObject.FindById<ControlNode>(@"dim");
            _minSecondDigit = _dim.FindById<ContainerNode>(@"minSecondDigit");
            _minFirstDigit = _dim.FindById<ContainerNode>(@"minFirstDigit");
            _hrsSecondDigit = _dim.FindById<ContainerNode>(@"hrsSecondDigit");
            _hrsFirstDigit = _dim.FindById<ContainerNode>(@"hrsFirstDigit");
            _daysSecondDigit = _dim.FindById<ContainerNode>(@"daysSecondDigit");
            _daysFirstDigit = _dim.FindById<ContainerNode>(@"daysFirstDigit");
            _logo_blink_2 = _dim.FindById<RenderStatesNode>(@"logo_blink_2");
            _logo_blink_3 = _dim.FindById<RenderStatesNode>(@"logo_blink_3");
            _walkthroughFx = _dim.FindById<ControlNode>(@"walkthroughFx");
            _dimlogo_blink_1 = _dim.FindAllById<RenderStatesNode>(@"logo_blink_1");
            
            base.InitializeComponents();
        }
    }
}
