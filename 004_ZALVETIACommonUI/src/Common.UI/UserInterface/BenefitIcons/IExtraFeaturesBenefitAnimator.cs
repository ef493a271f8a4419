/*
 * Disposable animator: Init takes an amount, and ShowNext reports an int.
 */
using System;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons
{
    public interface IExtraFeaturesBenefitAnimator : IDisposable
    {
        event Action<int> ShowNext;

        void Init(int amount);
    }
}
