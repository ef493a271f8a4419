/*
 * Spin modes. None is 0 and so is the value of an unset SpinsState.
 */
namespace TelmeRia
{
    public enum SpinsState
    {
        None,
        Ordinary,
        FreeSpins,
        ReSpins,
        StartFreeSpins,
    }
}
