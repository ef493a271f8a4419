/*
 * Decides whether the good-fortune feature fires. Each read draws a random percentage and also
 * checks the "GoodFortune" condition.
 */
using TelmeRia.Core.Conditions;

using System;

namespace TelmeRia.Slot.Slot.Slot269.Fortune
{
    internal class Slot269GoodFortuneDataProvider : ISlot269GoodFortuneDataProvider
    {
        /// <summary>
        /// Next(0, 100) returns 0–99, so with the default 50 the draws 0–49 pass. The condition is
        /// only queried when the draw passes.
        /// </summary>
        public bool IsFeatureActive => _random.Next(0, 100) < _probability && IsAvailable();

        private readonly Random _random = new Random();
        private readonly IConditionProvider _conditions;

        private readonly int _probability;

        /// <summary>
        /// The probability is a percentage: 0 never passes the draw, and 100 or more always does.
        /// </summary>
        public Slot269GoodFortuneDataProvider(IConditionProvider conditions, int probability = 50)
        {
            _conditions = conditions;
            _probability = probability;
        }

        private bool IsAvailable()
        {
            return _conditions.GetCondition<ICondition>("GoodFortune").IsSatisfied();
        }
    }
}
