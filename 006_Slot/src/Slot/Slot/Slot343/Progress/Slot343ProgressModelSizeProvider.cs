/*
 * Reports a fixed progress model size of 16 through IProgressModelSizeProvider.
 */
using TelmeRia.Shared.Slot.Progress;

namespace TelmeRia.Slot.Slot.Slot343.Progress
{
	public class Slot343ProgressModelSizeProvider : IProgressModelSizeProvider
	{
		public int Size() => 16;
	}
}
