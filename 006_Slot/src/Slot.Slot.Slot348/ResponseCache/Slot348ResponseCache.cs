/*
 * Holds a private copy of a reel grid: each copy call clears it and then rebuilds it list by list
 * from the given grid.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot348.ResponseCache
{
    public class Slot348ResponseCache
    {
        private List<List<int>> _viewReels = new List<List<int>>();
        public List<List<int>> ViewReels => _viewReels;

        public void ViewReelsDeepCopy(List<List<int>> viewReels)
        {
            // Cleared first, so a null argument leaves the cache empty before the loop throws.
            _viewReels.Clear();

            for (int i = 0; i < viewReels.Count; i++)
            {
                _viewReels.Add(new List<int>());

                for (int j = 0; j < viewReels[i].Count; j++)
                {
                    _viewReels[i].Add(viewReels[i][j]);
                }
            }
        }
    }
}
