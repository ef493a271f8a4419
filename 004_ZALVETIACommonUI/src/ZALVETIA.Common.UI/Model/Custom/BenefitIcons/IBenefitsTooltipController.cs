/*
 * Contract for showing a tooltip of benefit states inside a holder node and hiding it again;
 * disposable.
 */
using System;
using System.Collections.Generic;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.Model.BenefitIcons
{
    public interface IBenefitsTooltipController : IDisposable
    {
        void ShowTooltip(IList<IBenefitIconState> benefits, ContainerNode holder);
        void HideTooltip();
    }
}
