using TelmeRia.Slot.Slot.Slot326.Resources;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot336.Features.Progression;

/// <summary>
/// The coins that fly from a progressive icon of slot 336 to its chest (the slot's coins scene, as slot 326's).
/// </summary>
[SlotResource("slot/coins.object")]
public class Slot336CoinsFlyObjectControl : Slot326CoinsFlyObjectControl
{
    public Slot336CoinsFlyObjectControl(AbstractNode rootNode) : base(rootNode)
    {
    }
}
