/*
 * Posts the leave animation only to the given icons whose position ends in 4 or 9; all other
 * behavior comes from the base controller.
 */
using System.Collections.Generic;

using TelmeRia.Slot.Slot.Slot182.Bugs;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot214.Moving
{
    internal class IreneIconsController : SherlockIconsController
    {
        public IreneIconsController(ContainerNode scene, IMovableIconsNameConvention nameConvention)
            : base(scene, nameConvention)
        {
        }

        public override void ShowLeaveAnimation(IList<int> positions)
        {
            foreach (var position in positions)
            {
                // The last decimal digit decides: position 14 gives 4 and animates, while 12 gives
                // 2 and is skipped. Each position must be a valid key into Icons.
                var i = position % 10;
                if (i == 4 || i == 9)
                {
                    Icons[position].PostStateMachineEvent(NameConvention.LeaveAnimationId);    
                }
            }
        }
    }
}
