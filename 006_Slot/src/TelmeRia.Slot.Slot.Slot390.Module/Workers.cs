/*
 * Worker names for the Slot390 module, held as string constants. All but one are set through
 * nameof, so each of those values equals its identifier.
 */
namespace TelmeRia.Slot.Slot.Slot390.Module
{
	public static class Workers
	{
		public const string UpdateFooterWorker = nameof(UpdateFooterWorker);
		public const string WinLinesAnimationWorker = nameof(WinLinesAnimationWorker);
		/// <summary>
		/// Written as a literal equal to its name. Unlike the nameof entries, renaming this
		/// constant leaves its string value unchanged.
		/// </summary>
		public const string PostSlotStopWorker = "PostSlotStopWorker";
		public const string MiniGameWorker = nameof(MiniGameWorker);
		public const string InitToIdle = nameof(InitToIdle);
		/// <summary>
		/// Regular and conditional slot stops are separate names, and CompositeSlotStop, declared
		/// further down, is a third stop name.
		/// </summary>
		public const string SlotStopRegular = nameof(SlotStopRegular);
		public const string SlotStopConditional = nameof(SlotStopConditional);

		public const string FreeSpinRecoveryWorker = nameof(FreeSpinRecoveryWorker);

		public const string SlotStart = nameof(SlotStart);

		/// <summary>
		/// Free-spin start has its own name beside SlotStart, so the two can be told apart by
		/// string.
		/// </summary>
		public const string FsSlotStart = nameof(FsSlotStart);

		public const string BeginFreeSpinsWorker = nameof(BeginFreeSpinsWorker);

		public const string FreeSpinsEndWorker = nameof(FreeSpinsEndWorker);

		public const string EndFreeSpinsCompositeWorker =
			nameof(EndFreeSpinsCompositeWorker);

		public const string StopToIdleWorker = nameof(StopToIdleWorker);

		public const string CompositeSlotStop = nameof(CompositeSlotStop);

		public const string BeginFreeSpinsCompositeWorker =
			nameof(BeginFreeSpinsCompositeWorker);

		public const string MiniGameCompositeWorker =
			nameof(MiniGameCompositeWorker);

		public const string FreeSpinsIconsReplacer = nameof(FreeSpinsIconsReplacer);

		public const string FsCounterUpdateWorker =
			nameof(FsCounterUpdateWorker);

		public const string ScatterCompositeWorker = nameof(ScatterCompositeWorker);
		public const string UpdateBowlsWorker = nameof(UpdateBowlsWorker);
		public const string FlyIconsWorker = nameof(FlyIconsWorker);
		/// <summary>
		/// Two immediate-stop names exist: ReSpinImmediatelyStop for re-spins and
		/// ImmediatelyStopRegular for regular stops.
		/// </summary>
		public const string ReSpinImmediatelyStop = nameof(ReSpinImmediatelyStop);

		public const string ImmediatelyStopRegular = nameof(ImmediatelyStopRegular);
	}
}
