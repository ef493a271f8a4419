/*
 * Lobby payload listing bonus games as BonusGameInfo entries, plus baseItems kept as an untyped
 * object.
 */
using System.Collections.Generic;
using FluorineFx.Configuration;
using FluorineFx.IO;
using FluorineFx.Mapping;
namespace Slots.Common.Plugin.Model
{
   [RpcObject("com.telrania.casino.videoslots.messages.BonusLobbyInfo")]
    public class BonusLobbyInfo
    {
        public List<BonusGameInfo> bonusGameInfo { get; set; }
        public object baseItems { get; set; }
    }
}
