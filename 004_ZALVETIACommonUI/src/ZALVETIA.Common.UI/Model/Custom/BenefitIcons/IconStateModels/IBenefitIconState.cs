/*
 * A benefit icon state that passes itself to a visitor through Accept.
 */
namespace ZALVETIA.Common.Model.BenefitIcons.IconStateModels
{
    public interface IBenefitIconState
    {
        void Accept(IBenefitIconsStateVisitor visitor);
    }
}
