/*
 * Reads the Slot118 icon groups, their reel lists and the landing-animation icons from the game's
 * JSON config, passing JsonUtils a default factory for each key.
 */
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot118
{
    public class Slot118Config : ICustomGameConfig
    {
        private const string MixedAnticipationIconKey = "MixedAnticipationIcons";
        private const string MixedLandingAnimationIconsKey = "MixedLandingAnimationIcons";
        private const string MixedAnticipatedReelsKey = "MixedAnticipatedReels";

        public int[][] MixedAnticipationIcons { get; set; }

        public int[] MixedLandingAnimationIcons { get; set; }

        public int[][] MixedAnticipatedReels { get; set; }

        public void Load(JObject json)
        {
            // The icon groups and the reel lists are matched by position, so both arrays need the
            // same number of rows. The defaults give two of each, and Slot118AnticipationHelper
            // takes the group count from the icons array.
            MixedAnticipationIcons = JsonUtils.ReadArrayOfArray(json, MixedAnticipationIconKey, () => new[] { new[] { 0, 1, 15 }, new[] { 10, 11, 12, 13, 14 } });

            MixedAnticipatedReels = JsonUtils.ReadArrayOfArray(json, MixedAnticipatedReelsKey, () => new[] { new[] { 0, 1, 2, 3 }, new[] { 0, 1, 2, 3, 4 } });

            MixedLandingAnimationIcons = JsonUtils.ReadArray(json, MixedLandingAnimationIconsKey, () => new[] { 10, 11, 12, 13, 14 });
        }
    }
}
