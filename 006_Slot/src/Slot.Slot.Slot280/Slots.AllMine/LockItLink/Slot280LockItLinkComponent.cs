namespace TelmeRia.Slot.Slot.Slot280.Slots.AllMine.LockItLink;

using TelmeRia.Slot.Components.CommonInterfaces;
using Core.BaseGame.GameStateMachine.States;
using Core.ReelNetAPI;
using System.Collections.Generic;
using System.Linq;
using Shared.Popups.ReSpins.Data.End;
using TelmeRia.Slot.Components.LockItLink;
using TelmeRia.Slot.Components.LockItLink.Rect;
using Slot.Slot190;
using Monosyne;
using System.Threading.Tasks;

internal class Slot280LockItLinkComponent(
    IStateController<RectLockItLinkStackItem> stateController,
    IStackItemConverter<RectLockItLinkStackItem> converter,
    IBonusLockItLinkAnimator<Size> animator,
    ILockItLinkConfig config,
    RectBoundleResourceManager boundleResourceManager,
    IResponseProvider<SpinResponse> responseProvider,
    IEqualityComparer<RectLockItLinkStackItem> comparer,
    int reelCount) : Slot190LockItLinkComponent(
    stateController,
    converter,
    animator,
    config,
    boundleResourceManager,
    reelCount), ISlot280LockItLinkActivator
{
    private readonly IResponseProvider<SpinResponse> _responseProvider = responseProvider;
    private readonly IEqualityComparer<RectLockItLinkStackItem> _comparer = comparer;

    public override void Subscribe()
    {
        base.Subscribe();

        GameStateMachine.InitGame.Entered -= ConditionalRecovery; // Отписываем ребит лок итов при входе в игру, т.к. правильное восстановление будет при восстановлении ресболлов Респинов
    }

    protected override IList<RectLockItLinkStackItem> GetBoundlesToCreate()
    {
        var lockItItems = _responseProvider.Current.GetLockItLink().Select(i => _converter.Convert(i)).ToList();

        // Т.к. Respin State Machine не знает про внех.состояний, фильтруем lockit по состоянию респинов
        // Те, что вернул сервер для этого раунда и те, что получили в результате мержа раундов респинов
        return lockItItems.Except(_stateController.CurrentSet, _comparer).ToList();
    }

    public void Activate() => _stateController.IsActive = true;

    public void Deactivate()
    {
        _stateController.IsActive = false;
        _animator.Reset();
        _boundleResourceManager.Reset();
    }

    public Task RecoveryAsync() => SynchronizeAsync();
}
