/*
 * Builds a po_user_action event recording what the user did on a PO. It carries the PO and page
 * ids, the action, the chosen SKU and quantity, discount and cross-out data, an upsale flag, an
 * asset id and a version. The event name goes to ESEventBase. Each argument becomes an
 * invariant-culture string, and a null argument stays null.
 */
using System;
using System.Globalization;
using EventStreaming;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    public class PoUserActionEvent : ESEventBase
    {
        public string tran_funnel_id;
        public string image_url;
        public string po_id;
        public string page_id;
        public string user_action;
        public string option_sku_id;
        public string option_quantity;
        public string discount_percentage;
        public string quantity_after_cross_out;
        /// <summary>
        /// This field is named enable_cross_out, while the PO impression events use
        /// is_enable_cross_out. Code that matches fields by name across these classes has to allow
        /// for the difference.
        /// </summary>
        public string enable_cross_out;
        public string is_upsale_po;
        public string asset_id;
        public string version;

        public PoUserActionEvent(object tranFunnelId, object imageUrl, object poId, object pageId, object userAction, object optionSkuId, object optionQuantity, object discountPercentage, object quantityAfterCrossOut, object enableCrossOut, object isUpsalePo, object assetId, object version)
            : base("po_user_action")
        {
            this.tran_funnel_id = (tranFunnelId == null ? null : Convert.ToString(tranFunnelId, CultureInfo.InvariantCulture));
            this.image_url = (imageUrl == null ? null : Convert.ToString(imageUrl, CultureInfo.InvariantCulture));
            this.po_id = (poId == null ? null : Convert.ToString(poId, CultureInfo.InvariantCulture));
            this.page_id = (pageId == null ? null : Convert.ToString(pageId, CultureInfo.InvariantCulture));
            this.user_action = (userAction == null ? null : Convert.ToString(userAction, CultureInfo.InvariantCulture));
            this.option_sku_id = (optionSkuId == null ? null : Convert.ToString(optionSkuId, CultureInfo.InvariantCulture));
            // An int quantity of 1000 is stored as "1000". Integer formatting here adds no group
            // separators, whatever the culture.
            this.option_quantity = (optionQuantity == null ? null : Convert.ToString(optionQuantity, CultureInfo.InvariantCulture));
            this.discount_percentage = (discountPercentage == null ? null : Convert.ToString(discountPercentage, CultureInfo.InvariantCulture));
            this.quantity_after_cross_out = (quantityAfterCrossOut == null ? null : Convert.ToString(quantityAfterCrossOut, CultureInfo.InvariantCulture));
            this.enable_cross_out = (enableCrossOut == null ? null : Convert.ToString(enableCrossOut, CultureInfo.InvariantCulture));
            this.is_upsale_po = (isUpsalePo == null ? null : Convert.ToString(isUpsalePo, CultureInfo.InvariantCulture));
            this.asset_id = (assetId == null ? null : Convert.ToString(assetId, CultureInfo.InvariantCulture));
            // The version parameter shadows the field, so the this. prefix is required for the
            // field to be set.
            this.version = (version == null ? null : Convert.ToString(version, CultureInfo.InvariantCulture));
        }
    }
}
