/*
 * Shows the jackpot wheel as a modal popup and spins it to the sector for the won prize. It
 * finishes once the wheel has stopped and the win pause has passed. Initialization creates the UI
 * control and hands its wheel transform to the facade. Start then drives the facade, the popup and
 * the cursor animation in sequence, and completion follows even after cancellation.
 */
using System.Linq;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Shared.Slot.Wheel;
using TelmeRia.Slot.Slot.Slot245.LockItLink;
using TelmeRia.Slot.Wheel;
using Core.Utils;
using Slots.Common.Helpers;
using Monosyne;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot288.Wheel;

public class Slot288WheelController : ControllerWithResultBase
{
    private readonly ISlotUiControlFactory _controlFactory;
    private readonly IStageHolder _stageHolder;
    private readonly Slot288WheelConfig _wheelConfig;
    private readonly Slot288WheelControllerFacade _wheelControllerFacade;
    private readonly Slot245LockItLinkModel _model;

    private Slot288WheelUiControl Wheel;
    private readonly int _jackpotId;

    public Slot288WheelController(
        ISlotUiControlFactory controlFactory,
        IStageHolder stageHolder,
        Slot288WheelConfig wheelConfig,
        Slot288WheelControllerFacade wheelControllerFacade,
        Slot245LockItLinkModel model
        )
    {
        _controlFactory = controlFactory;
        _stageHolder = stageHolder;
        _wheelConfig = wheelConfig;
        _wheelControllerFacade = wheelControllerFacade;
        _model = model;
    }
    
    protected override async Task OnInitializeAsync()
    {
        // A stage cancellation during loading is swallowed, which leaves Wheel null; OnDispose
        // allows for that with a null check.
        try
        {
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            Wheel = await _controlFactory.CreateAndInitializeAsync<Slot288WheelUiControl>(token);
            // The transform is assigned before Initialize so that the facade's GetWheelTransform
            // already returns it.
            _wheelControllerFacade.WheelTransformModel = Wheel.WheelObject.TransformModel;
            _wheelControllerFacade.Initialize();
        }
        catch (System.OperationCanceledException)
        {
        }
    }

    protected override async void OnStart()
    {
        try
        {
            base.OnStart();
            var stage = _stageHolder.CurrentStage;
            
            // The prize's multiplier value goes in as the facade's multiplier id, which together
            // with the jackpot id selects the target sector from the config table.
            _wheelControllerFacade.Start(_model.WonPrize.JackpotId, _model.WonPrize.JackpotMultiplier.Multiplier);

            // This call is not awaited: the popup stays open while the code waits for the wheel to
            // stop, and it is closed explicitly below.
            stage.Screen.ShowModalPopupV3Async(Wheel, stage.StageCancellationToken);

            await _wheelControllerFacade.WaitStopAsync().WithCancellation();
            Wheel.EnableCursorAsync(true, _stageHolder.CurrentStage.StageCancellationToken);
            
            await GameTimer.Wait(_wheelConfig.WheelStopToWinDelay, cancellationToken:
                _stageHolder.CurrentStage.StageCancellationToken);
            
            Wheel.EnableCursorAsync(false, _stageHolder.CurrentStage.StageCancellationToken);
            Wheel.Close();
        }
        catch (System.OperationCanceledException)
        {
        }
        
        // Placed after the try/catch so that whoever awaits this controller's result is released
        // even when the stage is cancelled.
        Complete(Unit.Nothing);
    }

    protected override void OnStop()
    {
    }

    protected override void OnDispose()
    {
        _wheelControllerFacade.Dispose();
        Wheel?.Dispose();
    }
}
