using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;

namespace ZALVETIA.Common.UserInterface.BenefitIcons
{
    /// <summary>
    /// One icon of a benefits row: shows the benefit state that it is given to visit.
    /// </summary>
    public interface IBenefitIcon : IBenefitIconsStateVisitor
    {
    }
}
