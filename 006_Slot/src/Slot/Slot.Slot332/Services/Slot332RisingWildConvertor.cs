/*
 * Builds the rising-wild model from the server's wild modifications. It marks the model as
 * triggered and adds one entry per multiplier step for each replacement. Example: a replacement to
 * a wild with multiplier 3 at position "a_2_1" gives three entries at Point(2, 1), with
 * multipliers 1, 2 and 3.
 */
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot332.Configs;
using TelmeRia.Slot.Slot.Slot332.Model.RisingWild;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot332.Services 
{
    public class Slot332RisingWildConvertor
    {
        private readonly Slot332WildConfig _wildConfig;

        public Slot332RisingWildConvertor(Slot332WildConfig wildConfig)
        {
            _wildConfig = wildConfig;
        }

        public Slot332RisingWildsModel Convert(Slot332WildFeatureModifications wildFeatureModifications)
        {
            var risingWildModel = new Slot332RisingWildsModel
            {
                IsTriggered = true
            };

            foreach (var replacement in wildFeatureModifications.Replacements)
            {
                // ToIcon must be a key in MultiplierByWildId. A multiplier of zero or less adds no
                // entries for that replacement.
                var multiplier = _wildConfig.MultiplierByWildId[replacement.ToIcon];

                for (var i = 1; i <= multiplier; i++)
                {
                    risingWildModel.Models.Add(
                        new Slot332RisingWildModel
                        {
                            Multiplier = i,
                            PositionTag = replacement.Position,
                            Position = ConvertToPoint(replacement.Position)
                        }
                    );
                }
            }

            return risingWildModel;
        }

        private Point ConvertToPoint(string position)
        {
            // The position needs at least three underscore-separated parts. Parts 1 and 2 must be
            // integers and become x and y, and part 0 is ignored.
            var splittedPosition = position.Split('_');
            var x = int.Parse(splittedPosition[1]);
            var y = int.Parse(splittedPosition[2]);
            
            return new Point(x, y);
        }
    }
}
