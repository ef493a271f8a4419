/*
 * Start free-spins popup where any number of nodes with id "start_button" each play the hide state
 * and close the popup.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.Start
{
    public class MultiButtonStartFreeSpinsPopup : StartFreeSpinsPopup
    {
        private IReadOnlyList<ButtonNode> _startButtons;

        public MultiButtonStartFreeSpinsPopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            // Base InitializeComponents has already set the single _startButton, which TryClose
            // still checks.
            _startButtons = _sceneObject.FindAllById<ButtonNode>("start_button");
        }

        /// <summary>
        /// Replaces the base wiring rather than extending it, so the single start button is not
        /// subscribed twice and every start button triggers Hide.
        /// </summary>
        protected override void Subscribe()
        {
            foreach (var startButton in _startButtons)
            {
                startButton.Clicked += Hide;
            }
        }
    }
}
