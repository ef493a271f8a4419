/*
 * Shows the two-button scatter choice popup and turns a button click into a chosen index.
 * InitializeComponents resolves the scene nodes and Initialize fills their texts.
 * WaitUserChoiceAsync then awaits a TaskCompletionSource that a button handler or CancelPopup
 * completes. After the choice, the caller plays one of two state machine events on the items node
 * to show which feature starts.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Utils;
using System.Threading.Tasks;
namespace TelmeRia.Slot.Slot.Slot293.Scatter;

[SlotResource("slot/popups/scatter/scene.object")]
public class Slot293ScatterGamePopup : PopupV3Layout<Unit>
{
	/// <summary>
	/// A new source is created on each WaitUserChoiceAsync call. Both click handlers and
	/// CancelPopup complete this one instance.
	/// </summary>
	private TaskCompletionSource<int> _waitToken;

	private ControlNode _items;

	private ButtonNode _button0;

	private ButtonNode _button1;

	private TextRendererNode _text0;

	private TextRendererNode _text1;

	private TextRendererNode _text2;

	public Slot293ScatterGamePopup(ContainerNode node)
		: base(node)
	{
	}

	public void Initialize(Slot293ScatterGamePopupDto popupDto)
	{
		// Both buttons show the same shortened prize text. The free spin count text exists only
		// under the first button, as resolved in InitializeComponents.
		string text = popupDto.ScatterPrize.ToShortenedString();
		_text0.TextLineRenderer.Text = text;
		_text1.TextLineRenderer.Text = text;
		_text2.TextLineRenderer.Text = popupDto.FreeSpinsCount.ToShortenedStringEx();
	}

	public async Task<int> WaitUserChoiceAsync()
	{
		_waitToken = new TaskCompletionSource<int>();
		_button0.Clicked += Button0Clicked;
		_button1.Clicked += Button1Clicked;
		try
		{
			return await _waitToken.Task;
		}
		finally
		{
			// The handlers are detached on every exit (choice, cancellation or exception), so
			// clicks after the wait ends no longer reach the source.
			_button0.Clicked -= Button0Clicked;
			_button1.Clicked -= Button1Clicked;
		}
	}

	private void Button0Clicked()
	{
		// The result index matches the button's node id: item0 gives 0 and item1 gives 1.
		_waitToken.SetResult(0);
	}

	private void Button1Clicked()
	{
		_waitToken.SetResult(1);
	}

	public void CancelPopup()
	{
		// TrySetCanceled does not throw if a click already completed the source. Otherwise the
		// awaiting WaitUserChoiceAsync ends with a cancellation exception.
		_waitToken.TrySetCanceled();
	}

	public Task ShowFreeSpinsStartAsync()
	{
		return _items.PostStateMachineEventAsync("win_0");
	}

	public Task ShowReSpinsStartAsync()
	{
		return _items.PostStateMachineEventAsync("win_1");
	}

	protected override void InitializeComponents()
	{
		base.InitializeComponents();
		// Both buttons are looked up under the items node, and each text node is looked up under
		// its own button.
		_items = _sceneObject.FindById<ControlNode>("items");
		_button0 = _items.FindById<ButtonNode>("item0");
		_button1 = _items.FindById<ButtonNode>("item1");
		_text0 = _button0.FindById<TextRendererNode>("win_text");
		_text1 = _button1.FindById<TextRendererNode>("win_text");
		_text2 = _button0.FindById<TextRendererNode>("count_text");
	}
}
