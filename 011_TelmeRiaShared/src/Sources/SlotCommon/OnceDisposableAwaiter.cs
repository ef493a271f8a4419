/*
 * Holds a single awaiter set by Reset. WaitAsync, AddRef and Release each take the awaiter and
 * clear it, so only the first of these calls after a Reset reaches it. Later calls do nothing, and
 * WaitAsync then completes at once.
 */
using System.Threading.Tasks;
using TelmeRia.Core;

namespace TelmeRia.Slot.SlotCommon
{
	public class OnceDisposableAwaiter
	{
		private Awaiter<bool> _awaiter;

		public void Reset(Awaiter<bool> awaiter)
		{
			_awaiter = awaiter;
		}

		public async Task WaitAsync()
		{
			var temp = _awaiter;

			_awaiter = null;

			if (temp != null)
			{
				await temp.Task;
			}
		}

		public void AddRef()
		{
			var temp = _awaiter;

			_awaiter = null;

			temp?.AddRef();
		}

		public void Release()
		{
			var temp = _awaiter;

			_awaiter = null;

			temp?.Release();
		}
	}
}
