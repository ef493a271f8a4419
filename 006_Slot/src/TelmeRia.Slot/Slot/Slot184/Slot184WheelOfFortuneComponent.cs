using System.Collections.Generic;
using Slots.Common;
using TelmeRia.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.Slot.Slot184
{
    /// <summary>
    /// Slot 184's wheel of fortune bonus: the wheel's jackpot icons (the config's JackpotIcons), its config and the event
    /// aggregator it reports through. The module builds it; nothing in the sources calls a member of it.
    /// </summary>
    internal class Slot184WheelOfFortuneBonus
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot184Config _config;
        private readonly List<int> _jackpotIcons;

        public Slot184WheelOfFortuneBonus(IEventAggregator eventAggregator, Slot184Config config, List<int> jackpotIcons)
        {
            _eventAggregator = eventAggregator;
            _config = config;
            _jackpotIcons = jackpotIcons;
        }
    }

    /// <summary>Slot 184's wheel of fortune, on its bonus. The builder adds it; nothing in the sources calls a member of it.</summary>
    internal class Slot184WheelOfFortuneComponent : EnvironmentComponent
    {
        private readonly Slot184WheelOfFortuneBonus _bonus;

        public Slot184WheelOfFortuneComponent(Slot184WheelOfFortuneBonus bonus)
        {
            _bonus = bonus;
        }
    }

    /// <summary>Slot 184's good fortune feature. The builder adds it; nothing in the sources calls a member of it.</summary>
    internal class Slot184GoodFortuneComponent : EnvironmentComponent
    {
    }
}
