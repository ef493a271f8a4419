/*
 * Reel Travelers difficulty levels with explicit values 0 to 3, and the prize kinds Board and
 * Grand, each tagged with a Value string.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.Model.ReelTravelers
{
    public enum ReelTravelersDifficultyType
    {
        [Value("Undefined")]
        Undefined = 0,
        [Value("Easy")]
        Easy      = 1,
        [Value("Medium")]
        Medium    = 2,
        [Value("Hard")]
        Hard      = 3
    }
    public enum PrizeType
    {
        [Value("BOARD")]
        Board,
        [Value("GRAND")]
        Grand
    }
}
