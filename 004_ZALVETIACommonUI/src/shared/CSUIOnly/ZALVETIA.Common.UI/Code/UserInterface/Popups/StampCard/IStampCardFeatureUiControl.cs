/*
 * Stamp card UI contract: a node, toggle and info events, a state switch, separate settings and
 * card countdowns, and setters for expected reward, stamp quantities with their coin total, stamp
 * counts, card size and promo multiplier.
 */
using System;
using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Popups.StampCard
{
    public interface IStampCardFeatureUiControl
    {
        AbstractNode Node { get; }
        event Action ToggleState;
        event Action ShowInfo;
        void SetState(StampCardUiState state);

        void UpdateSettingsTimer(TimeSpan remainingTime);

        void UpdateCardTimer(TimeSpan remainingTime);

        void SetExpectedReward(double coins);

        void SetStampQuantities(IList<double> quantities, double totalCoins);

        /// <summary>
        /// Three ints: collected, maximum and total stamps, in that parameter order.
        /// </summary>
        void SetStamps(int collected, int maxStamps, int total);

        /// <summary>
        /// true selects the large card state, false the small one.
        /// </summary>
        void ToggleCardState(bool large);

        void SetPromoMultiplier(double percent);
    }
}
