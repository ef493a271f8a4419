/*
 * User state response that wraps a list of base game state entries.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.BaseGameSku
{
    public class BaseGameSkuUserStateResponse
    {
        public IList<BaseGameStateResponse> Rewards { get; set; }
    }
}
