/*
 * Footer component that switches the footer between busy and idle spin states around re-spins. It
 * switches to busy on Stop during any re-spin phase and back to idle whenever the game state
 * machine enters idle. It also creates the Slot349Footer, marking the machine's footer type first.
 * Subscribe and Unsubscribe pair the idle-entering handler with the base subscriptions.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Events;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot349.Footer
{
  public class Slot349FooterComponent : FooterWithGameStateMachine<Slot349Footer>
  {
    private readonly IConditionProvider _conditionProvider;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
    /// <summary>
    /// Named conditions from the condition provider, resolved once in the constructor.
    /// </summary>
    private readonly ICondition _isReSpin;
    private readonly ICondition _isReSpinStart;
    private readonly ICondition _isLastReSpin;

    public Slot349FooterComponent(Slots.Common.IEventAggregator eventAggregator,
      IUiControlFactory controlFactory,
      IFaceliftFeatureChecker faceliftFeatureChecker,
      IGameSession gameSession,
      IFeaturesChecker featuresChecker,
      ISkinableUnitKeeper skinableUnitKeeper,
      IGraphicsSlotParams slotParams,
      IConditionProvider conditionProvider,
      IResponseProvider<SpinResponse> responseProvider,
      IGameStateMachine<SpinResponse> gameStateMachine) : base(eventAggregator,
      controlFactory,
      faceliftFeatureChecker,
      gameSession,
      featuresChecker,
      skinableUnitKeeper,
      slotParams)
    {
      _conditionProvider = conditionProvider;
      _responseProvider = responseProvider;
      _gameStateMachine = gameStateMachine;
      _isReSpin = conditionProvider.GetCondition<ICondition>("IsReSpins");
      _isReSpinStart = conditionProvider.GetCondition<ICondition>("IsFirstReSpin");
      _isLastReSpin = conditionProvider.GetCondition<ICondition>("IsLastReSpin");
    }

    public override void Subscribe()
    {
      base.Subscribe();
      _gameStateMachine.GetIdle().Entering += OnEntering;
    }

    public override void Unsubscribe()
    {
      _gameStateMachine.GetIdle().Entering -= OnEntering;
      base.Unsubscribe();
    }

    /// <summary>
    /// During re-spins, on the first re-spin, or on the last re-spin after a previous response, the
    /// footer stays in busy-spin and the base stop handling is skipped.
    /// </summary>
    public override void Handle(Stop message)
    {
      if (_isReSpin.IsSatisfied() || _isReSpinStart.IsSatisfied() || CheckLastReSpin())
      {
        _footer.ToBusySpin();
      }
      else
      {
        base.Handle(message);
      }
    }

    protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
    {
      // Sets the global footer type before the footer is built.
      MachineEnvironment.SlotParams.FooterType = FooterType.Slot349;

      return PostConstructionFactory.Create(
        () => new Slot349Footer(IsAutoSpinsEnabled, _eventAggregator, _faceliftFeatureChecker, _conditionProvider,
          _responseProvider),
        footerScene);
    }

    /// <summary>
    /// The object cast makes this a reference null check; the last-re-spin condition is only
    /// evaluated when a previous response exists.
    /// </summary>
    private bool CheckLastReSpin()
    {
      return (object)_responseProvider.Previous != null && _isLastReSpin.IsSatisfied();
    }

    /// <summary>
    /// Each entry into the idle state returns the footer to its idle spin state.
    /// </summary>
    private void OnEntering()
    {
      _footer.ToIdleSpin();
    }
  }
}
