/*
 * Turns reel anticipation off during fast spins. When the fast-spin condition provider reports
 * fast spin as enabled, each reel gets a NullReelAnticipator. Otherwise the base provider builds
 * the anticipator through the factory.
 */
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Shared.Slot.FastSpin;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot401.Anticipation
{
	public class Slot401AnticipationProvider : AnticipationProvider
	{
		private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;

		public Slot401AnticipationProvider(IReelAnticipatorFactory anticipatorFactory, ISlotFastSpinConditionProvider 
		fastSpinConditionProvider) : base(anticipatorFactory)
		{
			_fastSpinConditionProvider = fastSpinConditionProvider;
		}

		public override async Task<IReelAnticipator> GetAnticipationAsync(int reelIndex, System.Threading.CancellationToken token)
		{
			// Checked on every call, so a change to fast spin takes effect on the next reel
			// requested.
			if (_fastSpinConditionProvider.IsFastSpinEnabled())
				return new NullReelAnticipator();

			return await base.GetAnticipationAsync(reelIndex, token);
		}
	}
}
