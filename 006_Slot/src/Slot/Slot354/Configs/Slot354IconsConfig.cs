/*
 * Groups icon ids by role: regular, scatter, wild, cash, and a jackpot subset of cash with a tier
 * name for each. It also holds priority ids and two fixed single ids.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot354.Configs
{
    public class Slot354IconsConfig
    {
        public List<int> RegularIcons { get; set; } = new List<int>
        {
            3, 4, 5, 6, 7, 8, 9, 10, 11
        };

        public List<int> ScatterIcons { get; set; } = new List<int>
        {
            1
        };

        public List<int> WildIcons { get; set; } = new List<int>
        {
            2
        };

        public List<int> CashIcons { get; set; } = new List<int>
        {
            14, 15, 16, 17, 18,
            19, 20, 21, 22, 23,
            24, 25, 26, 27, 28,
            29, 30, 31, 32, 33
        };

        /// <summary>
        /// Ids 30 to 33 also sit in CashIcons, so each jackpot icon is a cash icon too.
        /// </summary>
        public List<int> JackpotCashIcons { get; set; } = new List<int>
        {
            30, 31, 32, 33
        };

        /// <summary>
        /// Keys match JackpotCashIcons; indexing with any other id, such as 14, throws
        /// KeyNotFoundException.
        /// </summary>
        public Dictionary<int, string> JackpotCashIconStateMapping { get; set; } =
            new Dictionary<int, string>()
            {
                {30, "mini"},
                {31, "minor"},
                {32, "major"},
                {33, "mega"}
            };

        //Виджиты слота разделен на 2 части — левый и правый. Каждая часть работает на разных движках.
        //Здесь указывается на каких движках слит слот в наш проект.
        public int[] EnginesIndexes { get; set; } = new int[1] {0};

        /// <summary>
        /// Includes scatter 1, wild 2 and ids 12 to 34, but none of the regular ids 3 to 11.
        /// </summary>
        public List<int> PriorityIconIds { get; set; } = new List<int>
        {
            1, 2, 12, 13, 14,
            15, 16, 17, 18, 19, 20, 21,
            22, 23, 24, 25, 26, 27, 28,
            29, 30, 31, 32, 33, 34
        };

        /// <summary>
        /// Get-only, so only this initializer sets it; 13 is also in PriorityIconIds.
        /// </summary>
        public int ScatterWheelIconId { get; } = 13;

        /// <summary>
        /// Same value as EmptyIconId in Slot354ParamsConfig.
        /// </summary>
        public int RespinEmptyIconId { get; } = 34;
    }
}
