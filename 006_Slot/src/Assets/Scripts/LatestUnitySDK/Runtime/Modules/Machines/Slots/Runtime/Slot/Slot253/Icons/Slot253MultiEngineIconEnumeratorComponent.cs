/*
 * Fills each engine's reels with icon ids. The engine at the configured regular index draws random
 * ids across the regular icon span, and every other engine gets only the empty icon.
 */
namespace TelmeRia.Slot.Slot.Slot253.Icons
{
    using System;
    using System.Linq;
    using TelmeRia.Slot.MultiEngine;

    internal class Slot253MultiEngineIconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        private readonly Slot253Config _config;

        public Slot253MultiEngineIconEnumeratorComponent(Slot253Config config)
        {
            _config = config;
        }

        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            if (index == _config.RegularEngineIndex)
            {
                // The draw covers every integer from the first to the last regular id, and the +1
                // lets the last id itself come up.
                return i => Random.Next(_config.RegularIconIds.First(), _config.RegularIconIds.Last() + 1);
            }

            return i => _config.EmptyIconId;
        }
    }
}
