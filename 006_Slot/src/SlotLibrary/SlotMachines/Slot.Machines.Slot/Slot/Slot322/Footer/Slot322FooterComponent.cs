/*
 * Drives the footer's win display for this machine. It builds a Slot322Footer and sets the footer
 * type to the without-lines kind. On reel stop it clears the bonus total flag and reads the scats
 * win for the spin. On each win message it either subtracts that scats win from the count or,
 * after a bonus-finished event, shows the stored bonus total instead. Entering the "Bonus" state
 * switches the footer to its busy spin look.
 */
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot322.Events;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.Events;
using Newtonsoft.Json;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot322.Footer
{
	internal class Slot322FooterComponent : FooterWithGameStateMachine<Slot322Footer>,
		IListener<Slot322BonusFinishedEvent>
	{
		private readonly IReelEngine _reelEngine;
		
		private readonly IConditionProvider _conditionProvider;

		private readonly Core.BaseGame.GenericStateMachine.IGameStateMachine _gameStateMachine;

		private readonly Slot322GoldenDragonFeatureDataProvider _goldenDragonFeatureDataProvider;

		/// <summary>
		/// Scats win for the current spin, captured when the reels stop and consumed by the next
		/// Win message.
		/// </summary>
		private long _scatsWin;

		private long _totalWin;

		/// <summary>
		/// Set by the bonus-finished event and cleared on the next reel stop, so the bonus total
		/// stays visible until the reels stop again.
		/// </summary>
		private bool _displayTotalWin;

		public Slot322FooterComponent(
			IEventAggregator eventAggregator,
			IUiControlFactory controlFactory,
			IFaceliftFeatureChecker faceliftFeatureChecker,
			IGameSession gameSession,
			IFeaturesChecker featuresChecker,
			ISkinableUnitKeeper skinableUnitKeeper,
			IGraphicsSlotParams slotParams,
			IReelEngine reelEngine,
			Slot322GoldenDragonFeatureDataProvider goldenDragonFeatureDataProvider,
			IConditionProvider conditionProvider,
			Core.BaseGame.GenericStateMachine.IGameStateMachine gameStateMachine)
			: base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
		{
			_reelEngine = reelEngine;
			_goldenDragonFeatureDataProvider = goldenDragonFeatureDataProvider;
			_conditionProvider = conditionProvider;
			_gameStateMachine = gameStateMachine;
		}

		protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
		{
			MachineEnvironment.SlotParams.FooterType = FooterType.WithoutLines;
			return PostConstructionFactory.Create(() => new Slot322Footer(IsAutoSpinsEnabled, _eventAggregator, _conditionProvider, _faceliftFeatureChecker), footerScene);
		}
		
		public override void Initialize()
		{
			base.Initialize();
			_reelEngine.SlotsStoped += ReelEngineOnSlotsStoped;
			// Initialize and Unsubscribe must pair up, because both look up the same "Bonus" state
			// by name to attach and detach the handler.
			_gameStateMachine.GetState<Monosyne.Fsm.BaseState>("Bonus").Entering += OnInitBonus;
		}

		private void OnInitBonus() => _footer.ToBusySpin();
		
		public override void Unsubscribe()
		{
			base.Unsubscribe();
			_reelEngine.SlotsStoped -= ReelEngineOnSlotsStoped;
			_gameStateMachine.GetState<Monosyne.Fsm.BaseState>("Bonus").Entering -= OnInitBonus;
		}
		
		public void Handle(Slot322BonusFinishedEvent message)
		{
			_displayTotalWin = true;
			_totalWin = message.TotalWinAmount;
			SetWin(message.TotalWinAmount, 0L);
		}
		
		/// <summary>
		/// On a regular spin with Count 500 and a scats win of 120, the footer shows 380. The scats
		/// win is then reset to 0, so a second Win message in the same spin shows its full count.
		/// </summary>
		public override void Handle(SlotEvents.Win message)
		{
			if (_displayTotalWin)
			{
				SetWin(_totalWin, (long)message.FreeSpinsAmount);
			}
			else
			{
				_totalWin = message.Count;
				SetWin(message.Count - _scatsWin, (long)message.FreeSpinsAmount);
				_scatsWin = 0L;
			}
		}

		/// <summary>
		/// Runs on each reel stop and captures the scats win before the win message for that spin
		/// arrives.
		/// </summary>
		private void ReelEngineOnSlotsStoped()
		{
			_displayTotalWin = false;
			_scatsWin = _goldenDragonFeatureDataProvider.GetScatsWin();
		}
	}
}
