/*
 * Turns a game field's flat cell dictionary into a grid of symbol ids, indexed first by row
 * position and then by reel number. Keys are split on underscores: the second part is the reel and
 * the third the position. Any cell missing from the dictionary stays -1.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Shared.Maas.Providers
{
    public class ViewReelsProvider : IProvider<GameField, List<List<int>>>
    {
        public List<List<int>> ConvertObject(GameField obj)
        {
            Dictionary<string, int> symbols = obj.Reels;
            
            List<Tuple<int, int, int>> parsedCells = new List<Tuple<int, int, int>>();
            
            int numOfReels = 0;
            int reelSize = 0;
            
            foreach (string key in symbols.Keys)
            {
                string[] keyChunk = key.Split('_');
                int reelNum = int.Parse(keyChunk[1]);
                int reelPos = int.Parse(keyChunk[2]);

                // These are the largest indices, not counts, hence the +1 when sizing the grid.
                // For example, keys reaching reel 4 and position 2 give 3 rows of 5 entries each.
                // An empty dictionary yields one row holding a single -1.
                numOfReels = Math.Max(numOfReels, reelNum);
                reelSize = Math.Max(reelSize, reelPos);

                parsedCells.Add(new Tuple<int, int, int>(reelNum, reelPos, symbols[key]));
            }

            List<List<int>> reels = new List<List<int>>();
            
            for(int reelPos = 0; reelPos < reelSize+1; reelPos++)
            {
                List<int> reelItems = new List<int>();   
                for(int reelNum = 0; reelNum < numOfReels + 1; reelNum++)
                {
                    reelItems.Add(-1);
                }
                reels.Add(reelItems);    
            }
            
            foreach (Tuple<int, int, int> parsedCell in parsedCells)
            {
                // Item2 is the position (row) and Item1 the reel (column). A negative index parsed
                // from a key would throw here.
                reels[parsedCell.Item2][parsedCell.Item1] = parsedCell.Item3;
            }

            return reels;
        }

        public void Map(GameField source, List<List<int>> target)
        {
        }
    }
}
