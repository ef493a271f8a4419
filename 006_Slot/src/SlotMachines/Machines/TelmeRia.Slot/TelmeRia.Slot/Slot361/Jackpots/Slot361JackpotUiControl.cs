/*
 * A scatter UI control variant built from a per-jackpot scene object resource, whose SetPrice
 * override ignores any price it is given.
 */
using TelmeRia.Slot.Slot.Slot361.Landing;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot361;

[NotUniquePerMoment(20)]
[DynamicSlotResource("slot/scatter_loop/{mini}.object")]
public class Slot361JackpotUiControl : Slot361ScatterUiControl
{
    private ControlNode _node;

    public Slot361JackpotUiControl(AbstractNode rootNode) : base(rootNode) { }

    public override void SetPrice(long price) { }
}
