// Stand-in for Monosyne's random helpers (Monosyne.Ext.Utils.RandomUtils): random numbers and picks from one shared
// generator, as the game calls them statically.
using System;
using System.Collections.Generic;

namespace Monosyne.Ext.Utils
{
    public static class RandomUtils
    {
        private static readonly Random Random = new Random();

        /// <summary>A random number from 0 up to (not including) max.</summary>
        public static int Next(int max)
        {
            lock (Random) return Random.Next(max);
        }

        /// <summary>A random number from min up to (not including) max.</summary>
        public static int Next(int min, int max)
        {
            lock (Random) return Random.Next(min, max);
        }

        /// <summary>A random item of the items (default when there are none).</summary>
        public static T RandomElement<T>(IEnumerable<T> items) => RandomExtensions.RandomElement(items);

        /// <summary>The items in a random order.</summary>
        public static IEnumerable<T> Randomize<T>(IEnumerable<T> items) => RandomExtensions.Randomize(items);
    }
}
