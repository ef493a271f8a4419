using System;
using System.Linq;

namespace TelmeRia.Slot
{
    /// <summary>Random icons for the reels where the server gives none (fake or replaced icons).</summary>
    public static class RandomIconHelper
    {
        private static readonly Random Random = new Random();

        /// <summary>An icon from minIcon to maxIcon, both included.</summary>
        public static int GetRandomIcon(int minIcon, int maxIcon)
        {
            return Random.Next(minIcon, maxIcon + 1);
        }

        /// <summary>One of the amount icons from startIcon on, of those the filter lets through (when given).</summary>
        public static int GetRandomIconByAmount(int startIcon, int amount, Func<int, bool> filter = null)
        {
            var icons = Enumerable.Range(startIcon, amount).Where(icon => filter == null || filter(icon)).ToList();
            return icons[Random.Next(icons.Count)];
        }
    }
}
