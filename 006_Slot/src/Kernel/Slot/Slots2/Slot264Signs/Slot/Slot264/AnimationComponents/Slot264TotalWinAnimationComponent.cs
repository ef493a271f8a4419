using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot252.Footer;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot264.AnimationComponents
{
	/// <inheritdoc />
	internal class Slot264TotalWinAnimationComponent : Slot252TotalWinAnimationComponent
	{
		private readonly IActivityFreeSpinsDetector _activityFreeSpinsDetector;

		/// <inheritdoc />
		public Slot264TotalWinAnimationComponent(
			IResponseProvider<SpinResponse> responseProvider,
			IBetManagerProvider betManagerProvider,
			IEventAggregator eventAggregator,
			FooterComponent footerComponent,
			IActivityFreeSpinsDetector activityFreeSpinsDetector,
			IFaceliftFeatureChecker faceliftFeatureChecker)
			: base(responseProvider,
				   betManagerProvider,
				   eventAggregator,
				   footerComponent,
				   faceliftFeatureChecker)
		{
			_activityFreeSpinsDetector = activityFreeSpinsDetector;
		}

		public override void Run(Awaiter<bool> awaiter)
		{
			var currResponse = _responseProvider.Current;
			var prevResponse = _responseProvider.Previous;

			if (_activityFreeSpinsDetector.IsLastFreeSpin(currResponse, prevResponse)
				&& currResponse.freeSpinModeId == 1)
				return;

			base.Run(awaiter);
		}

		/// <summary>
		/// We need to do nothing here for not recording the Total Wins.
		/// The Total Wins during the Free Spins will be recorded when the
		/// Free Spins will be ended.
		/// </summary>
		/// <param name="spinResponse">The spin response.</param>
		protected override void SlotStateOnBeforeStopFreeSpins(SpinResponse spinResponse)
		{
		}
	}
}
