/*
 * Shows and animates the free-spins total win in the footer. It caches each request's
 * FreeSpinsAmount, writes the total into the footer text when general free spins start, and hides
 * those texts when they stop. When run as a runner step during regular free spins with a win or
 * minimal win, it counts the footer digits up to the cached total through a frame-driven action
 * activator. A spin press, or a max-lines press that also spins while facelift is off, ends the
 * running animation early.
 */
using System;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using static TelmeRia.Shared.Utils;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.FooterEvents;
using TelmeRia.Slot.Footer;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;

namespace TelmeRia.Slot.SlotCommon
{
	internal class TotalWinAnimationComponent : SlotComponent, IRunnerComponent, IListener<SpinPressed>, IListener<MaxLinesPressed>
	{
		/// <summary>
		/// Cast from the footer component's Footer in Initialize, so that footer must implement
		/// IFooterWithTotalWin.
		/// </summary>
		protected IFooterWithTotalWin Footer { get; private set; }
		protected const int DigitsAnimateDuration = 1000;
		private readonly IFaceliftFeatureChecker _faceliftFeatureChecker;
		protected SlotStateProvider _slotState;
		protected ActionActivator _actionActivator;
		/// <summary>
		/// Last total the digit animation finished on, used to skip repeating the same count.
		/// </summary>
		protected long _currentTotalWin;

		public TotalWinAnimationComponent(
			TelmeRia.Slot.Footer.FooterComponent footerComponent,
			IFaceliftFeatureChecker faceliftFeatureChecker)
		{
			_footerComponent = footerComponent;
			_faceliftFeatureChecker = faceliftFeatureChecker;
		}

		protected long FreeSpinsAmount { get; set; }

		private readonly FooterComponent _footerComponent;
		/// <summary>
		/// Max-bet spins stop the animation only when facelift is disabled.
		/// </summary>
		private bool EnableSpinOnMaxBetPressed => !_faceliftFeatureChecker.FaceliftEnabled();

		public override void Initialize()
		{
			base.Initialize();
			Footer = (IFooterWithTotalWin)_footerComponent.Footer;
			_slotState = MachineEnvironment.SlotState;
			// The activator runs on the game's frame pulse, so the digit action advances once per
			// frame.
			_actionActivator = new ActionActivator(MachineEnvironment.Game.FramePulse);
			_slotState.StartGeneralFreeSpins += OnStartGeneralFreeSpins;
			_slotState.StopGeneralFreeSpins += OnStopGeneralFreeSpins;
			_slotState.BeforeStopFreeSpins += SlotStateOnBeforeStopFreeSpins;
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
		/// Before free spins stop, the accumulated free-spins amount is sent as a Win event, with
		/// the same value for both arguments.
		/// </summary>
		protected virtual void SlotStateOnBeforeStopFreeSpins(SpinResponse spinResponse)
		{
			long amount = (long)spinResponse.FreeSpinsAmount;
			MachineEnvironment.EventAggregator.SendMessageAsync(new SlotEvents.Win(amount, amount));
		}

		/// <summary>
		/// Cached here so Run can animate to the total of the latest request.
		/// </summary>
		private void MakeRequestOnParamedEntered(SpinResponse current, SpinResponse previous)
		{
			if (current != null)
				FreeSpinsAmount = (long)current.FreeSpinsAmount;
		}

		private void OnStopGeneralFreeSpins(SpinResponse spinResponse)
		{
			Footer?.SetActiveFreeSpinsTexts(false);
		}

		protected void OnStartGeneralFreeSpins(SpinResponse spinResponse)
		{
			if (spinResponse != null && Footer != null)
			{
				Footer.TotalWinText.TextRenderer.Text = spinResponse.FreeSpinsAmount.ToCommaSeparatedString();
				Footer.SetActiveFreeSpinsTexts(true);
			}
		}

		public override void Unload(LoadContext context)
		{
			_actionActivator?.Stop();
			base.Unload(context);
		}

		public void Handle(SpinPressed message)
		{
			StopActivator();
		}

		public void Handle(MaxLinesPressed message)
		{
			if (message.IsSpinPressed && EnableSpinOnMaxBetPressed)
				StopActivator();
		}

		/// <summary>
		/// Ends the activator only if it was started, so repeated presses are harmless.
		/// </summary>
		private void StopActivator()
		{
			if (_actionActivator != null && _actionActivator.Started)
				_actionActivator.End();
		}

		protected virtual void StartDigitAnimation(long winAmount)
		{
			// Example: after an animation to 1500 completes, a later call with 1500 returns at
			// once; a call with 2000 animates over DigitsAnimateDuration, taken as milliseconds.
			if (Footer == null || _currentTotalWin == winAmount || Footer.TotalWinText == null)
				return;
			AbstractIntervalAction animTextDigitAction =
				Slots.Common.Utils.ActionHelpers.GetAnimateTextLabelDigitAction(Footer.TotalWinText, winAmount,
					DigitsAnimateDuration);
			if (animTextDigitAction == null)
				return;
			_actionActivator.Action = animTextDigitAction;
			// On the action's first Done, the final value is written and the footer win set, so
			// the end state is exact whatever the interpolation showed last.
			Monosyne.Ext.Utils.EventUtils.SubscribeFireOnceEvent(
				a => animTextDigitAction.Done += a,
				a => animTextDigitAction.Done -= a,
				() =>
				{
					_currentTotalWin = winAmount;
					Footer.TotalWinText.TextRenderer.Text = winAmount.ToCommaSeparatedString();
					Footer.SetWin(winAmount);
				});
			_actionActivator.Start();
		}

		public virtual void Run(Core.Awaiter<bool> awaiter)
		{
			StartDigitAnimationOnFreeSpins();
		}

		protected virtual void StartDigitAnimationOnFreeSpins()
		{
			// Null Stop responses make both comparisons false, so no animation starts.
			if (_slotState.IsRegularFreespins && (GameStateMachine.Stop.CurrentResponse?.WinAmount > 0L ||
			                                      GameStateMachine.Stop.CurrentResponse?.FreeSpinsMinimalWin > 0L))
				StartDigitAnimation(FreeSpinsAmount);
		}
	}
}
