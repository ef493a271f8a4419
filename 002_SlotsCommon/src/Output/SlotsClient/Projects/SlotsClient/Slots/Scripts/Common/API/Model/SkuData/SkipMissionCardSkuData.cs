/*
 * Sku data naming a game type and a skip amount.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class SkipMissionCardSkuData
    {
        public string GameType { get; set; }
        
        public int SkipAmount { get; set; }
    }
}
