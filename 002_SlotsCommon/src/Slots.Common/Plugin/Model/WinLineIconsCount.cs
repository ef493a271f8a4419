/*
 * WinLineResult subtype bound to its own remote type name, declaring iconsCountInRow.
 */
namespace Slots.Common.Plugin.Model
{
    [FluorineFx.Mapping.RpcObject("com.telrania.casino.videoslots.messages.WinLineIconsCount")]
    public class WinLineIconsCount : WinLineResult
    {
        public int iconsCountInRow { get; set; }
    }
}
