/*
 * A page counts as completed exactly when the free spin mode id is one of the configured super
 * free spins mode ids, and the page-completed popup is wanted in the same cases.
 */
using System.Linq;
using TelmeRia.Shared.Slot.Book;
using TelmeRia.Slot.Slot.Slot270.Configs;

namespace TelmeRia.Slot.Slot.Slot270.Book
{
	public class Slot270BookPageCompletedDataProvider : IBookPageCompletedDataProvider
	{
		private readonly Slot270FreeSpinsModeIdConfig _modeIdConfig;

		public bool IsPageCompleted(int freeSpinModeId)
		{
			// Slot270BookController uses this check both to skip its regular free-spin branch and
			// to start the super free spins sequence.
			return _modeIdConfig.BookSuperFreeSpinsModeIdsList.Contains(freeSpinModeId);
		}

		public bool IsPageCompletedPopupNeeded(int freeSpinModeId)
		{
			return IsPageCompleted(freeSpinModeId);
		}

		public Slot270BookPageCompletedDataProvider(Slot270FreeSpinsModeIdConfig modeIdConfig)
		{
			_modeIdConfig = modeIdConfig;
		}
	}
}
