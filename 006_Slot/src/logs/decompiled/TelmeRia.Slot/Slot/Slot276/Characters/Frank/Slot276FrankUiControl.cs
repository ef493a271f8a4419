using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot276.Characters.Frank;

/// <summary>
/// Frank, the slot 276 free spins character whose electricity powers the reels: appears, powers up (and powers up
/// with the extra electricity) and exits, each a state of its character scene.
/// </summary>
[NotUniquePerMoment(1)]
[DynamicSlotResource("slot/features/character_{0}.object")]
public class Slot276FrankUiControl : UiControl
{
    private ControlNode _node;

    public Slot276FrankUiControl(AbstractNode rootNode)
        : base(rootNode)
    {
    }

    protected override void InitializeComponents()
    {
        base.InitializeComponents();
        _node = (ControlNode)(object)_sceneObject;
    }

    public Task AppearAsync(CancellationToken token)
    {
        return _node.PostStateMachineEventAsync("appear", token).WithCancellation(token);
    }

    public Task PowerUpAsync(CancellationToken token)
    {
        return _node.PostStateMachineEventAsync("power_up", token).WithCancellation(token);
    }

    public Task PowerUpExtraAsync(CancellationToken token)
    {
        return _node.PostStateMachineEventAsync("power_up_extra", token).WithCancellation(token);
    }

    public Task ExitAsync(CancellationToken token)
    {
        return _node.PostStateMachineEventAsync("exit", token).WithCancellation(token);
    }
}
