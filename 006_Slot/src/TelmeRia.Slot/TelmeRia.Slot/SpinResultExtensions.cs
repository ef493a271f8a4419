using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot
{
    /// <summary>Reads a server's spin result (as a start game answer's last spin holds it) into the slot's SpinResponse.</summary>
    public static class SpinResultExtensions
    {
        public static SpinResponse ToSpinResponse(this SpinResult spinResult) => SpinResponseProvider.Convert(spinResult);

        /// <summary>The icons of the result's view reels that are among the given ones.</summary>
        public static List<IconIndex> FindIcons(this SpinResult spinResult, IEnumerable<int> icons) =>
            new List<IconIndex>(spinResult.viewReels.Find(icons));

        /// <summary>The icons of the result's view reels that the given test picks.</summary>
        public static List<IconIndex> FindIcons(this SpinResult spinResult, Func<int, bool> isIcon) =>
            spinResult.FindIcons(spinResult.viewReels.SelectMany(reel => reel).Where(isIcon).Distinct().ToList());

        /// <summary>The icons the server kept from the previous spin (its restoredIconsIndexes: positions line by line).</summary>
        public static List<IconIndex> FindRestoredIcons(this SpinResult spinResult) =>
            spinResult.restoredIconsIndexes?.Select(position => spinResult.viewReels.GetIndex(position)).ToList() ?? new List<IconIndex>();
    }
}
