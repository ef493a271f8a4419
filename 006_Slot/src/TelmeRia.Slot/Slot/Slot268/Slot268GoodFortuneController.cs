using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot269.Fortune;

namespace TelmeRia.Slot.Slot.Slot268
{
    /// <summary>
    /// 268's good fortune: 269's controller (load the animation into "good_fortune_holder", play it, unload), as its
    /// module takes 269's good fortune data provider and state machine behaviour.
    /// </summary>
    internal class Slot268GoodFortuneController : Slot269GoodFortuneController
    {
        public Slot268GoodFortuneController(ISlotSceneProvider scene, ISlotUiControlFactory factory, IStageHolder stage)
            : base(scene, factory, stage)
        {
        }
    }
}
