/*
 * Tooltip control that is shown for a given benefit count and hidden on demand. It raises
 * HideTriggered and exposes its visibility and holder nodes.
 */
using System;
using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons
{
    public interface IBenefitTooltipUiControl
    {
        event Action HideTriggered;

        bool IsVisible { get; }
        IList<ContainerNode> TooltipHolders { get; }

        void ShowTooltip(int benefitsCount);
        void HideTooltip();
    }
}
