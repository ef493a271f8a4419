/*
 * Holds a single bet value as a long, named betValue.
 */
namespace Slots.Common.API.Model.BaseGameSku
{
    public class BaseGameSkuBetInfo
    {
        public long betValue { get; set; }
    }
}
