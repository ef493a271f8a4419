/*
 * Supplies the scene node that serves as the free-spins counter, picking the node id by whether
 * the super free spins mode condition holds.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot309.FreeSpins;

public class Slot309FreeSpinsCounterObjectProvider : IFreeSpinsCounterObjectProvider
{
    private readonly ISlotSceneProvider _slotSceneProvider;
    private readonly IConditionProvider _conditionProvider;
    
    private bool IsInSuperFreeSpinsMode =>
        _conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsMode").IsSatisfied();
    
    /// <summary>
    /// Both the condition and the scene lookup are evaluated on every read, so callers get the node
    /// for the current mode rather than one cached from an earlier call.
    /// </summary>
    public ControlNode GetCounterObject => 
        _slotSceneProvider.SlotScene.FindById<ControlNode>(IsInSuperFreeSpinsMode ? "fs_count" : "default_fs_count");

    public Slot309FreeSpinsCounterObjectProvider(ISlotSceneProvider slotSceneProvider,
        IConditionProvider conditionProvider)
    {
        _slotSceneProvider = slotSceneProvider;
        _conditionProvider = conditionProvider;
    }
}
