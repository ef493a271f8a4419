/*
 * Drives the slot footer's buttons, counters and modes from game events and from the game state
 * machine. Each Handle method maps one event onto calls on the shared _footer built by the base
 * class, moving the spin button between idle, busy, stop and skip looks. SkipIdle is the state the
 * handlers share. Events announcing a scatter, free spins or a bonus in the result set it, and
 * while it is set the reel stop, popup close and scatter finish leave the button busy instead of
 * idle. Subscribe also hooks state-machine entries so the footer holds the spin button through
 * free spins and releases it only on Idle.
 */
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Slot.Events.BetEvents;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.BusyStates;
using System;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Events.FooterEvents;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Events.AutoSpinEvents;
using TelmeRia.Slot.Events.ReelsEvents;
using Slots.Common.SpinSkin;
using TelmeRia.Slot.Events.SkipEvents;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.SlotUi.Footer;
using Slots.Common.Events;
using System.Threading.Tasks;
using System.Threading;
using TelmeRia.Shared.Slot.Footer.Sounds;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.PaytableEvents;
using TelmeRia.Slot.Events.SoundEvents;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Footer
{
	public class FooterComponent : BaseFooterComponent,
		IListener<LinesChanged>,
		IListener<BetChanged>,
		IListener<BetAndLinesChanged>,
		IListener<LevelUpEvent>,
		IListener<PopupIsOpened>,
		IListener<PopupIsClosed>,
		IListener<OutOfCoinsPopup>,
		IListener<Win>,
		IListener<ScatterInResult>,
		IListener<ScatterIsFinished>,
		IListener<ScatterIsStarted>,
		IListener<FreeSpinInResult>,
		IListener<UpdateCount>,
		IListener<Recovery>,
		IListener<TelmeRia.Core.EventArgs.FreeSpins.Start>,
		IListener<Started>,
		IListener<TelmeRia.Core.EventArgs.FreeSpins.End>,
		IListener<Ended>,
		IListener<BonusInResult>,
		IListener<TelmeRia.Slot.Events.AutoSpinEvents.Start>,
		IListener<TelmeRia.Slot.Events.AutoSpinEvents.End>,
		IListener<TelmeRia.Slot.Events.AutoSpinEvents.Resume>,
		IListener<Accelerate>,
		IListener<Decelerate>,
		IListener<TelmeRia.Slot.Events.ReelsEvents.Stop>,
		IListener<StopPressed>,
		IListener<FooterModeEvent>,
		IListener<DoForceSpin>,
		IListener<Enabled>,
		IListener<Disabled>,
		IListener<UpgradeButtonHideEvent>,
		IListener<ShowChestTooltip>,
		IListener<TelmeRia.Slot.Components.FeatureBet.FeatureBetEvents.BetChanged>
	{
		/// <summary>
		/// Marks that a feature is pending, so the next idle transition is suppressed. Reel Stop
		/// consumes it, and Decelerate, auto-spin Start and the end of free spins clear it.
		/// </summary>
		protected virtual bool SkipIdle { get; set; }

		public FooterComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession,
			IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams)
			: base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
		{
		}

		/// <summary>
		/// True from the moment BeginFreeSpins, FreeSpin or BeginRespins is entered until Idle is
		/// entered. The TakesNoSpin predicate reads it, since that predicate names only the Scatter
		/// and EndOfFreeSpins states.
		/// </summary>
		private bool _inFreeSpins;

		// The game takes no spin while its free spins start (Scatter), run (they go on by themselves from BeginFreeSpins and
		// FreeSpin) or end (EndOfFreeSpins), nor while its re-spins run and end (from BeginRespins, where the state machine has
		// them): the footer's spin button is disabled as they are entered and stays so until the game is idle.
		public override void Subscribe()
		{
			base.Subscribe();
			if (GameStateMachine != null)
			{
				_footer.TakesNoSpin = () => _inFreeSpins || GameStateMachine.ActiveStateIs("Scatter") || GameStateMachine.ActiveStateIs("EndOfFreeSpins");
				GameStateMachine.Scatter.Entering += _footer.HoldIdleSpin;
				GameStateMachine.BeginFreeSpins.Entering += HoldFreeSpins;
				GameStateMachine.FreeSpin.Entering += HoldFreeSpins;
				GameStateMachine.EndOfFreeSpins.Entering += _footer.HoldIdleSpin;
				GameStateMachine.Idle.Entering += ReleaseIdleSpin;
				// Only state machines that also implement re-spins get the BeginRespins hook;
				// others skip it.
				if (GameStateMachine is IRespinsStateMachine<SpinResponse> reSpins)
					reSpins.BeginRespins.Entering += HoldFreeSpins;
			}
		}

		public override void Unsubscribe()
		{
			if (GameStateMachine != null)
			{
				// Removes exactly the handlers Subscribe added, before base.Unsubscribe, so later
				// state entries no longer call these methods on this component.
				GameStateMachine.Scatter.Entering -= _footer.HoldIdleSpin;
				GameStateMachine.BeginFreeSpins.Entering -= HoldFreeSpins;
				GameStateMachine.FreeSpin.Entering -= HoldFreeSpins;
				GameStateMachine.EndOfFreeSpins.Entering -= _footer.HoldIdleSpin;
				GameStateMachine.Idle.Entering -= ReleaseIdleSpin;
				if (GameStateMachine is IRespinsStateMachine<SpinResponse> reSpins)
					reSpins.BeginRespins.Entering -= HoldFreeSpins;
			}

			base.Unsubscribe();
		}

		/// <summary>
		/// Unlike the plain _footer.HoldIdleSpin used for Scatter and EndOfFreeSpins, this also
		/// sets _inFreeSpins, so TakesNoSpin stays true in states the predicate does not name.
		/// </summary>
		private void HoldFreeSpins()
		{
			_inFreeSpins = true;
			_footer.HoldIdleSpin();
		}

		/// <summary>
		/// Runs on Idle entry and clears _inFreeSpins before releasing, so TakesNoSpin reports
		/// false again.
		/// </summary>
		private void ReleaseIdleSpin()
		{
			_inFreeSpins = false;
			_footer.ReleaseIdleSpin();
		}

		/// <summary>
		/// The counter starts at the current count when it is non-zero, else at the total. For
		/// example, Current 0 and Total 10 give 10, while Current 3 and Total 10 give 3.
		/// </summary>
		protected virtual int GetFreeSpinsStartCount(Base message)
		{
			if (message.CurrentFreeSpins != 0)
			{
				return message.CurrentFreeSpins;
			}

			return message.TotalFreeSpins;
		}

		protected virtual void SetWin(long count, long winAmount = 0)
		{
			_footer.SetWin(count, winAmount);
		}

		public void Handle(PopupIsOpened message)
		{
			_footer.ToBusySpin();
		}

		/// <summary>
		/// Returns to idle spin after a popup unless SkipIdle is set, in which case the button
		/// stays busy as PopupIsOpened left it.
		/// </summary>
		public virtual void Handle(PopupIsClosed message)
		{
			if (!SkipIdle)
			{
				_footer.ToIdleSpin();
			}
		}

		public void Handle(TelmeRia.Slot.Events.AutoSpinEvents.Start message)
		{
			_footer.SetAutoSpinMode(true);
			_footer.ToIdleStop();
			SkipIdle = false;
		}

		public void Handle(TelmeRia.Slot.Events.AutoSpinEvents.Resume message)
		{
			_footer.SetAutoSpinMode(true);
		}

		public virtual void Handle(TelmeRia.Slot.Events.AutoSpinEvents.End message)
		{
			_footer.SetAutoSpinMode(false);
			_footer.ToIdleSpin();
		}

		/// <summary>
		/// Restores a free-spin session: balance from the session, all free-spin modes on, total
		/// win from the message's FreeSpinsAmount, and the saved multiplier. The counter itself is
		/// not set here.
		/// </summary>
		public virtual void Handle(Recovery message)
		{
			_footer.SetBalance(_gameSession.CurrentCoins);
			_footer.SetFreeSpinMode(true);
			_footer.SetUpgradeButtonFreeSpinMode(true);
			_footer.SetAdditionalFreeSpinsMode(true);
			_footer.SetTotalWin((long)message.FreeSpinsAmount);
			_footer.SetInitMultiplierCount(message.IncreasingFreeSpinMultiplier);
		}

		/// <summary>
		/// SkipIdle is set before the await, so reel stops and popup closes while the awaiter is
		/// pending keep the button busy. Once the awaiter completes, the modes are switched on
		/// unless the machine's cancellation token was cancelled in the meantime.
		/// </summary>
		public virtual async void Handle(TelmeRia.Core.EventArgs.FreeSpins.Start message)
		{
			SkipIdle = true;
			await message.Awaiter.Task;
			if (MachineEnvironment.CancellationTokenSource.IsCancellationRequested)
			{
				return;
			}

			SetFreeSpinMode(message);
		}

		private void SetFreeSpinMode(Base message)
		{
			_footer.SetFreeSpinMode(true);
			_footer.SetAdditionalFreeSpinsMode(true);
			_footer.SetBalance(_gameSession.CurrentCoins);
			_footer.SetUpgradeButtonFreeSpinMode(true);
			_footer.SetFreeSpinsCounter(GetFreeSpinsStartCount(message), message.TotalFreeSpins, 1);
		}

		public virtual void Handle(Started message)
		{
			SetFreeSpinMode(message);
		}

		public virtual void Handle(TelmeRia.Core.EventArgs.FreeSpins.End message)
		{
			SetEndFreeSpinMode();
		}

		/// <summary>
		/// Shared by both free-spin end events. It turns the modes off, returns the button to idle
		/// and clears SkipIdle, so the next reel stop idles normally.
		/// </summary>
		private void SetEndFreeSpinMode()
		{
			_footer.SetFreeSpinMode(false);
			_footer.SetAdditionalFreeSpinsMode(false);
			_footer.ToIdleSpin();
			_footer.SetUpgradeButtonFreeSpinMode(false);
			SkipIdle = false;
		}

		public virtual void Handle(Ended message)
		{
			SetEndFreeSpinMode();
		}

		/// <summary>
		/// Each count update rewrites the counter with the message's multiplier, which can differ
		/// from the 1 used when the counter was first set.
		/// </summary>
		public virtual void Handle(UpdateCount message)
		{
			_footer.SetFreeSpinMode(true);
			_footer.SetBalance(_gameSession.CurrentCoins);
			_footer.SetFreeSpinsCounter(message.CurrentFreeSpins, message.TotalFreeSpins, message.IncreasingFreeSpinMultiplier);
		}

		/// <summary>
		/// A new spin clears the last win and makes the button busy before the footer's
		/// reel-acceleration hook runs.
		/// </summary>
		public virtual void Handle(Accelerate message)
		{
			_footer.ResetWin();
			_footer.ToBusySpin();
			_footer.OnReelsAccelerate();
		}

		public virtual void Handle(Decelerate message)
		{
			_footer.ToIdleStop();
			SkipIdle = false;
		}

		/// <summary>
		/// Consumes SkipIdle: busy spin if a feature is pending, idle spin otherwise. The flag is
		/// cleared in both cases.
		/// </summary>
		public virtual void Handle(TelmeRia.Slot.Events.ReelsEvents.Stop message)
		{
			if (SkipIdle)
			{
				_footer.ToBusySpin();
			}
			else
			{
				_footer.ToIdleSpin();
			}

			SkipIdle = false;
		}

		public virtual void Handle(StopPressed message)
		{
			_footer.ToBusyStop();
		}

		public void Handle(OutOfCoinsPopup message)
		{
			_footer.SetAutoSpinMode(false);
			_footer.ToIdleSpin();
		}

		/// <summary>
		/// FreeSpinsAmount is cast to long and passed as the win amount, next to the win count.
		/// </summary>
		public virtual void Handle(TelmeRia.Shared.Slot.Events.SlotEvents.Win message)
		{
			SetWin(message.Count, (long)message.FreeSpinsAmount);
		}

		public virtual void Handle(LinesChanged message)
		{
			_footer.ResetWin();
			_footer.SetLinesCount(message.Count);
			_footer.SetTotalBet(message.TotalBet);
		}

		public virtual void Handle(BetAndLinesChanged message)
		{
			_footer.SetLinesCount(message.LinesCount);
			_footer.SetTotalBet(message.TotalBet);
			_footer.SetBet(message.Bet);
		}

		public void Handle(LevelUpEvent message)
		{
			_footer.SetMaxBetValue(_featureManager.MaxFeatureValue);
		}

		public virtual void Handle(BetChanged message)
		{
			_footer.SetBet(message.Count);
			_footer.SetTotalBet(message.TotalBet);
		}

		public void Handle(ScatterIsStarted message)
		{

			if (message.ScatterInfo != null)
			{
				_footer.SetScatterInfo(message.ScatterInfo);
				_footer.SetScatterMode(true);
			}
		}

		public void Handle(ScatterIsFinished message)
		{
			ScatterFinished();
		}

		protected virtual void ScatterFinished()
		{
			if (!SkipIdle)
			{
				_footer.ToIdleSpin();
			}
		}

		/// <summary>
		/// These three result events only mark that a feature follows; the next idle transition is
		/// then replaced or skipped.
		/// </summary>
		public void Handle(ScatterInResult message)
		{
			SkipIdle = true;
		}

		public void Handle(FreeSpinInResult message)
		{
			SkipIdle = true;
		}

		public void Handle(BonusInResult message)
		{
			SkipIdle = true;
		}

		public void Handle(FooterModeEvent message)
		{
			_footer.SetFreeSpinMode(message.FreeSpin);
		}

		public virtual void Handle(TelmeRia.Slot.Events.SkipEvents.Enabled message)
		{
			_footer.ToSkip();
		}

		public virtual void Handle(TelmeRia.Slot.Events.SkipEvents.Disabled message)
		{
			_footer.DisableSkip();
			// When skip ends, the button idles only if there is no spin result or the result
			// grants no free spins; otherwise it stays busy.
			if (_responseWrapper.SpinResult == null || _responseWrapper.SpinResult.freeSpins == 0)
			{
				_footer.ToIdleSpin();
			}
			else
			{
				_footer.ToBusySpin();
			}
		}

		public void Handle(UpgradeButtonHideEvent message)
		{
			_footer.SetUpgradeButtonVisibility(false);
		}

		public void Handle(ShowChestTooltip message)
		{
			_footer.ShowChestButtonToolTip();
		}

		public void Handle(DoForceSpin message)
		{
			GameStateMachine.DoSpin();
		}

		public void Handle(TelmeRia.Slot.Components.FeatureBet.FeatureBetEvents.BetChanged message)
		{
			_footer.SetMaxBetValue(_featureManager.MaxFeatureValue);
		}
	}
}
