/*
 * Tracks dancers by reel index and draws the dancer scene at each matching holder point through
 * Positions. AddDancer appends a reel and shows the node; UpdatePositions moves every dancer one
 * reel left and hides the node once none remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared;
using Monosyne;
using Monosyne.Scene.V3;
namespace TelmeRia.Slot.Slot.Slot94
{

      [Obsolete("Do not reuse slot 94 infra")]
      public class Slot94ReferenceObject : ReferenceNode
    {
        private readonly AbstractNode[] _availablePoints;

        public List<int> ReelIndexes => _reelPlayIndexes;
        public bool IsHaveDancers => _reelPlayIndexes.Count > 0;
        /// <summary>
        /// Positions can hold a dancer whose reel is not in the index list, which is the state just
        /// after the last dancer reaches reel 0.
        /// </summary>
        public bool IsNeedTransform => _reelPlayIndexes.Count == 0 && Positions.Count > 0;

        private readonly List<int> _reelPlayIndexes = new List<int>();

        public Slot94ReferenceObject(Game game, AbstractNode drawObject, AbstractNode[] availablePoints)
            : base(game, drawObject)
        {
            _availablePoints = availablePoints;
        }
        public void AddDancer(int index = -1)
        {
            // A negative index means the last point, that is, the last reel.
            index = index < 0 ? _availablePoints.Length - 1 : index;
            this.SetVisibility(true);
            _reelPlayIndexes.Add(index);
            Positions.Add(_availablePoints[index]);
        }
        public void UpdatePositions()
        {
            var reelPlayIndexes = new List<int>(_reelPlayIndexes);
            Positions.Clear();
            _reelPlayIndexes.Clear();
            // Trace: [4,1] gives a count of 2 and becomes [3,0] in both lists; [1] gives a count
            // of 1, so point 0 goes only to Positions and IsNeedTransform becomes true; [0] is
            // dropped and the node is hidden.
            var countDancersInBg = reelPlayIndexes.Count(index => index - 1 >= 0);
            foreach (var index in reelPlayIndexes)
            {
                var newIndex = index - 1;
                if (newIndex >= 0)
                {
                    if (countDancersInBg == 1 && newIndex == 0)
                    {//Если в bg останется одна танцовщица ,то мы её не добавляем в _reelPlayIndexes,чтобы изначально запустилась анимации борды
                        Positions.Add(_availablePoints[newIndex]);
                    }
                    else
                    {
                        _reelPlayIndexes.Add(newIndex);
                        Positions.Add(_availablePoints[newIndex]);
                    }
                }
            }
            if (Positions.Count == 0)
            {
                this.SetVisibility(false);
            }
        }
    }
}
