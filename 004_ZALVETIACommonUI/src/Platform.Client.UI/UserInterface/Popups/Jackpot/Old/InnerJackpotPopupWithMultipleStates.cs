/*
 * Variant of the inner jackpot popup for scenes with several totalwin_text nodes. SetWin writes
 * one formatted total into all of them, and SetJackpotState picks the displayed jackpot with a
 * jackpot_<id> event.
 */
using System.Collections.Generic;

using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old
{
    public class InnerJackpotPopupWithMultipleStates : InnerJackpotPopupV3
    {
        protected IReadOnlyList<AbstractTextRendererNode> WinTextFields;

        public InnerJackpotPopupWithMultipleStates(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // Collects every totalwin_text node; the base TotalWinTxt field is looked up
            // separately and is not written by the SetWin override below.
            WinTextFields = _sceneObject.FindAllById<AbstractTextRendererNode>("totalwin_text");
        }

        public override void SetWin(long totalWin)
        {
            foreach (var textRenderer in WinTextFields)
            {
                textRenderer.TextRenderer.Text = FormatWin(totalWin);
            }
        }

        public void SetJackpotState(int jackpotId)
        {
            // For example, jackpotId 3 posts jackpot_3 to the scene's state machine.
            _sceneObject.PostStateMachineEvent($"jackpot_{jackpotId}");
        }
    }
}
