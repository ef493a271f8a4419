/*
 * Carries a list of promotion wheel infos for one benefit icon; Accept passes this object, typed
 * as its own class, to the visitor's Visit.
 */
using System.Collections.Generic;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UI.Model.PromotionWheel;

namespace ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels
{
    /// <summary>
    /// The promotion wheels a benefit gives.
    /// </summary>
    public class WheelBenefitIconState : BenefitIconStateBase
    {
        public IList<IPromotionWheelBenefitInfo> Info { get; set; }

        public override void Accept(IBenefitIconsStateVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
