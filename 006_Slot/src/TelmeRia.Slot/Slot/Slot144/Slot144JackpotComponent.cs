/*
 * Keeps a row of jackpot meters in the slot scene, each backed by a JackpotPanelItem that holds
 * its prize pool, multiplier, win flags and the previous and current display values. Server
 * progressive states are parsed into those items, UpdateJackpots turns them into target values
 * against the current total bet, and StartJackpotsAnimations either sets the texts at once or
 * counts them from PrevValue to CurValue on one shared ActionActivator. After each stop, Run finds
 * a jackpot win, holds the runner awaiter through a pause, resumes the state machine and reports
 * the combined win. Initialize must run before any handler, since it creates the activator and
 * binds the text nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Panel.Item;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Core.EventArgs.FreeSpins;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using Slots.Common;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot144
{
	internal class Slot144JackpotComponent : ListenerSlotComponent, IRunnerComponent, IListener<BetChanged>, IListener<Start>, IListener<End>
	{
		/// <summary>
		/// Milliseconds that each regular count from PrevValue to CurValue lasts.
		/// </summary>
		private const int CountingTime = 2000; 
		/// <summary>
		/// Extra milliseconds that Run gives the winning meter's count, measured from the time it
		/// has already run.
		/// </summary>
		private const int JackpotCountingTime = 2000;
		
		/// <summary>
		/// On a spin, a rise smaller than this is shown at once without counting.
		/// </summary>
		private const double DoNotCountUntil = 100;	
		/// <summary>
		/// Largest span counted outside spins; smaller values count their upper half, so 400 counts
		/// from 200 and 5000 from 4000.
		/// </summary>
		private const double CountingDelta = 1000;

		/// <summary>
		/// Used only at game start, to tell whether the restored spin is inside free spins.
		/// </summary>
		protected readonly FreeSpinsActivityEngineDetector FreeSpinsDetector = new FreeSpinsActivityEngineDetector();

		/// <summary>
		/// One item per meter, indexed by progressive state id; texts are bound in Initialize.
		/// </summary>
		private readonly JackpotPanelItem[] _jackpotItems;
		private readonly int _jackpotItemsCount;
		
		protected ContainerNode JackpotHolder;

		protected ActionActivator ActionActivator;

		/// <summary>
		/// Starts at 0, so the first BetChanged with a nonzero bet always refreshes the meters.
		/// </summary>
		private long _lastTotalBet;

		public Slot144JackpotComponent(int jackpotItemsCount)
		{
			_jackpotItemsCount = jackpotItemsCount;
			_jackpotItems = Enumerable.Range(0, _jackpotItemsCount).Select(x => new JackpotPanelItem()).ToArray();
		}

		public override void Initialize()
		{
			ActionActivator = new ActionActivator(MachineEnvironment.Game.FramePulse);
			// Each meter is the child jackpot_i of the "jackpot" container and holds a JP_txt text
			// node.
			JackpotHolder = MachineEnvironment.SlotScene.FindById<ContainerNode>("jackpot");
			for (var i = 0; i < _jackpotItemsCount; ++i)
			{
				var nodeId = $"jackpot_{i}";
				_jackpotItems[i].TextComponent = JackpotHolder.FindById(nodeId).FindById<AbstractTextRendererNode>("JP_txt");
			}
			// Initial values need the first spin response, so setup finishes in OnGameStart.
			GameStateMachine.InitGame.ParamedEntered += OnGameStart;
		}

		protected void OnGameStart(SpinResponse current, SpinResponse previous)
		{
			// One-shot: later InitGame entries do not parse again.
			GameStateMachine.InitGame.ParamedEntered -= OnGameStart;

			// isInit keeps IsWin false, so a checkpoint in the restored response is not treated as
			// a new win.
			ParseProgressiveStates(current, true);
			UpdateJackpots(false);

			// Inside free spins the meters are frozen and dimmed; otherwise they are set without
			// counting.
			if (FreeSpinsDetector.IsActive(current.ViewReels, current, previous))
			{
				ProcessStartFreeSpins(true);
			}
			else
			{
				StartJackpotsAnimations(true);
			}
		}

		public virtual void Handle(BetChanged message)
		{
			// Only a real change of total bet recomputes and sets the meters without counting.
			if (_lastTotalBet != message.TotalBet)
			{
				UpdateJackpots(false);
				StartJackpotsAnimations(true);
				_lastTotalBet = message.TotalBet;
			}
		}

		public void Handle(Start e)
		{
			// OnFreeSpinsStart makes PrevValue equal CurValue, so the counts leave the texts
			// unchanged while the "dimmed" event is posted alongside them.
			ProcessStartFreeSpins(false);
		}

		public virtual void Handle(End e)
		{
			// Counts each meter to its value and posts "on" to the container in parallel.
			StartJackpotsAnimations(false, new FuncIntervalAction(() =>
			{
				JackpotHolder.PostStateMachineEvent("on");
			}));
		}

		/// <summary>
		/// Responses without a List of progressive states, and ids outside 0 to _jackpotItemsCount
		/// - 1, are ignored.
		/// </summary>
		private void ParseProgressiveStates(SpinResponse spinResult, bool isInit = false)
		{
			if (spinResult == null)
			{
				return;
			}

			if (!(spinResult.ProgressiveStates is List<ProgressiveState> progressiveStates))
			{
				return;
			}

			for (var i = 0; i < progressiveStates.Count; ++i)
			{
				var progressiveState = progressiveStates[i];
				var jackpotId = progressiveState.id;
				if (jackpotId >= 0 && jackpotId < _jackpotItemsCount)
				{
					var jackpotItem = _jackpotItems[jackpotId];
					// Remembers a win on the previous spin, so UpdateJackpots skips the capped
					// spin count for that meter.
					jackpotItem.IsAfterWin = jackpotItem.IsWin;
					jackpotItem.IsWin = false;
					jackpotItem.PrizePool = progressiveState.coinsPrizePool;

					// No checkpoints means no win; Multiplier and WinAmount keep their earlier
					// values.
					if (progressiveState.checkpoints == null)
					{
						continue;
					}

					jackpotItem.IsWin = !isInit;
					var progressivePrize = 0.0;
					var progressiveMultiplier = 1.0;
					for (var j = 0; j < progressiveState.checkpoints.Count; ++j)
					{
						switch (progressiveState.checkpoints[j].winType)
						{
							case "COLLECT_COINS_PRIZE_POOL":
								progressivePrize = progressiveState.checkpoints[j].ValueAsDouble();
								break;
							case "COLLECT_TOTAL_BET_MULTIPLIER_PRIZE":
								progressiveMultiplier = progressiveState.checkpoints[j].ValueAsDouble();
								break;
						}
					}

					jackpotItem.Multiplier = progressiveMultiplier;
					// With total bet 100, multiplier checkpoint 2 and pool checkpoint 5000: 100 ×
					// 2 + 5000 = 5200; missing checkpoints leave prize 0 and multiplier 1.
					jackpotItem.WinAmount = (long)Math.Round(spinResult.GetTotalBet() * progressiveMultiplier + progressivePrize);
				}
			}
		}

		private void UpdateJackpots(bool onSpin)
		{
			for (var i = 0; i < _jackpotItemsCount; ++i)
			{
				var jackpotItem = _jackpotItems[i];
				var totalBet = MachineEnvironment.BetManager.TotalFeatureValue;
				var multiplayer = jackpotItem.Multiplier;
				// With pool 5000, bet 100 and multiplier 2 this gives 5200, but only 200 for a won
				// meter when onSpin is false.
				var value = (!onSpin && jackpotItem.IsWin ? 0 : jackpotItem.PrizePool) + totalBet * multiplayer;

				jackpotItem.CurValue = value;
				// On a spin, rises under 100 jump straight to CurValue and rises over 1000 count
				// only the last 1000 (4000 to 6000 counts from 5000); anything in between counts
				// from the old value.
				if (onSpin && !jackpotItem.IsAfterWin)
				{
					var delta = jackpotItem.CurValue - jackpotItem.PrevValue;
					if (delta < DoNotCountUntil) // do not count
					{
						jackpotItem.PrevValue = jackpotItem.CurValue;
					}
					else if (delta > 1000)
					{
						jackpotItem.PrevValue = jackpotItem.CurValue - 1000;
					}
				}
				else
				{
					// Applies outside spins, and to meters that won on the previous spin.
					var prevDelta = jackpotItem.CurValue > CountingDelta ? CountingDelta : jackpotItem.CurValue / 2;
					jackpotItem.PrevValue = jackpotItem.CurValue - prevDelta;
				}
			}
		}

		protected void OnFreeSpinsStart()
		{
			for (var i = 0; i < _jackpotItemsCount; ++i)
			{
				_jackpotItems[i].PrevValue = _jackpotItems[i].CurValue;
			}
		}
		
		/// <summary>
		/// Counting writes PrevValue on every step, so an interrupted count restarts from the shown
		/// number; the optional action runs in parallel with the counts.
		/// </summary>
		protected void StartJackpotsAnimations(bool doNotCount = false, AbstractIntervalAction action = null)
		{
			List<AbstractIntervalAction> countingActions = null;
			for (var i = 0; i < _jackpotItemsCount; ++i)
			{
				// Copies the index so each lambda updates its own meter.
				var closureI = i;
				Action<double> action1 = (x) =>
				{
					_jackpotItems[closureI].PrevValue = x;
					_jackpotItems[closureI].TextComponent.TextRenderer.Text = Math.Round(x).ToCommaSeparatedString();
				};

				if (doNotCount)
				{
					action1.Invoke(_jackpotItems[i].CurValue);
					_jackpotItems[i].CountingAnimation = null;
				}
				else
				{
					var countingAction = new InterpolateIntervalAction<double>().WithParameters(CountingTime, _jackpotItems[i].PrevValue, _jackpotItems[i].CurValue, MathHelper.LinearInterpolation);
					countingAction.ValueChange += action1;
					_jackpotItems[i].CountingAnimation = countingAction;
					if (countingActions == null)
					{
						countingActions = new List<AbstractIntervalAction>();
					}
					countingActions.Add(countingAction);
				}
			}

			if (action != null)
			{
				if (countingActions != null)
				{
					countingActions.Add(action);
				}
				else
				{
					countingActions = new List<AbstractIntervalAction> { action };
				}
			}

			// Stopping first cancels any running count; if nothing was queued, the activator stays
			// stopped.
			ActionActivator.Stop();
			if (countingActions != null)
			{
				ActionActivator.Action = new ParallelInterval(countingActions);
				ActionActivator.Start();
			}
		}

		/// <summary>
		/// async void gives the caller no task, so AddRef and Release on the awaiter are what hold
		/// the runner during a win.
		/// </summary>
		public async void Run(Awaiter<bool> awaiter)
		{
			var spinResult = GameStateMachine.Stop.CurrentResponse;
			ParseProgressiveStates(spinResult);
			UpdateJackpots(true);
			StartJackpotsAnimations();

			// Only the first winning meter is reported.
			var winItem = _jackpotItems.FirstOrDefault(x => x.IsWin);
			if (winItem == null || spinResult == null)
			{
				return;
			}

			awaiter.AddRef();
			MachineEnvironment.EventAggregator.SendMessage<PopupIsOpened>();
			if (winItem.CountingAnimation != null)
			{
				// If 500 ms have already run, the duration becomes 2500, so the count ends 2000 ms
				// from now.
				winItem.CountingAnimation.DurationInMilliseconds = (int)winItem.CountingAnimation.ElapsedTime + JackpotCountingTime;
			}
			const int pauseAfterWin = 2500; 
			try
			{
				// Cancellation ends the pause early; the finally block still resumes the state
				// machine.
				await GameTimer.Wait(pauseAfterWin, token: MachineEnvironment.CancellationTokenSource.Token);
			}
			catch (OperationCanceledException)
			{
			}
			finally
			{
				GameStateMachine.Resume();
			}

			awaiter.Release();

			// onSpin false drops the won pool, so the winner counts up to its bet-based value.
			UpdateJackpots(false);
			StartJackpotsAnimations();
			// Reports the jackpot and spin wins as one Win; on scatter spins PopupIsClosed is not
			// sent here.
			MachineEnvironment.EventAggregator.SendMessage(new Win(winItem.WinAmount + spinResult.WinAmount));
			if (!spinResult.IsScatter)
			{
				MachineEnvironment.EventAggregator.SendMessage<PopupIsClosed>();
			}
		}

		public override void Deinitialize()
		{
			ActionActivator?.Stop();
			base.Deinitialize();
		}

		/// <summary>
		/// isStartGame sets the values at once at load; in both cases "dimmed" is posted alongside
		/// the counts.
		/// </summary>
		protected virtual void ProcessStartFreeSpins(bool isStartGame)
		{
			OnFreeSpinsStart();
			StartJackpotsAnimations(isStartGame, new FuncIntervalAction(() =>
			{
				JackpotHolder.PostStateMachineEvent("dimmed");
			}));
		}
	}
}
