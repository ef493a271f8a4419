/*
 * A scene-backed jackpot popup that closes itself three seconds after opening and ignores touches.
 * Init forwards a state name to the scene object's state machine, and that state selects which
 * jackpot visual is shown.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot286.Popups.Jackpot
{
    [SlotResource("slot/popups/jackpot/scene.object")]
    public class Slot286JackpotPopup : AutoClosePopupV3Layout<Unit>
    {
        protected override TimeSpan AutoCloseTime { get; } = TimeSpan.FromMilliseconds(3000);

        protected override bool IsCloseByTouch => false;

        public Slot286JackpotPopup(ContainerNode node) : base(node)
        {
        }

        public void Init(string state)
        {
            _sceneObject.PostStateMachineEvent(state);
        }
    }
}
