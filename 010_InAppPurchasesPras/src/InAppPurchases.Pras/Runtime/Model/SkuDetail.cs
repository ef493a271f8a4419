/*
 * Parses a product description from JSON, keeping the raw text for ToString and copying id, type,
 * title, description and the price list into fields. Prices are converted one to one, in the same
 * order, from the nested DTO into PriceDetatils objects.
 */
using System;
using System.Linq;
using Newtonsoft.Json;

namespace InAppPurchases.Pras.Model
{
    public class SkuDetail
    {
        public class PriceDto
        {
            public string totalPrice;
            public string price;
            public string currencyCode;
            public string currency;
            public string tax;
            public string taxRate;
        }
        
        
        private readonly string _jsonSkuDetail;
        public readonly string ProductId;
        public readonly string ItemType;
        /// <summary>
        /// Not readonly, unlike the other fields, so it can be replaced after construction.
        /// </summary>
        public PriceDetatils[] Prices;
        public readonly string Title;
        public readonly string Description;

        public class SkuDto
        {
            public string productId;
            public string type;
            public string title;
            public string description;
            public PriceDto[] prices;
        }

        public SkuDetail(string jsonSkuDetail)
        {
            _jsonSkuDetail = jsonSkuDetail;
            var o = JsonConvert.DeserializeObject<SkuDto>(jsonSkuDetail);
            // Rejects input that deserializes to null.
            if (o == null)
                throw new ArgumentException("String doesn't contain valid json.", nameof(jsonSkuDetail));
            
            ProductId = o.productId;
            ItemType = o.type;
            Title = o.title;
            Description = o.description;
            // Null when the JSON has no prices array, while an empty array stays empty.
            // PrasPurchaseService.GetProductsInfo handles both cases by leaving the price unset.
            Prices = o.prices
                ?.Select(p => new PriceDetatils
                {
                    Price = p.price,
                    TotalPrice = p.totalPrice,
                    Currency = p.currency,
                    CurrencyCode = p.currencyCode,
                    Tax = p.tax,
                    TaxRate = p.taxRate
                }).ToArray();
        }

        public override string ToString()
        {
            return string.Format("SkuDetail: {0}", (object) _jsonSkuDetail);
        }
    }
}
