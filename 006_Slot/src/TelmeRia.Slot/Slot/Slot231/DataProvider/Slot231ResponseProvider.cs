/*
 * Converts the raw SpinResponse into a Slot231Response for the feature classes. Current and
 * Previous build a new object on every access, so repeated reads give separate instances with the
 * same content. Wild positions come from scanning the view reels: a reel whose icons all equal the
 * wild id is a wild reel, and every cell holding the random wild id becomes a ViewReelIndex. The
 * multiplier, average bet and tickets progressive come from response features and progressive
 * states, falling back to 0 or a default state when absent.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot231.Features;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot231.DataProvider
{
    public class Slot231ResponseProvider : SlotComponent, ISlot231ResponseProvider, IResponseProvider<Slot231Response>
    {
        #region Constants

        private const int TicketsProgressiveId = 0;
        private const int TicketsProgressCount = 250;
        private const int WildIconId = 11;
        private const int RandomWildIconId = 12;

        #endregion

        #region Properties

        /// <summary>
        /// A null raw response gives a null result, for example Previous before any earlier spin
        /// exists.
        /// </summary>
        public Slot231Response Current => ConvertToResponse(CurrentResponse);
        public Slot231Response Previous => ConvertToResponse(PreviousResponse);

        #endregion

        #region Methods

        private Slot231Response ConvertToResponse(SpinResponse response)
        {
            if (response == null)
            {
                return null;
            }

            return new Slot231Response(
                ConvertViewReels(response.ViewReels),
                ConvertAverageBet(response),
                GetRandomWildsIndexes(response.ViewReels),
                GetRandomWildReelIndexes(response.ViewReels),
                GetMultiplier(response),
                response.freeSpinModeId,
                GetTicketsProgress(response),
                response.ReSpinCount);
        }

        private int GetMultiplier(SpinResponse response)
        {
            if (!response.IsFeatureExists("WIN_MULTIPLIER"))
            {
                return 0;
            }

            var multiplierFeatures = response.GetMultiplierFeature();
            // Single requires exactly one won multiplier feature; none or several throw.
            var winFeature = multiplierFeatures.Single(x => x.Won);
            return winFeature.MultiplierValue;
        }

        private IReadOnlyList<int> GetRandomWildReelIndexes(List<List<int>> viewReels)
        {
            // Example: reel 2 holding [11, 11, 11] yields index 2, while [11, 5, 11] is skipped.
            // An empty reel also passes All.
            return viewReels.Select((icons, reel) => new { allWilds = icons.All(iconId => iconId == WildIconId), reel })
                .Where(x => x.allWilds).Select(x => x.reel).ToList();
        }

        private IReadOnlyList<ViewReelIndex> GetRandomWildsIndexes(List<List<int>> viewReels)
        {
            return viewReels.SelectMany((icons, reel) => icons.Select((iconId, line) => new { iconId, reel, line }))
                .Where(x => x.iconId == RandomWildIconId)
                .Select(x => new ViewReelIndex(x.reel, x.line)).ToList();
        }

        private double ConvertAverageBet(SpinResponse response)
        {
            var averageBets = response.GetFeatureValues<AverageBetItem>("AVERAGE_BET");
            // A null or empty feature list gives 0; otherwise only the first item is used.
            if (averageBets == null || !averageBets.Any())
            {
                return 0;
            }

            return averageBets.First().AverageBet;
        }

        private List<List<int>> ConvertViewReels(List<List<int>> viewReels)
        {
            // Only the outer list is copied; the inner reel lists are still shared with the raw
            // response.
            return new List<List<int>>(viewReels);
        }

        private ProgressiveState GetTicketsProgress(SpinResponse response)
        {
            var progressives = response.ProgressiveStates as List<ProgressiveState>;
            // A null collection, or one that is not a List, falls through to the default state, as
            // does a missing entry.
            var result = progressives?.FirstOrDefault(x => x.id == TicketsProgressiveId);
            if (result == null)
            {
                // The default reports 0 progress out of 250.
                result = new ProgressiveState
                {
                    currentProgress = 0,
                    progressiveSize = TicketsProgressCount
                };
            }
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Zero-based grid position of one cell: the reel column and the line within it.
    /// </summary>
    public class ViewReelIndex
    {
        #region Properties

        public int Reel { get; }
        public int Line { get; }

        #endregion

        #region .ctor

        public ViewReelIndex(int reel, int line)
        {
            Reel = reel;
            Line = line;
        }

        #endregion
    }
}
