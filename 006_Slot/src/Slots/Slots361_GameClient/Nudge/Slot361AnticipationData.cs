/*
 * Turns the anticipation items of a spin response into flat anticipation records, and checks
 * whether a response carries any anticipation worth showing. Each item's type string is parsed
 * case-insensitively into the enumeration. NUDGE items expand into one record per value, each with
 * a jackpot id and a reel position parsed from an underscore-separated string. Every other type
 * yields a single record with no position or jackpot.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot361.Nudge
{
    public class Slot361AnticipationData
    {
        public Slot361AnticipationEnumeration Type { get; set; }
        public Point? Position { get; set; }
        public int? JackpotId { get; set; }
    }

    public class Slot361AnticipationDataProvider
    {
        public List<Slot361AnticipationData> GetParsedData(List<Slot361AnticipationItem> anticipationData)
        {
            // Null or empty input gives null, not an empty list, so callers must null-check the
            // result.
            if (anticipationData == null || anticipationData.Count == 0)
            {
                return null;
            }

            List<Slot361AnticipationData> anticipations = new List<Slot361AnticipationData>();

            foreach (var dtoItem in anticipationData)
            {
                var currentType = GetType(dtoItem.Type);
                if (currentType == Slot361AnticipationEnumeration.NUDGE)
                {
                    dtoItem.Value.ForEach(val => {
                        Slot361AnticipationData anticipation = new Slot361AnticipationData
                        {
                            Type = currentType,
                            JackpotId = val.JackpotId,
                            Position = GetPosition(val.Position)
                        };

                        anticipations.Add(anticipation);
                    });
                }
                else
                {
                    Slot361AnticipationData anticipation = new Slot361AnticipationData
                    {
                        Type = currentType,
                        JackpotId = default,
                        Position = default
                    };

                    anticipations.Add(anticipation);
                }
            }

            return anticipations;
        }

        public bool IsAnyAnticipation(List<Slot361AnticipationItem> anticipationItems)
        {
            if (anticipationItems.IsNullOrEmpty())
            {
                return false;
            }

            // Items whose type parses to PRECOG_2 do not count, so a list holding only PRECOG_2
            // items gives false.
            return anticipationItems.Any(x => GetType(x.Type) != Slot361AnticipationEnumeration.PRECOG_2);
        }

        private Slot361AnticipationEnumeration GetType(string type)
        {
            // A null or unparseable type leaves res at the enumeration's zero value instead of
            // throwing.
            System.Enum.TryParse(type, true, out Slot361AnticipationEnumeration res);
            return res;
        }

        private Point GetPosition(string position)
        {
            // Only the second and third segments are read, so "p_2_1" gives column 2, row 1; fewer
            // than three segments or non-numeric parts throw.
            var pairs = position.Split('_');
            int col = int.Parse(pairs[1]);
            int row = int.Parse(pairs[2]);
            return new Point(col, row);
        }
    }
}
