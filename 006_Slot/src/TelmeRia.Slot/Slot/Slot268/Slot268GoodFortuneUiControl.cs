using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using TelmeRia.Slot.Slot.Slot269.Fortune;

namespace TelmeRia.Slot.Slot.Slot268
{
    /// <summary>
    /// 268's good fortune animation: 269's (its module takes 269's good fortune data provider and state machine
    /// behaviour), from the slot's own good fortune scene.
    /// </summary>
    [SlotResource("slot/good_fortune/scene.object")]
    internal class Slot268GoodFortuneUiControl : Slot269GoodFortuneUiControl
    {
        public Slot268GoodFortuneUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
