/*
 * Big bonus-game icon that exposes its text lines and accepts a layout element as its icon.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIconsUnified
{
    public interface IExternalBonusGameBigIcon
    {
        List<BitmapTextNode> TextLines { get; }

        void SetIcon(LayoutElementUiControlBase layout);
    }
}
