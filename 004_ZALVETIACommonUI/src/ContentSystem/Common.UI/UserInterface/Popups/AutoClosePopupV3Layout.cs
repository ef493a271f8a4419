/*
 * Popup layout that feeds an auto-close behavior its close delay and touch-to-close flag. These
 * default to ten seconds and true, and subclasses can override them.
 */
using System;
using ZALVETIA.Common.UI.Model.SceneBehaviors;
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Popups
{
    public class AutoClosePopupV3Layout<T> : PopupV3Layout<T>, 
        ISceneBehaviorTarget<AutoCloseBehavior>
    {
        protected virtual TimeSpan AutoCloseTime => TimeSpan.FromSeconds(10);
        protected virtual bool IsCloseByTouch => true;

        protected AutoClosePopupV3Layout(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Behaviors other than AutoCloseBehavior are ignored here, and the base setup is not
        /// called.
        /// </summary>
        public override void SetupBehavior(ISceneBehavior behavior)
        {
            if (behavior is AutoCloseBehavior autoCloseBehavior)
            {
                autoCloseBehavior.AutoCloseTime = AutoCloseTime;
                autoCloseBehavior.IsCloseByTouch = IsCloseByTouch;
            }
        }
    }
}
