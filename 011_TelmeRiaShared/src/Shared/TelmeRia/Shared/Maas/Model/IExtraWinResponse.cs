/*
 * Response contract reporting, read-only, which ExtraWinType a win has.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Maas.Model
{
    public interface IExtraWinResponse
    {
        ExtraWinType WinType { get; }
    }
}
