/*
 * Base control for crafting pages. It turns clicks on a close button that a subclass supplies into
 * the CloseButtonClicked event, but only while closing is enabled. Closing starts disabled, so
 * clicks before EnableClosing or after DisableClosing are dropped.
 */
using ZALVETIA.Common.UI.Model.SceneBehaviors;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using System;

namespace ZALVETIA.Common.UI.UserInterface.Crafting
{

    public class CraftingPageUiControlBase : UiControl, 
        ISceneBehaviorTarget<ScalableLayoutBehavior>,
        ISceneBehaviorTarget<CenterOnScreenLayoutBehavior>
    {
        private bool _closeAvailable;

        /// <summary>
        /// A subclass must assign this before OnInitialize runs. If it is still null then, no click
        /// handler is attached and CloseButtonClicked is never raised.
        /// </summary>
        protected ButtonNode CloseBtnBase;
        public event Action CloseButtonClicked;

        public CraftingPageUiControlBase(ContainerNode node) : base(node)
        {
            _closeAvailable = false;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            if(CloseBtnBase != null)
            {
                CloseBtnBase.Clicked += OnCloseBtnClicked;
            }
        }

        private void OnCloseBtnClicked()
        {
            // Callers open and close this gate with EnableClosing and DisableClosing. The event is
            // skipped when there are no subscribers.
            if (_closeAvailable)
            {
                CloseButtonClicked?.Invoke();
            }
        }

        public void EnableClosing()
        {
            _closeAvailable = true;
        }

        public void DisableClosing()
        {
            _closeAvailable = false;
        }

        /// <summary>
        /// Removes the handler added in OnInitialize, using the same null check, before the base
        /// disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            if (CloseBtnBase != null)
            {
                CloseBtnBase.Clicked -= OnCloseBtnClicked;
            }

            base.Dispose(disposing);
        }
    }
}
