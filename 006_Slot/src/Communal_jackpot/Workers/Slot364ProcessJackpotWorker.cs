/*
 * Runs the jackpot presentation step for slot 364 as a worker and picks one of two controllers on
 * each run. The choice reads whatever spin response the provider holds when DoWorkAsync is called.
 */
namespace TelmeRia.Slot.Slot.Slot364
{
	using System.Threading;
	using System.Threading.Tasks;
	using TelmeRia.Core.ReelNetAPI;
	using TelmeRia.Shared.Slot.WorkersInfra.Workers;
	using TelmeRia.Slot.Slot.Slot275.Jackpot;

	internal class Slot364ProcessJackpotWorker : IWorker
	{
		private readonly IResponseProvider<SpinResponse> _spinResponse;
		private readonly ISlot275JackpotController _jackpotController;
		private readonly Slot364SocialJackpotController _socialJackpotController;

		public Slot364ProcessJackpotWorker(
			ISlot275JackpotController jackpotController,
			Slot364SocialJackpotController socialSocialJackpotController,
			IResponseProvider<SpinResponse> spinResponse)
		{
			_jackpotController = jackpotController;
			_socialJackpotController = socialSocialJackpotController;
			_spinResponse = spinResponse;
		}

		public Task DoWorkAsync(CancellationToken token)
		{
			// Responses carrying the communal jackpot feature go to the social controller. All
			// other responses go to the shared Slot275 jackpot controller. The chosen controller's
			// task is returned without awaiting it.
			return _spinResponse.Current.IsFeatureExists("COMMUNAL_JACKPOT_FEATURE")
				? _socialJackpotController.ShowJackpotAsync(token)
				: _jackpotController.ShowJackpotAsync(token);
		}
	}
}
