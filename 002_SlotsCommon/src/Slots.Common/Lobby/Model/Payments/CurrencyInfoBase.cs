/*
 * Fields shared by the payment option types: option, payment type and currency ids, default flag,
 * cost, product name, page attribute, points, amount and token SKU data.
 */
using Slots.Common.API.Model.SkuData;
using Slots.Common.Payments;
using System.Runtime.Serialization;

namespace Slots.Common.Lobby.Model.Payments
{
    /// <summary>
    /// KnownType registers the five listed subclasses for data-contract serialization wherever
    /// CurrencyInfoBase is declared. Other subclasses are not listed here.
    /// </summary>
    [KnownType(typeof(CoinsCurrencyInfo))]
    [KnownType(typeof(UnlockMachineCurrencyInfo))]
    [KnownType(typeof(XpMultiplierCurrencyInfo))]
    [KnownType(typeof(XBlastExtraPicksCurrencyInfo))]
    [KnownType(typeof(LuckyScratchCurrencyInfo))]
    public class CurrencyInfoBase
    {
        public int optionId { get; set; }
        public PaymentOptionType paymentTypeId { get; set; }
        public int currencyId { get; set; }
        public bool isDefault { get; set; }
        public double cost { get; set; }
        public string productName { get; set; }
        public int pageAttributeId { get; set; }
        public long srPoints { get; set; }
        public long amount { get; set; }
        public AmountSkuData TogaTokensSkuData { get; set; }
    }
}
