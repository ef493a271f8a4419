/*
 * Scene control for one expanded icon, which is its own scene node and records the reel cell and
 * size it covers.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot288.ExpandedIcons.Icon;

/// <summary>
/// The resource path has a {0} placeholder, and the factory passes the icon's height as its
/// creation argument.
/// </summary>
[DynamicSlotResource("slot/tall_wild_x{0}.object")]
public class Slot288ExpandedIcon : UiControl, ISlot288ExpandedIcon
{
	public AbstractNode Node => this;
	public Point ReelsPosition { get; set; }
	public Size ReelsSize { get; set; }

	public Slot288ExpandedIcon(AbstractNode rootNode) : base(rootNode)
	{
	}

	/// <summary>
	/// Posts the "anim" event and returns a finished task at once, without waiting for the event to
	/// complete.
	/// </summary>
	public Task AnimAsync(CancellationToken token)
	{
		_sceneObject.PostStateMachineEventAsync("anim", token).WithCancellation(token);
		return Task.CompletedTask;
	}

	public Task AppearAsync(CancellationToken token)
	{
		// The returned task follows the "appear" event and is wrapped with the token.
		return _sceneObject.PostStateMachineEventAsync("appear", token).WithCancellation(token);
	}
}
