/*
 * Lists machine feature types and statuses, with each member paired with a Value attribute string.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.MachineFeatures
{
	public enum MachineFeatureType
	{
		[Value("Unknown")]
		Unknown = 0,

		[Value("FREE_SPIN")]
		CasinoFreeSpins = 1,

		/// <summary>
		/// Implicitly numbered: MaasFreeSpins is 2 and the following members are 3, 4 and 5, so
		/// inserting a member above them shifts their numbers.
		/// </summary>
		[Value("FS_AS_SKU")]
		MaasFreeSpins,

		[Value("SHARABLE_FS_AS_SKU")]
		SharableFreeSpins,

        [Value("COMPENSATION_FS_AS_SKU")]
        CompensationFreeSpins,

        [Value("PS_AS_SKU")]
        MaasPowerSpins,
    }

	public enum MachineFeatureStatus
	{
		[Value("Unknown")]
		Unknown = 0,
		
		[Value("ACTIVATED")]
		Activated = 1,

		[Value("QUEUED")]
		Queued = 2,

		[Value("NEW")]
		New = 3,
		
		[Value("IN_PROGRESS")]
		InProgress = 4
	}
}
