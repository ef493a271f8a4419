/*
 * Values run from 1 to 9 and none is 0, so default(GameButton) matches no member.
 */
namespace TelmeRia
{
    public enum GameButton
    {
        SpinStop = 1,
        Back = 2,
        Close = 3,
        IncereaseLines,
        DecreaseLines,
        IncreaseBet,
        DecreaseBet,
        MaxLines,
        Options
    }
}
