/*
 * Turns milestone progress keyed by colour names into a map keyed by bowl colour, and flags
 * colours whose milestone advanced since the previous call. The converter keeps the last converted
 * map as state, so results depend on call order and the first call sets no flags.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot390.Progression;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot390.Providers
{
    public class Slot390MilestoneConverter : ISlot390MilestoneConverter
    {
        private const string RespinRowThresholdsId = "ReSpinRowThresholds";
        private Dictionary<BowlColors, Slot390MilestoneBowlProgressionModel> _currentMilestones;

        public Dictionary<BowlColors, Slot390MilestoneBowlProgressionModel> Convert(
            Dictionary<string, Slot390MilestoneBowlProgressionModel> milestones)
        {
            var result = new Dictionary<BowlColors, Slot390MilestoneBowlProgressionModel>();

            foreach (var milestone in milestones)
            {
                // Keys are parsed ignoring case; keys that name no bowl colour are dropped.
                if (System.Enum.TryParse<BowlColors>(milestone.Key, true, out var parsedColor))
                {
                    result.Add(parsedColor, milestone.Value);

                    if (!_currentMilestones.IsNullOrEmpty())
                    {
                        // The flag is written on the input model itself: a previous id of 2 and a
                        // new id of 3 gives true, and the same id gives false.
                        result[parsedColor].NewMilestoneReached =
                            milestone.Value.CurrentMilestoneId > _currentMilestones[parsedColor].CurrentMilestoneId;
                    }
                }
            }

            _currentMilestones = result;

            return result;
        }

        public Slot390MilestoneBowlProgressionModel GetRespinRowMilestone(
            Dictionary<string, Slot390MilestoneBowlProgressionModel> milestones)
        {
            // Returns null when the respin-row entry is absent.
            if (!milestones.TryGetValue(RespinRowThresholdsId, out var model))
            {
                return null;
            }

            return model;
        }
    }
}
