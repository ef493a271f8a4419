/*
 * Holds a duration in milliseconds, and Accept passes this object to the visitor's Visit overload
 * chosen for this type.
 */
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels
{
    /// <summary>
    /// The double goldies time, in milliseconds.
    /// </summary>
    public class DoubleGoldiesIconState : BenefitIconStateBase
    {
        public long DurationInMillis { get; set; }

        public override void Accept(IBenefitIconsStateVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
