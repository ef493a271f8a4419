/*
 * Disposable controller that Init binds to the benefit parameters and the
 * ExtraFeaturesBenefitUiControl it receives.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.BenefitIcons.Icons;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons
{
    public interface IExtraFeaturesBenefitController : IDisposable
    {
        void Init(ExtraFeaturesBenefitParameters parameters, ExtraFeaturesBenefitUiControl uiControl);
    }
}
