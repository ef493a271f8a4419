/*
 * Drives one coin scene object from the stickyicons resource by posting named state-machine events
 * to its root node and writing its value into the coin_txt text child. InitializeComponents must
 * run before any other member, since it resolves the root and text nodes that every other method
 * uses.
 */
using Slots.Common.Utils;
using Monosyne.Actions.Interval;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
namespace TelmeRia.Slot.Slot.Slot253.Sticky
{
	using Monosyne.Scene.V3;

	[NotUniquePerMoment(30)]
	[SlotResource("slot/stickyicons/scene.object")]
	internal class Slot253CoinUiControl : UiControl
	{
		private ControlNode _root;
		private TextRendererNode _text;
		private const string CoinTextId = "coin_txt";

		public Slot253CoinUiControl(AbstractNode rootNode)
			: base(rootNode)
		{
		}

		protected override void InitializeComponents()
		{
			base.InitializeComponents();
			_root = (ControlNode) _sceneObject;
			_text = _root.FindById<TextRendererNode>(CoinTextId);
		}

		public void Show(bool animated, bool doubled)
		{
			// Only the non-animated show uses the doubled flag to pick the double or static pose;
			// an animated show always posts show.
			var evt = doubled ? "double" : "static"; 
			_root.PostStateMachineEvent(animated ? "show" : evt);
		}

		public void Hide()
		{
			_root.PostStateMachineEvent("default");
		}

		/// <summary>
		/// The three Get methods return waitable actions, so callers can chain the show, win and
		/// to_one animations into a sequence.
		/// </summary>
		public AbstractIntervalAction GetShowAction()
		{
			return _root.PostStateMachineEventAndWait("show");
		} 

		public AbstractIntervalAction GetWinAction()
		{
			return _root.PostStateMachineEventAndWait("win");
		} 

		public AbstractIntervalAction GetSeparateAction()
		{
			return _root.PostStateMachineEventAndWait("to_one");
		}

		public void SetCoinValue(double value)
		{
			// A value of zero or below clears the text instead of printing a number.
			_text.TextLineRenderer.Text = value > 0 ? value.ToShortenedStringEx() : string.Empty;
		}
	}
}
