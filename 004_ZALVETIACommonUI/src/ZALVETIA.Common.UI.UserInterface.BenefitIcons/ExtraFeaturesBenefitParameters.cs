namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons
{
    /// <summary>
    /// What an extra features benefit icon is made with; its controller (<see cref="IExtraFeaturesBenefitController"/>)
    /// fills the icon's bar from it.
    /// </summary>
    public class ExtraFeaturesBenefitParameters
    {
    }
}
