/*
 * Scene-backed jackpot popup, fixed to landscape, that exposes two setters: one posts a state
 * event choosing the jackpot label, the other writes the total win text.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UserInterface;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot321.Jackpot.Popups
{
    [SlotResource("slot/popups/jackpot/scene.object")]
    public class Slot321JackpotPopup : PopupV3Layout<Monosyne.Unit>
    {
        public override OrientationInPortrait OrientationInPortrait => OrientationInPortrait.Landscape;
        
        public Slot321JackpotPopup(ContainerNode node) : base(node)
        {
        }

        public void SetState(string stateId)
        {
            // The state id is posted as a state machine event to the popup's scene object.
            _sceneObject.PostStateMachineEvent(stateId);
        }

        public void SetWinAmount(long winAmount)
        {
            // The amount is converted to double and floored before formatting, so the text shows
            // that double value.
            _sceneObject.FindById<BitmapTextNode>("totalWin_text").TextRenderer.Text = Math.Floor((double)winAmount).ToCommaSeparatedString();
        }
    }
}
