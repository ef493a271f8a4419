/*
 * Represents one paging dot as a layout element built from the paging scene resource, with two
 * states, "default" and "active", posted to the padingStates node's state machine.
 * InitializeComponents assigns that node before calling the base initialization, and both state
 * methods depend on that having run.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UiComponents
{
    [NotUniquePerMoment]
    [SceneResource(@"Palace/UiComponents/paging.object")]
    public class PalaceTimeBonusDotUiControl : LayoutElementUiControl
    {
        public PalaceTimeBonusDotUiControl(BoundsLayoutElementNode rootNode) : base(rootNode) { }

        protected ControlNode _padingStates ;
        public static class States {
            public const string Default = "default";
            public const string Active = "active";
        }
		
		public void PadingStates_Default() 
		{ 
			_padingStates.StateMachine.SendEvent("default");
		}

		public void PadingStates_Active() 
		{ 
			_padingStates.StateMachine.SendEvent("active");
		}

        protected override void InitializeComponents()
        {
            _padingStates = _sceneObject.FindById<ControlNode>(@"padingStates");
            
            base.InitializeComponents();
        }
    }
}
