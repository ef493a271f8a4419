/*
 * Wraps the bottom panel animation scene. InitializeComponents finds the bottomAnimStates control
 * from the scene root, then the footer_inner and fx containers beneath it. Each public
 * BottomAnimStates_ method sends one event name from States to that control's state machine. The
 * class keeps no state beyond these node references, so every method relies on
 * InitializeComponents having assigned _bottomAnimStates first.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.PowerPlay
{
	[SceneResource ("PowerPlay/BottomPanelAnimation/bottomAnimStates.object")]
	public class PowerPlayBottomPanelAnimationUiControl : UiControl
			{
				/// <summary>
				/// Every BottomAnimStates_ method sends its event to this node's state machine, and
				/// the two child containers are looked up beneath it.
				/// </summary>
				protected ControlNode _bottomAnimStates ;
				protected ContainerNode _footer_inner ;
				protected ContainerNode _fx ;
				public PowerPlayBottomPanelAnimationUiControl (AbstractNode rootNode) : base (rootNode) {}
				public void BottomAnimStates_Empty ()
				{
					_bottomAnimStates.StateMachine.SendEvent (States.Empty);
				}
				public void BottomAnimStates_Intro ()
				{
					_bottomAnimStates.StateMachine.SendEvent (States.Intro);
				}
				public void BottomAnimStates_Idle ()
				{
					_bottomAnimStates.StateMachine.SendEvent (States.Idle);
				}
				public void BottomAnimStates_Speed ()
				{
					_bottomAnimStates.StateMachine.SendEvent (States.Speed);
				}
				public void BottomAnimStates_Spin ()
				{
					_bottomAnimStates.StateMachine.SendEvent (States.Spin);
				}
				public void BottomAnimStates_Win ()
				{
					_bottomAnimStates.StateMachine.SendEvent (States.Win);
				}
				protected override void InitializeComponents ()
				{
					_bottomAnimStates = _sceneObject.FindById<ControlNode> ("bottomAnimStates");
					_footer_inner = (_bottomAnimStates as AbstractNode).FindById<ContainerNode> ("footer_inner");
					_fx = (_bottomAnimStates as AbstractNode).FindById<ContainerNode> ("fx");
					// The base initialization runs only after all three fields are assigned.
					base.InitializeComponents ();
				}
				public static class States
				{
					public const string Empty = "empty";
					public const string Intro = "intro";
					public const string Idle = "idle";
					public const string Speed = "speed";
					public const string Spin = "spin";
					public const string Win = "win";
				}		
	}
}
