/*
 * Overwrites chosen cells of the current spin response's view reels, in place, with regular icon
 * ids picked at random from the icons config.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot348.Config;
using Monosyne;
using System;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot348.Progress.FramedFakeReels
{
    public class Slot348FramedIconRandomizer
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot348IconsConfig _iconsConfig;
        private readonly Random _random = new Random();

        public Slot348FramedIconRandomizer(
            IResponseProvider<SpinResponse> responseProvider,
            Slot348IconsConfig iconsConfig)
        {
            _responseProvider = responseProvider;
            _iconsConfig = iconsConfig;
        }

        public void RandomizeFramedIcons(List<Point> positions)
        {
            var viewReels = _responseProvider.Current.ViewReels;
            // Each Point is read as X = reel index and Y = row; Random.Next's upper bound is
            // exclusive, so every index from 0 to Count - 1 can be drawn.
            positions.ForEach(p => viewReels[p.X][p.Y] =_iconsConfig.RegularIconsIds[_random.Next(0, _iconsConfig.RegularIconsIds.Count)]);
        }
    }
}
