/*
 * Handles the footer's free-spins total win like TotalWinAnimationComponent but hands the digit
 * animation to an injected IFooterFreeSpinsTotalWinController. The footer and controller come in
 * through the constructor rather than from a footer component. The amount cached on each request
 * is what Run animates to during regular free spins with a win or minimal win. Spin presses,
 * max-lines spins with facelift off, and unloading all end the controller's animation.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using static TelmeRia.Shared.Utils;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.FooterEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Shared.Slot.Footer;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.SlotCommon
{
	internal class TotalWinAnimationComponentNew : SlotComponent, IRunnerComponent, IListener<SpinPressed>, IListener<MaxLinesPressed>
	{
		/// <summary>
		/// Set once in the constructor and never replaced.
		/// </summary>
		protected readonly IFooterWithTotalWin Footer;
		protected readonly IFooterFreeSpinsTotalWinController _totalWinController;
		private readonly IFaceliftFeatureChecker _faceliftFeatureChecker;
		protected SlotStateProvider _slotState;
		private bool EnableSpinOnMaxBetPressed => !_faceliftFeatureChecker.FaceliftEnabled();

		public TotalWinAnimationComponentNew(IFooterWithTotalWin footer,
			IFooterFreeSpinsTotalWinController totalWinController, IFaceliftFeatureChecker faceliftFeatureChecker)
		{
			this.Footer = footer;
			_totalWinController = totalWinController;
			_faceliftFeatureChecker = faceliftFeatureChecker;
		}

		protected long FreeSpinsAmount { get; set; }

		public override void Initialize()
		{
			base.Initialize();
			_slotState = MachineEnvironment.SlotState;
			_slotState.StartGeneralFreeSpins += OnStartGeneralFreeSpins;
			_slotState.StopGeneralFreeSpins += OnStopGeneralFreeSpins;
			_slotState.BeforeStopFreeSpins += SlotStateOnBeforeStopFreeSpins;
			// Subscriptions must be undone in Unsubscribe; the slot state reference is kept for
			// that purpose.
			GameStateMachine.MakeRequest.ParamedEntered += MakeRequestOnParamedEntered;
		}

		public override void Unsubscribe()
		{
			if (_slotState != null)
			{
				_slotState.StartGeneralFreeSpins -= OnStartGeneralFreeSpins;
				_slotState.StopGeneralFreeSpins -= OnStopGeneralFreeSpins;
				_slotState.BeforeStopFreeSpins -= SlotStateOnBeforeStopFreeSpins;
			}

			if (GameStateMachine != null)
				GameStateMachine.MakeRequest.ParamedEntered -= MakeRequestOnParamedEntered;
			base.Unsubscribe();
		}

		/// <summary>
		/// Reports the final free-spins amount as a Win event, with the same value for both
		/// arguments, just before free spins stop.
		/// </summary>
		protected void SlotStateOnBeforeStopFreeSpins(SpinResponse spinResponse)
		{
			long amount = (long)spinResponse.FreeSpinsAmount;
			MachineEnvironment.EventAggregator.SendMessageAsync(new SlotEvents.Win(amount, amount));
		}

		/// <summary>
		/// Cached on entry to each request so that Run can later animate to the latest total.
		/// </summary>
		protected void MakeRequestOnParamedEntered(SpinResponse current, SpinResponse previous)
		{
			if (current != null)
				FreeSpinsAmount = (long)current.FreeSpinsAmount;
		}

		protected void OnStopGeneralFreeSpins(SpinResponse spinResponse)
		{
			Footer?.SetActiveFreeSpinsTexts(false);
		}

		protected virtual void OnStartGeneralFreeSpins(SpinResponse spinResponse)
		{
			if (spinResponse != null)
			{
				Footer.TotalWinText.TextRenderer.Text = spinResponse.FreeSpinsAmount.ToCommaSeparatedString();
				Footer.SetActiveFreeSpinsTexts(true);
			}
		}

		/// <summary>
		/// Ends any running animation before unloading so it no longer drives the footer.
		/// </summary>
		public override void Unload(LoadContext context)
		{
			_totalWinController.EndAnimation();
			base.Unload(context);
		}

		public void Handle(SpinPressed message)
		{
			_totalWinController.EndAnimation();
		}

		public void Handle(MaxLinesPressed message)
		{
			if (message.IsSpinPressed && EnableSpinOnMaxBetPressed)
				_totalWinController.EndAnimation();
		}

		public virtual void Run(Core.Awaiter<bool> awaiter)
		{
			if (_slotState.IsRegularFreespins)
			{
				SpinResponse response = LastResponse;
				
				// Example: a spin with WinAmount 0 and FreeSpinsMinimalWin 0 leaves the footer
				// unanimated.
				if (response.WinAmount > 0L || response.FreeSpinsMinimalWin > 0L)
					_totalWinController.StartDigitAnimation(FreeSpinsAmount);
			}
		}
	}
}
