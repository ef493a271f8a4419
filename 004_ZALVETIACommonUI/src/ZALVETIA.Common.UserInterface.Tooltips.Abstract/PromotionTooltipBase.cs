using ZALVETIA.Common.Model.Tooltip;
using Monosyne.Scene.V3;
using Slots.Common;

namespace ZALVETIA.Common.UserInterface.Tooltips.Abstract
{
    /// <summary>
    /// The base of the promotion tooltips: a tooltip's scene object in its parent scene, shown and hidden by its
    /// state machine, and updated by the promotion's messages.
    /// </summary>
    public abstract class PromotionTooltipBase : IPromotionTooltip
    {
        protected PromotionTooltipBase(PromotionTooltipType tooltipType, IEventAggregator eventAggregator, ControlNode sceneObject, ContainerNode parentScene)
        {
            TooltipType = tooltipType;
            EventAggregator = eventAggregator;
            ControlNode = sceneObject;
            ParentScene = parentScene;
        }

        public PromotionTooltipType TooltipType { get; }

        public bool IsShown { get; protected set; }

        protected bool IsDisposed { get; private set; }

        protected IEventAggregator EventAggregator { get; }

        protected ControlNode ControlNode { get; }

        protected ContainerNode ParentScene { get; }

        public virtual void Initialize()
        {
        }

        public virtual void Show()
        {
            IsShown = true;
        }

        public void Hide()
        {
            OnHide();
            IsShown = false;
        }

        protected abstract void OnHide();

        public virtual void Update<TMessageType>(TMessageType message)
        {
        }

        public virtual void Dispose()
        {
            IsDisposed = true;
        }
    }
}
