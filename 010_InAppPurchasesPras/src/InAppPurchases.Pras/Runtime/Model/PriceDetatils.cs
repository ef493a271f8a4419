/*
 * Plain holder for one price entry of a product, with every amount kept as text.
 */
namespace InAppPurchases.Pras.Model
{
    public class PriceDetatils
    {
        public string TotalPrice;
        public string Price;
        public string CurrencyCode;
        public string Currency;
        public string Tax;
        public string TaxRate;
    }
}
