/*
 * Creates benefits controllers. The two generic overloads take a control type that must be both a
 * UiControl and an IBenefitsUiControl, and one of them also takes a tag; the third overload takes
 * no type.
 */
using ZALVETIA.Common.Model.BenefitIcons;
using ZALVETIA.Common.UI.UserInterface.BenefitIcons;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.Model.BenefitIcons
{
    public interface IBenefitsControllerFactory
    {
        IBenefitsController CreateController<T>(string tag) where T : UiControl, IBenefitsUiControl;
        IBenefitsController CreateController<T>() where T : UiControl, IBenefitsUiControl;
        IBenefitsController CreateController();
    }
}
