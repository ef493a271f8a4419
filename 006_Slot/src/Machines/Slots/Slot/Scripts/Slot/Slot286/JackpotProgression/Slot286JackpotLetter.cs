/*
 * Wraps one progression letter node and drives its state machine. It sends "anim" as an awaitable
 * event, and "default" and "color" as immediate ones.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot286.JackpotProgression
{
	public class Slot286JackpotLetter
	{
		private readonly AbstractNode _node;

		/// <summary>
		/// The id argument is accepted but not stored.
		/// </summary>
		public Slot286JackpotLetter(AbstractNode node, int id)
		{
			_node = node;
		}

		public Task AnimAsync(CancellationToken token)
		{
			return _node.PostStateMachineEventAsync("anim", token);
		}

		public void SetDefaultState()
		{
			_node.PostStateMachineEvent("default");
		}

		public void SetColorState()
		{
			_node.PostStateMachineEvent("color");
		}
	}
}
