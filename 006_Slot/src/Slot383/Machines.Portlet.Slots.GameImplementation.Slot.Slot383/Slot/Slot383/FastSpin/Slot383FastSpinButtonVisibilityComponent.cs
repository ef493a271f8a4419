/*
 * Fast-spin button visibility rule that keeps the button hidden while free spins are running. It
 * looks up the IsFreeSpins and IsFreeSpinsEnd conditions once, at construction. ShowButton then
 * defers to the base behaviour unless free spins are active and have not yet reached their end.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.FastSpin.Components;
using TelmeRia.Shared.Slot.FastSpin.Controllers;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Slot.Scene;
using Slots.Common;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot383.FastSpin
{
	public class Slot383FastSpinButtonVisibilityComponent : DefaultFastSpinButtonVisibilityComponent
	{
		private readonly ICondition _isFreeSpinsCondition;
		private readonly ICondition _isFreeSpinsEndCondition;

		public Slot383FastSpinButtonVisibilityComponent(string holderName, IStageHolder stageHolder,
			IEventAggregator eventAggregator,
			FastSpinHighlightController highlightController, IGameStateMachine stateMachine,
			FastSpinDataProvider fastSpinDataProvider,
			FastSpinButtonController controller, IConditionProvider conditionProvider, ISlotSceneProvider sceneProvider)
			: base(holderName, stageHolder, eventAggregator, highlightController, stateMachine, fastSpinDataProvider,
				controller, conditionProvider, sceneProvider)
		{
			_isFreeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
			_isFreeSpinsEndCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpinsEnd");
		}

		protected override void ShowButton()
		{
			// For example, mid free spins (IsFreeSpins true, IsFreeSpinsEnd false) the show
			// request is dropped. Once the end condition holds, or outside free spins, the base
			// ShowButton runs.
			if(_isFreeSpinsCondition.IsSatisfied() && !_isFreeSpinsEndCondition.IsSatisfied())
				return;
			base.ShowButton();
		}
	}
}
