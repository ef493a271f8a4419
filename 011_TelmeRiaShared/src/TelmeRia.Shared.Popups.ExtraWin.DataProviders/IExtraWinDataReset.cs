/*
 * Holds a single ResetWinType call that takes no arguments and returns nothing.
 */
namespace TelmeRia.Shared.Popups.ExtraWin.DataProviders
{
    public interface IExtraWinDataReset
    {
        void ResetWinType();
    }
}
