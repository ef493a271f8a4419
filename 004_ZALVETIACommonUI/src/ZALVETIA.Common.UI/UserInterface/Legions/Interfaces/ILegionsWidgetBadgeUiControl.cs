/*
 * A Legions widget badge with a holder and a call to show it.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Legions.Interfaces
{
    public interface ILegionsWidgetBadgeUiControl
    {
        ContainerNode BadgeHolder { get; }
        
        void ShowBadge();
    }
}
