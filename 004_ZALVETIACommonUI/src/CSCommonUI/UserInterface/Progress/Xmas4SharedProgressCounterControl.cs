/*
 * Shows two slot bonus counters in a shared-room progress view. Each SetSlotNProgress call copies
 * one SlotProgress into its counter: the progress number becomes the text, IsEnabled picks the
 * active or inactive state event, and IsVisible sets the counter's Hidden flag.
 * InitializeComponents finds each counter control from the scene root and then the text node
 * beneath it.
 */
using ZALVETIA.Common.UI.Model.Progress;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Progress
{
	[NotUniquePerMoment( 2 )]
	[SceneResource ("SharedRoomProgress/Xmas4/scene.object")]
	public class Xmas4SharedProgressCounterControl : UiControl, IProgressLobbyCounterControl
			{
				protected ControlNode _bonusProgress0;
				protected ControlNode _bonusProgress1;
				protected MultilineBitmapTextNode _bonusCounter0;
				protected MultilineBitmapTextNode _bonusCounter1;
				/// <summary>
				/// Returns the control itself as its scene node.
				/// </summary>
				public AbstractNode SceneNode { get { return this; } }

				public Xmas4SharedProgressCounterControl (ContainerNode rootNode) : base (rootNode) {}

				/// <summary>
				/// Text, state and visibility are set independently. For Progress 3 with IsEnabled
				/// false and IsVisible true, the counter reads 3, gets the inactive event and is
				/// shown. A hidden counter still receives its text and state.
				/// </summary>
				public void SetSlot1Progress (SlotProgress progress)
				{
					_bonusCounter0.TextRenderer.Text = progress.Progress.ToString ();
					if (progress.IsEnabled) {
						BonusProgress0_Active ();
					} else {
						BonusProgress0_Inactive ();
					}
					_bonusProgress0.Hidden = !progress.IsVisible;
				}

				/// <summary>
				/// Runs the same steps as SetSlot1Progress on the second counter and its nodes.
				/// </summary>
				public void SetSlot2Progress (SlotProgress progress)
				{
					_bonusCounter1.TextRenderer.Text = progress.Progress.ToString ();
					if (progress.IsEnabled) {
						BonusProgress1_Active ();
					} else {
						BonusProgress1_Inactive ();
					}
					_bonusProgress1.Hidden = !progress.IsVisible;
				}

				public void BonusProgress0_Inactive ()
				{
					_bonusProgress0.StateMachine.SendEvent (States.Inactive);
				}
				public void BonusProgress0_Active ()
				{
					_bonusProgress0.StateMachine.SendEvent (States.Active);
				}
				public void BonusProgress1_Inactive ()
				{
					_bonusProgress1.StateMachine.SendEvent (States.Inactive);
				}
				public void BonusProgress1_Active ()
				{
					_bonusProgress1.StateMachine.SendEvent (States.Active);
				}
				protected override void InitializeComponents ()
				{
					_bonusProgress0 = _sceneObject.FindById<ControlNode> ("bonusProgress0");
					_bonusProgress1 = _sceneObject.FindById<ControlNode> ("bonusProgress1");
					// Each text node is searched only inside its own progress control, so the two
					// counters cannot pick up each other's text.
					_bonusCounter0 = (_bonusProgress0 as AbstractNode).FindById<MultilineBitmapTextNode> ("bonusCounter0");
					_bonusCounter1 = (_bonusProgress1 as AbstractNode).FindById<MultilineBitmapTextNode> ("bonusCounter1");
					base.InitializeComponents ();
				}
				public static class States
				{
					public const string Inactive = "inactive";
					public const string Active = "active";
				}		
	}
}
