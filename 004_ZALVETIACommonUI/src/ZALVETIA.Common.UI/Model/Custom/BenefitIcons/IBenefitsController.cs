/*
 * Contract for rendering benefit states into a holder node and raising ShowTooltipClicked.
 */
using System;
using System.Collections.Generic;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.Model.BenefitIcons
{
    public interface IBenefitsController : IDisposable
    {
        event Action ShowTooltipClicked;
        /// <summary>
        /// The default iconsLimit of int.MaxValue sets no practical cap, and withTitle defaults to
        /// true.
        /// </summary>
        void ShowBenefits(IList<IBenefitIconState> benefits, ContainerNode holder, bool withTitle = true, int iconsLimit = int.MaxValue);
    }
}
