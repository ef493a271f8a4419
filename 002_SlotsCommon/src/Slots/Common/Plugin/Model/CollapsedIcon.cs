/*
 * Reel icon record giving its id, its position, its position on the reel and its position on the
 * game field.
 */
using FluorineFx.Configuration;
using FluorineFx.IO;
using FluorineFx.Mapping;
namespace Slots.Common.Plugin.Model
{
    [RpcObject("com.telrania.casino.videoslots.dto.Icon")]
    public class CollapsedIcon
    {
        public int id { get; set; }
        public int pos { get; set; }
        public int positionOnReel { get; set; }
        public int positionOnGameField { get; set; }
    }
}
