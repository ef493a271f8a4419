/*
 * Contract for a disposable boost feature icon that sets its look and multiplier text for a given
 * boost type.
 */
using System;
using ZALVETIA.Common.Model.BoostMode.Model;
using Slots.Common.API.Model.BoostMode;

namespace ZALVETIA.Common.Model.BoostMode
{
    public interface IBoostableFeatureIcon : IDisposable
    {
        void SetIconsView(BoostableFeature feature, BoostType boostType);
        void SetMultiplierText(int multiplier, BoostType boostType);
    }
}
