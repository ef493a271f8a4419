/*
 * Builds a po_impression_success event with the same fifteen PO fields and parameter order as the
 * fail event; only the event name passed to ESEventBase differs. Each argument is converted with
 * Convert.ToString and the invariant culture, so numbers format the same on every device. A null
 * argument keeps its field null.
 */
using System;
using System.Globalization;
using EventStreaming;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    public class PoImpressionSuccessEvent : ESEventBase
    {
        public string tran_funnel_id;
        public string image_url;
        public string po_id;
        public string page_id;
        public string cost;
        public string sku_id;
        public string quantity;
        public string quantity_dynamic_area_image_url;
        public string discount_percentage_dynamic_area_image_url;
        public string discount_percentage;
        public string quantity_after_cross_out;
        public string is_enable_cross_out;
        public string is_upsale_po;
        public string asset_id;
        public string version;

        /// <summary>
        /// Keep this parameter list in the same order as the fail event's list. Callers that build
        /// both events from the same values rely on positional matching, and every parameter is
        /// typed object, so a mismatch would not be caught at compile time.
        /// </summary>
        public PoImpressionSuccessEvent(object tranFunnelId, object imageUrl, object poId, object pageId, object cost, object skuId, object quantity, object quantityDynamicAreaImageUrl, object discountPercentageDynamicAreaImageUrl, object discountPercentage, object quantityAfterCrossOut, object isEnableCrossOut, object isUpsalePo, object assetId, object version)
            : base("po_impression_success")
        {
            this.tran_funnel_id = (tranFunnelId == null ? null : Convert.ToString(tranFunnelId, CultureInfo.InvariantCulture));
            this.image_url = (imageUrl == null ? null : Convert.ToString(imageUrl, CultureInfo.InvariantCulture));
            this.po_id = (poId == null ? null : Convert.ToString(poId, CultureInfo.InvariantCulture));
            this.page_id = (pageId == null ? null : Convert.ToString(pageId, CultureInfo.InvariantCulture));
            // The cost, quantity and version parameters share their names with fields. The this.
            // prefix on these assignments is what makes them write the fields rather than the
            // parameters.
            this.cost = (cost == null ? null : Convert.ToString(cost, CultureInfo.InvariantCulture));
            this.sku_id = (skuId == null ? null : Convert.ToString(skuId, CultureInfo.InvariantCulture));
            this.quantity = (quantity == null ? null : Convert.ToString(quantity, CultureInfo.InvariantCulture));
            this.quantity_dynamic_area_image_url = (quantityDynamicAreaImageUrl == null ? null : Convert.ToString(quantityDynamicAreaImageUrl, CultureInfo.InvariantCulture));
            this.discount_percentage_dynamic_area_image_url = (discountPercentageDynamicAreaImageUrl == null ? null : Convert.ToString(discountPercentageDynamicAreaImageUrl, CultureInfo.InvariantCulture));
            // For example, a float discount of 0.25 is stored as "0.25" whatever the current
            // culture.
            this.discount_percentage = (discountPercentage == null ? null : Convert.ToString(discountPercentage, CultureInfo.InvariantCulture));
            this.quantity_after_cross_out = (quantityAfterCrossOut == null ? null : Convert.ToString(quantityAfterCrossOut, CultureInfo.InvariantCulture));
            // A bool true is stored as "True".
            this.is_enable_cross_out = (isEnableCrossOut == null ? null : Convert.ToString(isEnableCrossOut, CultureInfo.InvariantCulture));
            this.is_upsale_po = (isUpsalePo == null ? null : Convert.ToString(isUpsalePo, CultureInfo.InvariantCulture));
            this.asset_id = (assetId == null ? null : Convert.ToString(assetId, CultureInfo.InvariantCulture));
            this.version = (version == null ? null : Convert.ToString(version, CultureInfo.InvariantCulture));
        }
    }
}
