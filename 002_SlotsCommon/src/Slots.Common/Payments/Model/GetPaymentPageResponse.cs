/*
 * Data classes describing a payment page reply. The response wraps one page, and the page holds
 * dialog settings, localized image urls and a list of purchase options. Each option carries an
 * SkuData whose payload type T is chosen by the caller. GameData, Data and
 * PaymentAdditionalDataNps are small shapes defined alongside them.
 */
using System.Collections.Generic;

namespace Slots.Common.Payments.Model
{
    /// <summary>
    /// T is handed down through PaymentPage, Option and SkuData, so one response class can carry
    /// different sku payloads.
    /// </summary>
    public class GetPaymentPageResponse<T>
    {
        /// <summary>
        /// Nullable, so a reply may leave the tier unset.
        /// </summary>
        public int? userTier;
        public int paymentPageType;
        public PaymentPage<T> paymentPage;
        public string paymentPageHash;
    }

    public class PaymentPage<T>
    {
        public int pageId;
        public DialogConfiguration dialogConfiguration;
        public LocalizedImagesUrls localizedImagesUrls;
        public long statusChangeTS;
        public string status;
        public List<Option<T>> options;
        public double tierMultiplier;
        public PaymentAdditionalDataNps paymentAdditionalData;

        public string GetBackgroundUrl()
        {
            // Returns the empty string instead of null when either the image-url block or its new
            // background url is missing.
            return localizedImagesUrls?.newBackgroundUrl ?? string.Empty;
        }
    }

    public class DialogConfiguration
    {
        public object imageUrl;
        public object title;
        public object description;
    }

    public class LocalizedImagesUrls
    {
        public string buyButtonUrl;
        public string newBackgroundUrl;
        public string tierIconUrl;
        public string closeButtonUrl;
        public string radioButtonUrl;
        public string quickBuyBackgroundUrl;
        public string backgroundUrl;
        public string boosterBoxUrl;
        public string size;
    }

    public class SkuData<T>
    {
        public int id;
        public string name;
        public T data;
        public string pageType;
    }

    public class Option<T>
    {
        public int optionId;
        public double discountPercentage;
        public long basicCoins;
        public long quantity;
        public long quantityWithoutDiscount;
        public double cost;
        public string mobileProductName;
        public long srPoints;
        public double totalRewards;
        public SkuData<T> skuData;
        /// <summary>
        /// Marks the option meant to be preselected among the page's options.
        /// </summary>
        public bool defaultOption;
    }

    public class GameData
    {
        public int gameId;
        public int gameSubId;
    }

    public class Data
    {
        public bool mgapEnabled;
        public bool boost;
        public long boostPriceDelta;
    }

    public class PaymentAdditionalDataNps
    {
        public bool rus;
        public long boostMultiplier;
    }
}
