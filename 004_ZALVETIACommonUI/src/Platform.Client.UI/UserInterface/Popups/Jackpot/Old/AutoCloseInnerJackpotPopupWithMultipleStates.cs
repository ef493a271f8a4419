/*
 * Auto-close jackpot popup for scenes that hold several totalwin_text nodes. It writes the same
 * formatted total into each one and picks the displayed jackpot with a jackpot_<id> state event.
 */
using System.Collections.Generic;

using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old
{
    public class AutoCloseInnerJackpotPopupWithMultipleStates : AutoCloseInnerJackpotPopup
    {
        protected IReadOnlyList<AbstractTextRendererNode> WinTextFields;

        public AutoCloseInnerJackpotPopupWithMultipleStates(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            WinTextFields = _sceneObject.FindAllById<AbstractTextRendererNode>("totalwin_text");
        }

        /// <summary>
        /// Replaces the single-field write of the base class; every matching node gets identical
        /// text.
        /// </summary>
        public override void SetCoinsAmount(long value)
        {
            foreach (var textRenderer in WinTextFields)
            {
                textRenderer.TextRenderer.Text = FormatCoins(value);
            }
        }

        public void SetJackpotState(int jackpotId)
        {
            // For example, jackpotId 2 posts the event jackpot_2 to the scene's state machine.
            _sceneObject.PostStateMachineEvent($"jackpot_{jackpotId}");
        }
    }
}
