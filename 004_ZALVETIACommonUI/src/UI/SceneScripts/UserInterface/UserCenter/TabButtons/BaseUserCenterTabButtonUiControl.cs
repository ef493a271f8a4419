/*
 * Abstract base for user-center tab buttons. Each subclass supplies the ButtonNode and maps the
 * five abstract state setters onto its own scene states. This class forwards click subscriptions
 * to that node.
 */
using System;
using Slots.Common.Models;
using Slots.Common.Screen;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.TabButtons
{
    public abstract class BaseUserCenterTabButtonUiControl : UiControl, IUserCenterTabButtonUiControl
    {
        protected abstract ButtonNode Button { get; }
        
        /// <summary>
        /// Handlers are added to and removed from whatever node Button returns, so they attach only
        /// after a subclass has set that node.
        /// </summary>
        public event Action Clicked
        {
            add => Button.Clicked += value;
            remove => Button.Clicked -= value;
        }
        
        protected BaseUserCenterTabButtonUiControl(AbstractNode rootNode) 
            : base(rootNode)
        {
        }

        public abstract void SetStateReady();
        public abstract void SetStateLoading();
        public abstract void SetStateLocked();
        public abstract void SetStateMaintenance();
        public abstract void SetStateDisabled();

        /// <summary>
        /// Does nothing by default, so a null or any other background is ignored unless a subclass
        /// overrides this.
        /// </summary>
        public virtual void SetBackground(WebImageNode background) { }
    }
}
