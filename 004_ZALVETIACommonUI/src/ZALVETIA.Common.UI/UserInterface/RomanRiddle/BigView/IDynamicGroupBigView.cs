/*
 * Exposes one container node that holds a group big view's popup background.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;

namespace ZALVETIA.Common.UI.UserInterface.RomanRiddle.BigView
{
    public interface IDynamicGroupBigView
    {
        ContainerNode PopupBackgroundHolder { get; }
    }
}
