/*
 * Maps jackpot ids to popup type names and groups jackpot icons by jackpot. The type table is
 * filled in the constructor and read through GetType. Ids 6 to 9 are the fast variants of ids 0 to
 * 3, which sit FastOffset apart in that table.
 */
using TelmeRia.Shared.Popups.Jackpot.Mapping;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot366.Configs
{
    public class Slot366JackpotsConfig : IJackpotPopupTypeMapping
    {
        private const string FastSuffix = "_fast";

        /// <summary>
        /// Distance between a jackpot id and its fast variant in the type table: 1 plus 6 gives 7,
        /// "minor_fast". Only ids 0 to 3 have a fast variant.
        /// </summary>
        public int FastOffset => 6;

        /// <summary>
        /// Icons per jackpot id 0 to 2; within each list the ids step by 14, for example 31, 45, 59
        /// and 73 for jackpot 0.
        /// </summary>
        public Dictionary<int, List<int>> JackpotIdToJackpotIcons = new Dictionary<int, List<int>>
                                                                    {
                                                                        {
                                                                            0,
                                                                            new List<int> { 31, 45, 59, 73 }
                                                                        },
                                                                        {
                                                                            1,
                                                                            new List<int> { 32, 46, 60, 74 }
                                                                        },
                                                                        {
                                                                            2,
                                                                            new List<int> { 33, 47, 61, 75 }
                                                                        }
                                                                    };

        private readonly IDictionary<int, string> _jackpotTypeMapping;

        public Slot366JackpotsConfig()
        {
            _jackpotTypeMapping = new Dictionary<int, string>
                                  {
                                      {0, "mini"},
                                      {1, "minor"},
                                      {2, "major"},
                                      {3, "mega"},
                                      {4, "super"},
                                      {5, "grand"},
                                      {6, "mini_fast"},
                                      {7, "minor_fast"},
                                      {8, "major_fast"},
                                      {9, "mega_fast"},
                                  };
        }

        /// <summary>
        /// Plain dictionary lookup, so an id outside 0 to 9 throws KeyNotFoundException rather than
        /// returning null or a default name.
        /// </summary>
        public string GetType(int jackpotId)
        {
            return _jackpotTypeMapping[jackpotId];
        }
    }
}
