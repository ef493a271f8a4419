/*
 * Fast spin button visibility for this slot. It works like the default component, but it shows the
 * button only when the ShouldShowFastSpinButton condition holds at that moment.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.FastSpin.Components;
using TelmeRia.Shared.Slot.FastSpin.Controllers;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Slot.Scene;
using Slots.Common;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot409.FastSpin;

public class Slot409FastSpinButtonVisibilityComponent : DefaultFastSpinButtonVisibilityComponent
{
    private readonly ICondition _shouldShowFastSpinButtonCondition;

    public Slot409FastSpinButtonVisibilityComponent(
        string holderName,
        IStageHolder stageHolder,
        IEventAggregator eventAggregator,
        FastSpinHighlightController highlightController,
        IGameStateMachine stateMachine,
        FastSpinDataProvider fastSpinDataProvider,
        FastSpinButtonController controller,
        IConditionProvider conditionProvider,
        ISlotSceneProvider sceneProvider)
        : base(
            holderName,
            stageHolder,
            eventAggregator,
            highlightController,
            stateMachine,
            fastSpinDataProvider,
            controller,
            conditionProvider,
            sceneProvider)
    {
        // The condition is fetched once here, and the same instance is checked on every ShowButton
        // call.
        _shouldShowFastSpinButtonCondition = conditionProvider.GetCondition<ICondition>("ShouldShowFastSpinButton");
    }

    protected override void ShowButton()
    {
        // When the condition is unsatisfied, the base ShowButton is skipped entirely, so the
        // button keeps whatever visibility it already had.
        if (!_shouldShowFastSpinButtonCondition.IsSatisfied())
        {
            return;
        }

        base.ShowButton();
    }
}
