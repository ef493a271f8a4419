/*
 * Wraps one scene counter node. It finds the node by name and its txt_reSpins text child on first
 * use, and sends "win", "hide" and "show" state-machine events to the node.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.Counter
{
	public class Slot409ReSpinsCounter
	{
		private readonly Lazy<ControlNode> _rsCounter;
		private readonly Lazy<BitmapTextNode> _txt;

		public string Tag { get; }
		
		public Slot409ReSpinsCounter(string tag, string counterName, ISlotSceneProvider slotSceneProvider)
		{
			Tag = tag;
			// SlotScene is read only when the node is first needed, not at construction, and the
			// text lookup likewise waits until the first SetText.
			_rsCounter = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(counterName));
			_txt = new Lazy<BitmapTextNode>(() => _rsCounter.Value.FindById<BitmapTextNode>("txt_reSpins"));
		}

		public void Win()
		{
			_rsCounter.Value.PostStateMachineEvent("win");
		}
		
		public void Hide()
		{
			_rsCounter.Value.PostStateMachineEvent("hide");
		}
		
		public void Show()
		{
			_rsCounter.Value.PostStateMachineEvent("show");
		}

		/// <summary>
		/// The value is shown as its plain decimal string, so 3 displays "3".
		/// </summary>
		public void SetText(long value)
		{
			_txt.Value.TextRenderer.Text = value.ToString();
		}
	}
}
