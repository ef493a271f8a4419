using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.SpecialItems
{
    /// <summary>
    /// The badge of an album special item, laid out among a reward's icons or placed on a lobby icon.
    /// </summary>
    [SceneResource("CollectiblesCommon/SpecialBadges/albumSpecialItemBadge.object")]
    [NotUniquePerMoment(20)]
    public class AlbumSpecialItemBadgeUiControl : LayoutElementUiControl
    {
        public AlbumSpecialItemBadgeUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }
    }
}
