/*
 * Four coin drop positions, with values 0 to 3 and tags FIRST to FOURTH.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.CoinDozer
{
    public enum DropCoinPosition
    {
        [Value("FIRST")]
        First,
        [Value("SECOND")]
        Second,
        [Value("THIRD")]
        Third,
        [Value("FOURTH")]
        Fourth
    }
}
