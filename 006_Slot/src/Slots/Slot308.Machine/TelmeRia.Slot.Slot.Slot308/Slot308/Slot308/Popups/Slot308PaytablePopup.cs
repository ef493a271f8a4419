/*
 * Shows the paytable with the average bet multiplied by the line count. The controller creates the
 * popup with the current stage's cancellation token and passes it the bet manager's feature value
 * as the default bet. Only after that does it call PostInitialize and assign Popup. The default
 * has to be set first because GetAverageBet reads it. If the creation is cancelled, the exception
 * is swallowed and Popup stays unassigned.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.Paytable.V3;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot308.Bet;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using System;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot308.Popups;

public class Slot308PaytablePopup : DynamicPaytablePopup
{
    private long _defaultBet;

    public Slot308PaytablePopup(ContainerNode node) : base(node)
    {
    }

    public override void PostInitialize(StartGameResponse startResponse, SpinResponse spinResponse)
    {
        _sceneObject.FindById<AbstractTextRendererNode>("average_bet_txt")
            .TextRenderer.Text = GetAverageBet(spinResponse).ToCommaSeparatedString();
    }

    protected virtual long GetAverageBet(SpinResponse response)
    {
        var averageBet = response.GetAverageBet();

        // Any average below 1 falls back to the default bet. For example, an average of 0.5 with a
        // default of 100 and 20 lines shows 2000, while an average of 12.34 with 25 lines gives
        // 308.5, which is truncated to 308.
        return (long)Math.Truncate((averageBet < 1 ? _defaultBet : averageBet) * response.LinesCount);
    }

    public void SetDefaultBet(long bet)
    {
        _defaultBet = bet;
    }
}

public class Slot308PaytablePopupController : Shared.Popups.Paytable.DynamicPaytablePopupController<Slot308PaytablePopup>
{
    private readonly Shared.Managers.IBetManagerProvider _betProvider;

    public Slot308PaytablePopupController(Shared.Slot.EnvironmentComponents.Decorators.IStartGameResponseProvider startGameResponseProvider, 
        IResponseProvider<SpinResponse> spinResponseProvider, ISlotUiControlFactory slotUiControlFactory, 
        IStageHolder stageHolder, Shared.Managers.IBetManagerProvider betProvider)
        : base(startGameResponseProvider, spinResponseProvider, slotUiControlFactory, stageHolder)
    {
        _betProvider = betProvider;
    }

    protected override async Task OnInitializeAsync()
    {
        try
        {
            var token = StageHolder.CurrentStage.StageCancellationToken;
            var popup = await SlotUiControlFactory.CreateAndInitializeAsync<Slot308PaytablePopup>(token);
            // This has to run before PostInitialize, which calls GetAverageBet and reads the
            // default.
            popup.SetDefaultBet(_betProvider.BetManager.FeatureValue);
            popup.PostInitialize(_startGameResponseProvider.Response, _spinResponseProvider.Current);
            Popup = popup;
        }
        catch (OperationCanceledException)
        {
        }
    }
}
