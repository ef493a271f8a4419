/*
 * Footer whose bet buttons do not change the bet directly. Each handler wraps the base behaviour
 * in a BetChangeRequest message with a change type and sends it on the event aggregator, so
 * whichever listener receives it decides whether to run the action. A spin click is wrapped the
 * same way only when a bet manager is set and reports too little balance. The component subclass
 * builds this footer in place of the default one.
 */
using System;
using TelmeRia.Shared;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Events.FooterEvents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;
using TelmeRia.Shared.Managers;

namespace TelmeRia.Slot.Footer
{
  internal class FooterWithChangeBetRequest : FooterWithTotalWinWithoutLines
  {
    private GameFeatureManager _betManager;
    public FooterWithChangeBetRequest
    (
      bool autoSpinEnabled,
      IEventAggregator eventAggregator,
      IFaceliftFeatureChecker faceliftFeatureChecker
    ) : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
    {
    }

    /// <summary>
    /// Both max-bet button actions are wrapped by Utils.AddCancelTouch around the base action.
    /// </summary>
    protected override Action GetBetIncreaseMaxAction(ButtonNode button)
    {
      return Utils.AddCancelTouch(button, base.GetBetIncreaseMaxAction(button));
    }

    protected override Action GetBetDecreaseMaxAction(ButtonNode button)
    {
      return Utils.AddCancelTouch(button, base.GetBetDecreaseMaxAction(button));
    }

    protected override void OnUpgradeButtonClicked(int state)
    {
      SendChangeBetEvent(() => base.OnUpgradeButtonClicked(state));
    }

    protected override void OnIncreaseClicked()
    {
      SendChangeBetEvent(() => base.OnIncreaseClicked());
    }

    protected override void OnDecreaseClicked()
    {
      SendChangeBetEvent(() => base.OnDecreaseClicked());
    }

    protected override void OnBetDecreasedMaxPressed()
    {
      SendChangeBetEvent(() => base.OnBetDecreasedMaxPressed(), BetChangeType.DecreaseMax);
    }

    protected override void OnBetIncreaseMaxPressed()
    {
      SendChangeBetEvent(() => base.OnBetIncreaseMaxPressed(), BetChangeType.IncreaseMax);
    }

    protected override void OnMaxLinesClicked()
    {
      SendChangeBetEvent(() => base.OnMaxLinesClicked(), BetChangeType.MaxBet);
    }

    /// <summary>
    /// Increase, decrease and upgrade clicks use Regular; the max buttons pass DecreaseMax,
    /// IncreaseMax or MaxBet.
    /// </summary>
    private void SendChangeBetEvent(Action action, BetChangeType type = BetChangeType.Regular)
    {
      _eventAggregator.SendMessage(new BetChangeRequest(action, type));
    }
	
	/// <summary>
	/// Optional; until it is called, DoClick always performs the base click.
	/// </summary>
	public void SetBetManager(GameFeatureManager betManager)
	{
	  _betManager = betManager;
	}
	
	/// <summary>
	/// When _isSpin is false, no bet manager is set or the balance is enough for a spin, the base
	/// click runs at once. Only a spin click with too little balance becomes a Regular bet change
	/// request carrying that click.
	/// </summary>
	protected override void DoClick() {
      if (!_isSpin || _betManager == null || _betManager.IsBalanceEnoughForSpin()) {
          base.DoClick();
          return;
      }
      SendChangeBetEvent(() => base.DoClick());
    }
  }

  internal class FooterWithChangeBetRequestComponent : FooterWithTotalWinComponent
  {
	public FooterWithChangeBetRequestComponent
    (
      IEventAggregator eventAggregator,
      IUiControlFactory controlFactory,
      IFaceliftFeatureChecker faceliftFeatureChecker,
      IGameSession gameSession,
      IFeaturesChecker featuresChecker,
      ISkinableUnitKeeper skinableUnitKeeper,
      IGraphicsSlotParams slotParams
    ) : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
    {
    }

    /// <summary>
    /// Builds the footer with the component's auto-spin flag, event aggregator and facelift
    /// checker; no bet manager is set here.
    /// </summary>
    protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
    {
      return PostConstructionFactory.Create
      (
        delegate { return new FooterWithChangeBetRequest
          (IsAutoSpinsEnabled, _eventAggregator, _faceliftFeatureChecker); },
        footerScene
      );
    }
  }
}
