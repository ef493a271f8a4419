using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot269.Config;

namespace TelmeRia.Slot.Slot.Slot269.Sticky
{
    /// <summary>
    /// The positions of 269's board (line by line, as SpinResponse.GetIconByPosition reads them) and the positions a
    /// firework at one of them reaches: the cells around it (a guess: the sources do not say how far a firework reaches).
    /// </summary>
    internal class FireworkPositionsCalculator : IFireworkPositionsCalculator
    {
        private readonly Slot269CommonConfig _config;

        public FireworkPositionsCalculator(Slot269CommonConfig config)
        {
            _config = config;
        }

        public int GetPosition(int reel, int line)
        {
            return line * _config.ReelCount + reel;
        }

        public IList<int> GetAffectedPositions(int position)
        {
            var reel = position % _config.ReelCount;
            var line = position / _config.ReelCount;
            var positions = new List<int>();
            for (var l = line - 1; l <= line + 1; l++)
            {
                for (var r = reel - 1; r <= reel + 1; r++)
                {
                    if ((l != line || r != reel) && l >= 0 && l < _config.LineCount && r >= 0 && r < _config.ReelCount)
                    {
                        positions.Add(GetPosition(r, l));
                    }
                }
            }

            return positions;
        }
    }
}
