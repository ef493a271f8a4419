/*
 * Default album reel sets: seven 5 by 5 grids keyed 0 to 6, each made only of the icon ids 15 and
 * 1. Keys 0 and 1 hold identical grids, and so do keys 4 and 5.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot379.Features.Album.Configuration
{
    public class Slot379AlbumConfiguration
    {
        /// <summary>
        /// The 1s form a different pattern in each grid. Key 0 has a 1 in the middle position of
        /// each inner list, 5 in all. Key 2 has a ring of 8 around the centre, and key 3 a 3 by 3
        /// block of 9. Key 4 has four 2 by 2 corner blocks, 16 in all. Key 6 fills the middle three
        /// columns except the centre, 14 in all. The main config replaces this whole object from
        /// its "albumConfig" section on Load, so JSON can override these defaults.
        /// </summary>
        public IDictionary<int, List<List<int>>> ReelSetById { set; get; } = new Dictionary<int, List<List<int>>>
        {
            {
                0, new List<List<int>>
                {
                    new() { 15, 15, 1, 15, 15 },
                    new() { 15, 15, 1, 15, 15 },
                    new() { 15, 15, 1, 15, 15 },
                    new() { 15, 15, 1, 15, 15 },
                    new() { 15, 15, 1, 15, 15 }
                }
            },
            {
                1, new List<List<int>>
                {
                    new() { 15, 15, 1, 15, 15 },
                    new() { 15, 15, 1, 15, 15 },
                    new() { 15, 15, 1, 15, 15 },
                    new() { 15, 15, 1, 15, 15 },
                    new() { 15, 15, 1, 15, 15 }
                }
            },
            {
                2, new List<List<int>>
                {
                    new() { 15, 15, 15, 15, 15 },
                    new() { 15, 1, 1, 1, 15 },
                    new() { 15, 1, 15, 1, 15 },
                    new() { 15, 1, 1, 1, 15 },
                    new() { 15, 15, 15, 15, 15 }
                }
            },
            {
                3, new List<List<int>>
                {
                    new() { 15, 15, 15, 15, 15 },
                    new() { 15, 1, 1, 1, 15 },
                    new() { 15, 1, 1, 1, 15 },
                    new() { 15, 1, 1, 1, 15 },
                    new() { 15, 15, 15, 15, 15 }
                }
            },
            {
                4, new List<List<int>>
                {
                    new() { 1, 1, 15, 1, 1 },
                    new() { 1, 1, 15, 1, 1 },
                    new() { 15, 15, 15, 15, 15 },
                    new() { 1, 1, 15, 1, 1 },
                    new() { 1, 1, 15, 1, 1 }
                }
            },
            {
                5, new List<List<int>>
                {
                    new() { 1, 1, 15, 1, 1 },
                    new() { 1, 1, 15, 1, 1 },
                    new() { 15, 15, 15, 15, 15 },
                    new() { 1, 1, 15, 1, 1 },
                    new() { 1, 1, 15, 1, 1 }
                }
            },
            {
                6, new List<List<int>>
                {
                    new() { 15, 1, 1, 1, 15 },
                    new() { 15, 1, 1, 1, 15 },
                    new() { 15, 1, 15, 1, 15 },
                    new() { 15, 1, 1, 1, 15 },
                    new() { 15, 1, 1, 1, 15 }
                }
            }
        };
    }
}
