/*
 * Base for album tooltips: Show and Hide do nothing, and TooltipHolder is null unless a subclass
 * overrides them.
 */
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.MiniGame
{
    public abstract class AlbumMiniGameButtonTooltipUiControlBase : UiControl
    {
        /// <summary>
        /// Callers must handle null here.
        /// </summary>
        public virtual ContainerNode TooltipHolder => null;

        public AlbumMiniGameButtonTooltipUiControlBase(AbstractNode rootNode) : base(rootNode)
        {
        }

        public virtual void Show()
        {
        }
        
        public virtual void Hide()
        {
        }

    }
}
