/*
 * UserDonResponse that also carries the per-game DON settings in gameDonInfo.
 */
using FluorineFx.Configuration;
using FluorineFx.IO;
using FluorineFx.Mapping;
namespace Slots.Common.Plugin.Model
{
   [RpcObject("com.telrania.casino.messages.helpers.don.GameDONMessage")]
    public class GameDonResponse : UserDonResponse
    {
        public GameDONInfo gameDonInfo { get; set; }
    }
}
