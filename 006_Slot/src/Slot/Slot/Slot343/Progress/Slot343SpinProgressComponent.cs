/*
 * Connects the spin progress facade to the game state machine and to bet events. When the
 * MakeRequest state exits, the model is refreshed. On the first InitGame entry, progress is
 * enabled or disabled by the IsSpinProgressActive condition; if it is active, the model is loaded
 * and the current bet is applied. A BetChanged event reapplies the bet state when the total
 * feature value has moved. Run performs the per-spin update while holding a reference on the
 * runner's awaiter.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.Progress;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot343.Progress
{
	public class Slot343SpinProgressComponent : SlotComponent, IRunnerComponent, IListener<BetChanged>
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly GameFeatureManager _featureManager;
		private readonly BaseState _makeRequest;
		private readonly BaseState _initGame;

		private readonly Slot343ProgressFacade _progressFacade;
		private readonly ICondition _isSpinProgressActive;
		
		/// <summary>
		/// Last total feature value seen, taken from the manager at init and from BetChanged
		/// messages afterwards.
		/// </summary>
		private long _totalFeatureValue;
		
		public Slot343SpinProgressComponent(
			Slot343ProgressFacade progressFacade,
			IEventAggregator eventAggregator,
			IGameStateMachine stm,
			GameFeatureManager featureManager,
			IConditionProvider conditionProvider)
		{
			_progressFacade = progressFacade;
			_eventAggregator = eventAggregator;
			
			_featureManager = featureManager;
			
			_makeRequest = stm.GetState<BaseState>("MakeRequest");
			_initGame = stm.GetState<BaseState>("InitGame");
			
			_isSpinProgressActive = conditionProvider.GetCondition<ICondition>("IsSpinProgressActive");
		}
		
		public override void Subscribe()
		{
			base.Subscribe();
			
			_eventAggregator.AddListener(this);
			
			_makeRequest.Exited += UpdateModel;
			_initGame.Entered += InitializeProgress;
		}

		public override async Task InitializeAsync(CancellationToken token)
		{
			await base.InitializeAsync(token);
			
			_totalFeatureValue = _featureManager.TotalFeatureValue;
		}

		public override void Unsubscribe()
		{
			_makeRequest.Exited -= UpdateModel;
			_initGame.Entered -= InitializeProgress;
			
			_eventAggregator.RemoveListener(this);
			base.Unsubscribe();
		}
		
		/// <summary>
		/// An async void handler; the catch keeps any exception inside it.
		/// </summary>
		private async void InitializeProgress()
		{
			try
			{
				// Detaches itself first, so the setup runs only on the first InitGame entry.
				_initGame.Entered -= InitializeProgress;
				
				var hasActive = _isSpinProgressActive.IsSatisfied();
				
				_progressFacade.SetEnabled(hasActive);
				
				if (hasActive)
				{
					// The model is filled from provider data before the bet state is applied, so
					// the bet redraw reads loaded entries.
					UpdateModel();
					await _progressFacade.SetCurrentBetStateAsync();
				}
			}
			catch (Exception e) {}
		}

		public async void Handle(BetChanged message)
		{
			try
			{
			    // If the cached value equals the manager's current total, the event is ignored and
			    // no redraw happens.
			    if (_totalFeatureValue == _featureManager.TotalFeatureValue)
                {
                    return;
                }

                // The cache is updated from the message's TotalBet, not from the manager.
                _totalFeatureValue = message.TotalBet;
				
				await _progressFacade.SetCurrentBetStateAsync();

			}
			catch (Exception e) {}
		}

		public async void Run(Awaiter<bool> awaiter)
		{
			// When the condition is not satisfied, no reference is added, so the awaiter is not
			// held by this runner.
			if (!_isSpinProgressActive.IsSatisfied())
            {
                return;
            }
            
            // AddRef before the await and Release in finally keep the awaiter counting this runner
            // until the update ends, including on exceptions.
            awaiter.AddRef();
			
			try
			{
                await _progressFacade.UpdateStateAsync();
			}
			catch (OperationCanceledException) { }
			catch (Exception exception) { }
			finally
			{
				awaiter.Release();
			}
		}

		private void UpdateModel()
		{
			_progressFacade.UpdateSpinProgressData();
		}
	}
}
