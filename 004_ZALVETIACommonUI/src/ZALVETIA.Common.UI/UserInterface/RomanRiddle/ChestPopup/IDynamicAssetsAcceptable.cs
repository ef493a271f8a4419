/*
 * Exposes four container nodes for background, border, button and flag content.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;

namespace ZALVETIA.Common.UI.UserInterface.RomanRiddle.ChestPopup
{
    public interface IDynamicAssetsAcceptable
    {
        ContainerNode BackgroundHolder { get; }
        ContainerNode BorderHolder { get; }
        ContainerNode ButtonHolder { get; }
        ContainerNode FlagHolder { get; }
    }
}
