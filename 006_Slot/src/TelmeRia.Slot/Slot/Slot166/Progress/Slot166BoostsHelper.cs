using System.Globalization;

namespace TelmeRia.Slot.Slot.Slot166.Progress
{
    /// <summary>
    /// Slot 166's bonus boosts (server boost types "WHEEL", "COINS", "STARS" with a value): the id of a boost's node in
    /// the progress popups and their states, and whether a boost is a wheel.
    /// </summary>
    public static class Slot166BoostsHelper
    {
        private const string WheelBoostType = "WHEEL";

        /// <summary>The boost's id: its type in lower case and its value, e.g. "wheel_2".</summary>
        public static string GetBoostId(string boostType, double boostValue)
        {
            return $"{boostType?.ToLowerInvariant()}_{boostValue.ToString(CultureInfo.InvariantCulture)}";
        }

        public static bool IsWheelBoost(string boostType)
        {
            return boostType == WheelBoostType;
        }
    }
}
