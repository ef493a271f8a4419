using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Slot.Slot376.Features
{
    /// <summary>Slot 376's own features, as the feature checker knows them.</summary>
    public enum Slot376Features
    {
        BuyBonus = (int)FeatureType.Slot376BuyBonus
    }
}
