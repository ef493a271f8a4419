/*
 * Jackpot win kinds; each value equals the number in its name, and JP is 0.
 */
namespace ZALVETIA.Common.Model.Jackpot
{
    public enum JackpotWinType
    {
        JP = 0,
        x01 = 1,
        x02 = 2,
        x03 = 3,
        x05 = 5,
        x07 = 7,
        x10 = 10,
        x12 = 12,
        x15 = 15,
        x25 = 25
    }
}
