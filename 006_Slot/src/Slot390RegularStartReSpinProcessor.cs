/*
 * Runs just before each regular re-spin. It clears the footer win text, then executes the slot
 * action from the action provider through the frame pulse.
 */
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot390.ReSpins.Controllers;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot390.ReSpins.BlueRespins.Processors
{
	public class Slot390RegularStartReSpinProcessor : IReSpinsPreProcessor, ICommonReSpinsProcessor
	{
		private readonly IFramePulse _framePulse;
		private readonly ISlotActionProvider _actionProvider;
		private readonly ISpinStopFooter _footer;
		public string ReSpinsType { get; }


		public Slot390RegularStartReSpinProcessor(string reSpinsType, ISlotActionProvider actionProvider, ISpinStopFooter footer, IFramePulse framePulse)
		{
			ReSpinsType = reSpinsType;
			_actionProvider = actionProvider;
			_footer = footer;
			_framePulse = framePulse;
		}

		/// <summary>
		/// The text is cleared synchronously before the action starts. WithCancellation ties the
		/// returned task to the caller's token.
		/// </summary>
		public Task ProcessAsync(CancellationToken token)
		{
			_footer.SlotFooter.WinText.TextRenderer.Text = string.Empty;
			return _framePulse.StartActionAsync(_actionProvider.GetAction(), token).WithCancellation(token);
		}
	}
}
