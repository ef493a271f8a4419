/*
 * Owns the floating prize amount text control, which is created at initialization and exposed as
 * View so it can be attached to a tile. Callers set the text before awaiting WinAsync, as the coin
 * worker does.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Effects;
using Monosyne.Scene.V3;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Effects;

public class Slot310PrizeTextEffectController : ControllerBase
{
    private readonly ISlotUiControlFactory _controlFactory;
    private readonly IStageHolder _stageHolder;
    
    private Slot310PrizeTextEffectUiControl _effectUiControl;

    public AbstractNode View => _effectUiControl;

    public Slot310PrizeTextEffectController(ISlotUiControlFactory controlFactory, IStageHolder stageHolder)
    {
        _controlFactory = controlFactory;
        _stageHolder = stageHolder;
    }
    
    protected override async Task OnInitializeAsync()
    {
        _effectUiControl = await _controlFactory.CreateAndInitializeAsync<Slot310PrizeTextEffectUiControl>(_stageHolder.CurrentStage.StageCancellationToken);
    }
    
    /// <summary>
    /// The text is passed through as given, so the caller is responsible for formatting the amount.
    /// </summary>
    public void SetText(string text)
    {
        _effectUiControl.SetText(text);
    }

    public Task WinAsync(CancellationToken token)
    {
        return _effectUiControl.WinAsync(token);
    }
    
    protected override void OnStop()
    {
    }

    /// <summary>
    /// The null-conditional dispose covers a controller that is disposed before initialization
    /// created the control.
    /// </summary>
    protected override void OnDispose()
    {
        _effectUiControl?.Dispose();
    }
}
