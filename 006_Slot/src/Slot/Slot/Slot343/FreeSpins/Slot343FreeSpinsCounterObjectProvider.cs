/*
 * Supplies the free-spins counter scene node to shared counter code. It looks the node up in the
 * current slot scene by its id.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using Monosyne.Scene.V3;
namespace TelmeRia.Slot.Slot.Slot343.FreeSpins;

public class Slot343FreeSpinsCounterObjectProvider : IFreeSpinsCounterObjectProvider
{
    private readonly ISlotSceneProvider _slotSceneProvider;
    private readonly IConditionProvider _conditionProvider;

    public Slot343FreeSpinsCounterObjectProvider(ISlotSceneProvider slotSceneProvider, IConditionProvider conditionProvider)
    {
        _slotSceneProvider = slotSceneProvider;
        _conditionProvider = conditionProvider;
    }

    /// <summary>
    /// A fresh lookup runs on every read, so the result follows whichever scene is current. It is
    /// null-safe only as far as FindById is.
    /// </summary>
    public ControlNode GetCounterObject => _slotSceneProvider.SlotScene.FindById<ControlNode>("fs_count");

    /// <summary>
    /// The named condition is looked up and evaluated anew on each read, so no cached value is
    /// kept.
    /// </summary>
    private bool IsInSuperFreeSpinsMode => _conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsMode").IsSatisfied();
}
