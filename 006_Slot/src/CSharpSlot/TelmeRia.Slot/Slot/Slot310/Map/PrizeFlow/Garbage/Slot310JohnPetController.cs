/*
 * Creates a pet control at initialization and forwards the move, grab, tutorial and prize-setting
 * calls straight to it. The control is exposed as Node so callers can reach the scene node.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Nps;
using Monosyne.Scene.V3;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Garbage;

public class Slot310JohnPetController : ControllerBase
{
    private readonly ISlotUiControlFactory _controlFactory;
    private readonly IStageHolder _stageHolder;

    private Slot310PetUiControl _pet;
    public ControlNode Node => _pet;
    
    public Slot310JohnPetController(ISlotUiControlFactory controlFactory, IStageHolder stageHolder)
    {
        _controlFactory = controlFactory;
        _stageHolder = stageHolder;
    }
    
    protected override async Task OnInitializeAsync()
    {
        // The pet is created with the current stage's token, so its creation is cancelled along
        // with that stage rather than with the controller.
        CancellationToken token = _stageHolder.CurrentStage.StageCancellationToken;
        
        _pet = await _controlFactory.CreateAndInitializeAsync<Slot310PetUiControl>(token);
    }

    public Task MoveAsync(CancellationToken token)
    {
        return _pet.MoveAsync(token);
    }

    public Task GrabAsync(CancellationToken token)
    {
        return _pet.GrabAsync(token);
    }
    
    public Task TutorialAsync(CancellationToken token)
    {
        return _pet.TutorialAsync(token);
    }

    /// <summary>
    /// The prize id is passed on as it is, and the pet control decides what it shows.
    /// </summary>
    public void SetPrize(int prizeId)
    {
        _pet.SetPrize(prizeId);
    }
    
    protected override void OnStop()
    {
    }

    protected override void OnDispose()
    {
        _pet.Dispose();
    }
}
