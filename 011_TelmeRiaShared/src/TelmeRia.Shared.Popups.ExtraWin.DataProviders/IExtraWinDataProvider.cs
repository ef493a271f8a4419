/*
 * Returns an ExtraWinType synchronously, with no arguments.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Popups.ExtraWin.DataProviders
{
    public interface IExtraWinDataProvider
    {
        ExtraWinType GetWinType();
    }
}
