/*
 * Super-win popup that starts its show animation right after base initialization. Unlike the
 * custom variant, it takes no event publisher and reports nothing when it is deinitialized.
 */
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Popups.ExtraWin.SuperWin
{
    [SceneResource("SlotWinPopups/Superwin/scene.object", AsyncStates.LoadAsync)]
    public class SuperWinPopup : BaseExtraWinPopup
    {
        public SuperWinPopup(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            ((ControlNode)_sceneObject).PostStateMachineEvent("show");
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
    }
}
