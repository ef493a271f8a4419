/*
 * Drives the Slot283 feature bet indicator, panel and bet selection popup from game state machine
 * events. Subscribe attaches handlers to the init, request, end-of-free-spins and bonus states,
 * and Unsubscribe detaches the same ones. On the first init entry, the selection popup opens by
 * itself when no start, scatter or bonus condition holds. The popup lists feature bet amounts and
 * writes the chosen index back to BetManager.FeatureBetId.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot249.FeatureBet;
using TelmeRia.Slot.Slot.Slot273.FeatureBet;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot283.FeatureBet;

internal class Slot283FeatureBetComponent : FeatureBetComponent<Slot249FeatureBetIndicator>
{
    private readonly ISlotUiControlFactory _factory;
    private readonly ISlotSceneProvider _slotSceneProvider;
    private readonly IStageHolder _stageHolder;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly IGameStateMachine<SpinResponse> _stateMachine;
    private readonly Slot273FeatureBetPanelController _panelController;
    private ICondition<SpinResponse> _scatterGameCondition;
    private ICondition _bonusGameCondition;

    private Slot273FeatureBetPopup _popup;
    private bool _isPopupOpened;
    

    public Slot283FeatureBetComponent(IConditionProvider conditionProvider, ISlotUiControlFactory factory,
                                      ISlotSceneProvider slotSceneProvider, IStageHolder stageHolder,
                                      IResponseProvider<SpinResponse> responseProvider,
                                      IGameStateMachine<SpinResponse> stateMachine,
                                      Slot273FeatureBetPanelController panelController) : base(conditionProvider)
    {
        _factory            = factory;
        _slotSceneProvider  = slotSceneProvider;
        _stageHolder        = stageHolder;
        _responseProvider   = responseProvider;
        _stateMachine       = stateMachine;
        _panelController    = panelController;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Both conditions are resolved here, after base initialisation. The bonus condition is
        // wrapped with the response provider so it can be checked without passing a response.
        _scatterGameCondition = _conditionProvider.GetGenericCondition<SpinResponse>("IsScatter");
        _bonusGameCondition   = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsBonus").WrapWithProvider(_responseProvider);
    }

    public override void Subscribe()
    {
        base.Subscribe();
        
        _stateMachine.GetInitGame().Entered        += OnInitialize;
        _stateMachine.GetInitGame().ParamedEntering += OnInitEntering;
        _stateMachine.GetMakeRequest().ParamedEntering += OnInitEntering;
        _stateMachine.GetEndOfFreeSpins().Entered  += OnRegularStateEntered;
        _stateMachine.GetBonus().Exited            += OnBonusExited;
    }

    public override void Unsubscribe()
    {
        _stateMachine.GetInitGame().Entered        -= OnInitialize;
        _stateMachine.GetInitGame().ParamedEntering -= OnInitEntering;
        _stateMachine.GetMakeRequest().ParamedEntering -= OnInitEntering;
        _stateMachine.GetEndOfFreeSpins().Entered  -= OnRegularStateEntered;
        _stateMachine.GetBonus().Exited            -= OnBonusExited;
        
        base.Unsubscribe();
    }

    private void OnInitialize()
    {
        // The handler removes itself, so the automatic popup check runs only on the first entry
        // into the init state.
        _stateMachine.GetInitGame().Entered -= OnInitialize;
        
        // The popup opens only when none of the start, scatter and bonus conditions is satisfied
        // for the current response.
        if (!OnStartCondition.IsSatisfied() && !_scatterGameCondition.IsSatisfied(_responseProvider.Current) && !_bonusGameCondition.IsSatisfied())
            OnIndicatorPressed();
    }

    protected override void StopEntered()
    {
        // After a stop, the indicator is re-enabled only for a regular spin that is not a scatter
        // game.
        if (RegularSpinCondition.IsSatisfied() && !_scatterGameCondition.IsSatisfied(_responseProvider.Current))
            EnableIndicator();
    }

    protected override async void OnIndicatorPressed()
    {
        var token = CancellationToken.None;

        // The flag blocks a second popup while one is open. A cancellation is swallowed, so the
        // flag is cleared afterwards.
        if (_isPopupOpened)
            return;

        _isPopupOpened = true;
        try { await ShowBetSelectionPopupAsync(token); }
        catch (OperationCanceledException) { }
        _isPopupOpened = false;
    }

    private void OnInitEntering(SpinResponse current, SpinResponse previous)
    {
        // Runs for both the init state and each new request. A response with at least one free
        // spin deactivates the panel; otherwise the panel is activated and the indicator enabled.
        if (current.FreeSpins.Count > 0)
        {
            OnFreeSpinsStateEntered();
            return;
        }
        OnRegularStateEntered();
    }

    private void OnRegularStateEntered()
    {
        _panelController.Activate();
        EnableIndicator();
    }

    private void OnFreeSpinsStateEntered()
    {
        _panelController.Deactivate();
    }

    protected override Slot249FeatureBetIndicator CreateFeatureBetIndicator()
    {
        // Expects the slot scene to contain a node with id feature_bet_indicator that holds a
        // button node fb_btn.
        var parentNode = _slotSceneProvider.SlotScene.FindById<AbstractNode>("feature_bet_indicator");
        var buttonNode  = parentNode.FindById<AbstractButtonNode>("fb_btn");
        return new Slot249FeatureBetIndicator(parentNode, buttonNode);
    }
    
    private async Task ShowBetSelectionPopupAsync(CancellationToken token)
    {
        _popup = await _factory.CreateAndInitializeAsync<Slot283FeatureBetPopup>(token);
        Utils.ThrowCanceledIfNull(_popup!);

        // Amounts are listed by ascending reel count. Each one is BetValue times FeatureValue,
        // computed in long because the cast comes before the multiplication; for example, BetValue
        // 3 and FeatureValue 1000 give 3000.
        var betValues = BetManager.FeatureBetValues
                                  .OrderBy(i => i.Reels.Count)
                                  .Select(i => (long)i.BetValue * BetManager.FeatureValue)
                                  .ToList();
        _popup.SetFeatureBetValues(betValues);
        // Both the preselected id and the returned id are used unchanged as FeatureBetValues
        // indices. The popup positions therefore match that list only if it is already ordered by
        // reel count.
        _popup.SetSelectedValue(BetManager.FeatureBetId);
        _popup.Selected += OnFeatureSelected;
        await _stageHolder.CurrentStage.Screen.ShowPopupV3Async(_popup, token);
    }

    private void OnFeatureSelected(int id)
    {
        // The handler detaches after the first selection, and each call to
        // ShowBetSelectionPopupAsync creates a new popup with its own subscription.
        _popup.Selected -= OnFeatureSelected;
        BetManager.FeatureBetId = id;
    }

        private void OnBonusExited()
        {
            EnableIndicator();
        }
}
