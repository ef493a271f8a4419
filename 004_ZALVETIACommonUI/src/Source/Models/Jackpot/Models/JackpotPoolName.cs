/*
 * Jackpot pool tiers numbered 0 to 5. Each tier is paired with its own name as its Value string.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.Model.Jackpot
{
    public enum JackpotPoolName
    {
        [Value("None")]
        None = 0,
        [Value("Minor")]
        Minor = 1,
        [Value("Major")]
        Major = 2,
        [Value("Grand")]
        Grand = 3,
        [Value("Super")]
        Super = 4,
        [Value("Ultimate")]
        Ultimate = 5
    }
}
