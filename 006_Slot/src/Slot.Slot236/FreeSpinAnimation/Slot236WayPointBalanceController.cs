/*
 * Spreads flying items across way points that each serve two neighbouring reels. The way point
 * named with index i covers reels i and i+1, so five reels give four way points. A request for a
 * reel picks the least loaded way point that covers it and counts one item on it, and Reset sets
 * every load back to zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot236.FlyingWild
{
    public class Slot236WayPointBalanceController
    {
        private const int SingleControllerReelIndexCount = 2;
        private readonly IList<Slot236WayPointController> _wayPoints;

        public Slot236WayPointBalanceController(int reelCount, AbstractNode wayPointContainer, string wayPointNameTemplate)
        {
            var controllerCount = reelCount - 1;
            _wayPoints = new List<Slot236WayPointController>(controllerCount);
            for (var i = 0; i < controllerCount; i++)
            {
                var controller = new Slot236WayPointController(
                    wayPointContainer.FindById(string.Format(wayPointNameTemplate, i)),
                    Enumerable.Range(i, SingleControllerReelIndexCount).ToList());
                _wayPoints.Add(controller);
            }
        }

        public Slot236WayPointController GetWayPoint(int reelIndex)
        {
            // Ties go to the lower index because OrderBy is stable. A reel that no way point
            // covers makes First throw.
            var wayPoint = _wayPoints.Where(i => i.ContainsReel(reelIndex)).OrderBy(i => i.ItemsCount).First();
            wayPoint.PutItem();
            return wayPoint;
        }

        public void Reset()
        {
            foreach (var wayPoint in _wayPoints)
            {
                wayPoint.Reset();
            }
        }
    }
}
