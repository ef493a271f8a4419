using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot199.AnimationProviders
{
    /// <summary>The appearing of slot 199's card icons: for each static card that has a fly card, its whole appear action.</summary>
    public interface ICardsAnimationProvider
    {
        IReadOnlyDictionary<StaticCardIconModel, AbstractIntervalAction> GetAppearActions(
            IList<StaticCardIconModel> staticCardIconModels,
            AbstractNode pointToFly,
            ControlNode currencySoundComponent,
            ControlNode featureSoundComponent);
    }
}
