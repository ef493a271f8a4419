/*
 * Supplies the size of a web image through a single read-only property.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Images;
using ZALVETIA.Common.UserInterface.MonosyneV1.Widgets;

namespace ZALVETIA.Common.UserInterface.Popups
{
    public interface IWebImageInfoProvider
    {
        Size ImageSize { get;  }
    }
}
