/*
 * Owns one prize effect control, created when the controller initializes and exposed as View.
 * Prize workers attach this view to a map tile for one animation and detach it afterwards. The
 * field stays null until OnInitializeAsync finishes, so calls made before that find no control.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot310.Map.Sounds;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Effects;
using Monosyne.Scene.V3;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Effects;

public class Slot310PrizeEffectController : ControllerBase
{
    private readonly ISlotUiControlFactory _controlFactory;
    private readonly IStageHolder _stageHolder;
    private readonly Slot310MapSoundController _soundController;
    
    private Slot310PrizeEffectUiControl _effectUiControl;

    public AbstractNode View => _effectUiControl;

    public Slot310PrizeEffectController(ISlotUiControlFactory controlFactory, IStageHolder stageHolder, Slot310MapSoundController soundController)
    {
        _controlFactory = controlFactory;
        _stageHolder = stageHolder;
        _soundController = soundController;
    }
    
    protected override async Task OnInitializeAsync()
    {
        // Creation uses the current stage's cancellation token rather than a token supplied by a
        // caller.
        _effectUiControl = await _controlFactory.CreateAndInitializeAsync<Slot310PrizeEffectUiControl>(_stageHolder.CurrentStage.StageCancellationToken);
    }

    /// <summary>
    /// Win starts the prize sound without awaiting it, bound to the controller's dispose token, and
    /// then plays the effect. WinAsync plays only the effect and leaves the sound to the caller.
    /// </summary>
    public void Win()
    {
        _ = _soundController.PrizeEffectAsync(DisposeToken);
        _effectUiControl.Win();
    }
    
    public void Idle()
    {
        _effectUiControl.Anim_FXIdle();
    }
    
    public void Empty()
    {
        _effectUiControl.Empty();
    }

    public Task IdleAsync(CancellationToken token)
    {
        return _effectUiControl.IdleAsync(token);
    }

    public Task IdleBonusItemAsync(CancellationToken token)
    {
        return _effectUiControl.IdleBonusItemAsync(token);
    }

    public Task WinAsync(CancellationToken token)
    {
        return _effectUiControl.WinAsync(token);
    }

    protected override void OnStop()
    {
    }

    protected override void OnDispose()
    {
        _effectUiControl?.Dispose();
    }
}
