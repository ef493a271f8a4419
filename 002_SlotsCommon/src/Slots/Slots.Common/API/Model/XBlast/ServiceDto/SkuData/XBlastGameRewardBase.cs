/*
 * Reward payload whose JSON amount field is read as a double.
 */
using Newtonsoft.Json;

namespace Slots.Common.API.Model.XBlast.ServiceDto.SkuData
{
    public class XBlastGameRewardBase
    {
        [JsonProperty("amount")]
        public double Amount { get; set; }
    }
}
