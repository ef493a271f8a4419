/*
 * Defines a scene-backed UI control for a benefit icon loaded from a templated dynamic resource
 * path; it adds no behaviour beyond its base.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.Icons;

[NotUniquePerMoment(126)]
[DynamicSceneResource("BenefitIcons/Icons/{chest1}.object")]
public class BaseBenefitIconUiControl : UiControl
{
    public BaseBenefitIconUiControl(AbstractNode node) : base(node)
    {
    }

    /// <summary>
    /// Only defers to the base binding, so no child nodes are looked up here.
    /// </summary>
    protected override void InitializeComponents()
    {
        base.InitializeComponents();
    }
}
