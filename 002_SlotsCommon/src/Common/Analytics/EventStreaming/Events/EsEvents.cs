/*
 * Builds analytics Event objects for the event-streaming layer, with one static factory per event
 * kind. Each method pairs a fixed snake_case event name with an array of KeyValuePair<string,
 * object>. In that array, every argument sits under a fixed string key in parameter order, and
 * value-typed arguments (int, long, bool, double, float) are boxed to object. Methods with no
 * arguments pass EmptyArray in place of a built array. The methods keep no state and can be called
 * in any order, each returning a new Event to its caller. Many events come in success, fail and
 * action groups that share keys and differ mainly in the event name.
 */
using EventStream;
using System.Collections.Generic;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    public static partial class EsEvents
    {
        /// <summary>
        /// Carries three strings under correlation_id, package_name and path. A null argument is
        /// simply stored as a null value in its pair, because constructing a KeyValuePair does no
        /// checking of its own.
        /// </summary>
        public static Event DtcPurchaseCompletedInappImpression(string correlationId, string packageName, string path)
        {
            // The array type is inferred from its elements as KeyValuePair<string, object>[], so
            // each string is placed as given, with no trimming or formatting, under its key.
            return new Event("dtc_purchase_completed_inapp_impression", new[]{new KeyValuePair<string, object>("correlation_id", correlationId), new KeyValuePair<string, object>("package_name", packageName), new KeyValuePair<string, object>("path", path)});
        }
        /// <summary>
        /// The success and fail boost mode events take the same two arguments and emit the same two
        /// keys in the same order, so only the event name tells them apart.
        /// </summary>
        public static Event BoostModeDialogImpressionSuccess(string tranFunnelId, int dialogTypeId)
        {
            // dialogTypeId is an int, so it is boxed when stored; for example, 3 arrives as a
            // boxed Int32 under dialog_type_id, not as text.
            return new Event("boost_mode_dialog_impression_success", new[]{new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId), new KeyValuePair<string, object>("dialog_type_id", dialogTypeId)});
        }
        public static Event BoostModeDialogImpressionFail(string tranFunnelId, int dialogTypeId)
        {
            return new Event("boost_mode_dialog_impression_fail", new[]{new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId), new KeyValuePair<string, object>("dialog_type_id", dialogTypeId)});
        }
        /// <summary>
        /// The action payload is the impression payload with action_id appended as a third pair,
        /// after tran_funnel_id and dialog_type_id.
        /// </summary>
        public static Event BoostModeDialogAction(string tranFunnelId, int dialogTypeId, int actionId)
        {
            return new Event("boost_mode_dialog_action", new[]{new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId), new KeyValuePair<string, object>("dialog_type_id", dialogTypeId), new KeyValuePair<string, object>("action_id", actionId)});
        }
        /// <summary>
        /// The tooltip success and fail events each carry a single pair holding only the funnel id.
        /// </summary>
        public static Event AreYouSurePpTooltipImpressionSuccess(string tranFunnelId)
        {
            return new Event("are_you_sure_pp_tooltip_impression_success", new[]{new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId)});
        }
        public static Event AreYouSurePpTooltipImpressionFail(string tranFunnelId)
        {
            return new Event("are_you_sure_pp_tooltip_impression_fail", new[]{new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId)});
        }
        /// <summary>
        /// Adds action_id, a boxed int, after the funnel id, giving a two-pair payload.
        /// </summary>
        public static Event AreYouSurePpTooltipAction(string tranFunnelId, int actionId)
        {
            return new Event("are_you_sure_pp_tooltip_action", new[]{new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId), new KeyValuePair<string, object>("action_id", actionId)});
        }
        /// <summary>
        /// The event name keeps the shortened impr spelling that the method name uses, rather than
        /// the impression spelling of the other events.
        /// </summary>
        public static Event CcAreYouSureBoostTooltipImprSuccess(string tranFunnelId, int dialogTypeId)
        {
            return new Event("cc_are_you_sure_boost_tooltip_impr_success", new[]{new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId), new KeyValuePair<string, object>("dialog_type_id", dialogTypeId)});
        }
        /// <summary>
        /// Same two keys and order as the success variant; only the event name differs.
        /// </summary>
        public static Event CcAreYouSureBoostTooltipImprFail(string tranFunnelId, int dialogTypeId)
        {
            return new Event("cc_are_you_sure_boost_tooltip_impr_fail", new[]{new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId), new KeyValuePair<string, object>("dialog_type_id", dialogTypeId)});
        }
        /// <summary>
        /// Here actionId comes before dialogTypeId, and the pairs follow that order, which is the
        /// reverse of BoostModeDialogAction. Both parameters are int, so swapping them positionally
        /// still compiles and silently puts each value under the other key.
        /// </summary>
        public static Event CcAreYouSureBoostTooltipAction(string tranFunnelId, int actionId, int dialogTypeId)
        {
            return new Event("cc_are_you_sure_boost_tooltip_action", new[]{new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId), new KeyValuePair<string, object>("action_id", actionId), new KeyValuePair<string, object>("dialog_type_id", dialogTypeId)});
        }
        /// <summary>
        /// userAction is boxed as an int and isNps as a bool, so is_nps arrives as a boolean value,
        /// not as the text true or false.
        /// </summary>
        public static Event ProviderBuyDialogUserAction(string tranFunnelId, int userAction, bool isNps)
        {
            return new Event("provider_buy_dialog_user_action", new[]{new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId), new KeyValuePair<string, object>("user_action", userAction), new KeyValuePair<string, object>("is_nps", isNps)});
        }
        /// <summary>
        /// Twelve parameters map one to one onto twelve keys in the same order. All are strings
        /// except isNps (bool) and paymentOptionType (int). productCost and transactionStatus stay
        /// strings, so no numeric parsing or formatting happens here.
        /// </summary>
        public static Event PaymentFailed(string tranFunnelId, string productType, string productName, string transactionId, string transactionStatus, string productCost, string status, string error, string errorDescription, string purchaseData, bool isNps, int paymentOptionType)
        {
            return new Event("payment_failed", new[]{new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId), new KeyValuePair<string, object>("product_type", productType), new KeyValuePair<string, object>("product_name", productName), new KeyValuePair<string, object>("transaction_id", transactionId), new KeyValuePair<string, object>("transaction_status", transactionStatus), new KeyValuePair<string, object>("product_cost", productCost), new KeyValuePair<string, object>("status", status), new KeyValuePair<string, object>("error", error), new KeyValuePair<string, object>("error_description", errorDescription), new KeyValuePair<string, object>("purchase_data", purchaseData), new KeyValuePair<string, object>("is_nps", isNps), new KeyValuePair<string, object>("payment_option_type", paymentOptionType)});
        }
        /// <summary>
        /// The whole payment description travels as one string under payment_info; any structure
        /// inside it is built by the caller.
        /// </summary>
        public static Event PaymentInProgress(string paymentInfo)
        {
            return new Event("payment_in_progress", new[]{new KeyValuePair<string, object>("payment_info", paymentInfo)});
        }
        /// <summary>
        /// Uses the same single payment_info key as PaymentInProgress, so the two payloads differ
        /// only in their event name.
        /// </summary>
        public static Event PaymentResult(string paymentInfo)
        {
            return new Event("payment_result", new[]{new KeyValuePair<string, object>("payment_info", paymentInfo)});
        }
        /// <summary>
        /// No arguments, so EmptyArray is passed and the event carries no pairs.
        /// </summary>
        public static Event BundlesOutdated()
        {
            return new Event("bundles_outdated", EmptyArray);
        }
        /// <summary>
        /// Sixteen parameters become sixteen pairs in order. isUpsalePo is the only int and is
        /// boxed; the others are strings passed through, so values such as isEnableCrossOut and
        /// discountPercentage arrive as text. The last key is written as layoutType in camel case
        /// and is emitted exactly as spelled.
        /// </summary>
        public static Event PoImpressionSuccess(string tranFunnelId, string imageUrl, string poId, string pageId, string cost, string skuId, string quantity, string quantityDynamicAreaImageUrl, string discountPercentageDynamicAreaImageUrl, string discountPercentage, string quantityAfterCrossOut, string isEnableCrossOut, int isUpsalePo, string assetId, string version, string layouttype)
        {
            return new Event("po_impression_success", new[]{new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId), new KeyValuePair<string, object>("image_url", imageUrl), new KeyValuePair<string, object>("po_id", poId), new KeyValuePair<string, object>("page_id", pageId), new KeyValuePair<string, object>("cost", cost), new KeyValuePair<string, object>("sku_id", skuId), new KeyValuePair<string, object>("quantity", quantity), new KeyValuePair<string, object>("quantity_dynamic_area_image_url", quantityDynamicAreaImageUrl), new KeyValuePair<string, object>("discount_percentage_dynamic_area_image_url", discountPercentageDynamicAreaImageUrl), new KeyValuePair<string, object>("discount_percentage", discountPercentage), new KeyValuePair<string, object>("quantity_after_cross_out", quantityAfterCrossOut), new KeyValuePair<string, object>("is_enable_cross_out", isEnableCrossOut), new KeyValuePair<string, object>("is_upsale_po", isUpsalePo), new KeyValuePair<string, object>("asset_id", assetId), new KeyValuePair<string, object>("version", version), new KeyValuePair<string, object>("layoutType", layouttype)});
        }
        /// <summary>
        /// The argument list and key list match PoImpressionSuccess one for one, including the
        /// layoutType key; only the event name differs.
        /// </summary>
        public static Event PoImpressionFail(string tranFunnelId, string imageUrl, string poId, string pageId, string cost, string skuId, string quantity, string quantityDynamicAreaImageUrl, string discountPercentageDynamicAreaImageUrl, string discountPercentage, string quantityAfterCrossOut, string isEnableCrossOut, int isUpsalePo, string assetId, string version, string layouttype)
        {
            return new Event("po_impression_fail", new[]{new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId), new KeyValuePair<string, object>("image_url", imageUrl), new KeyValuePair<string, object>("po_id", poId), new KeyValuePair<string, object>("page_id", pageId), new KeyValuePair<string, object>("cost", cost), new KeyValuePair<string, object>("sku_id", skuId), new KeyValuePair<string, object>("quantity", quantity), new KeyValuePair<string, object>("quantity_dynamic_area_image_url", quantityDynamicAreaImageUrl), new KeyValuePair<string, object>("discount_percentage_dynamic_area_image_url", discountPercentageDynamicAreaImageUrl), new KeyValuePair<string, object>("discount_percentage", discountPercentage), new KeyValuePair<string, object>("quantity_after_cross_out", quantityAfterCrossOut), new KeyValuePair<string, object>("is_enable_cross_out", isEnableCrossOut), new KeyValuePair<string, object>("is_upsale_po", isUpsalePo), new KeyValuePair<string, object>("asset_id", assetId), new KeyValuePair<string, object>("version", version), new KeyValuePair<string, object>("layoutType", layouttype)});
        }
        /// <summary>
        /// Thirteen pairs with a smaller key set than the impression events, with no cost, quantity
        /// or layout key. The cross-out flag goes under enable_cross_out rather than
        /// is_enable_cross_out, so the same flag has different keys in impression and action
        /// events.
        /// </summary>
        public static Event PoUserAction(string tranFunnelId, string imageUrl, string poId, string pageId, int userAction, string optionSkuId, string optionQuantity, string discountPercentage, string quantityAfterCrossOut, string enableCrossOut, int isUpsalePo, string assetId, string version)
        {
            return new Event("po_user_action", new[]{new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId), new KeyValuePair<string, object>("image_url", imageUrl), new KeyValuePair<string, object>("po_id", poId), new KeyValuePair<string, object>("page_id", pageId), new KeyValuePair<string, object>("user_action", userAction), new KeyValuePair<string, object>("option_sku_id", optionSkuId), new KeyValuePair<string, object>("option_quantity", optionQuantity), new KeyValuePair<string, object>("discount_percentage", discountPercentage), new KeyValuePair<string, object>("quantity_after_cross_out", quantityAfterCrossOut), new KeyValuePair<string, object>("enable_cross_out", enableCrossOut), new KeyValuePair<string, object>("is_upsale_po", isUpsalePo), new KeyValuePair<string, object>("asset_id", assetId), new KeyValuePair<string, object>("version", version)});
        }
        /// <summary>
        /// buyActionSource is boxed as an int, while paymentMethod and applicationState pass
        /// through as strings.
        /// </summary>
        public static Event UserBuyAction(string tranFunnelId, int buyActionSource, string paymentMethod, string applicationState)
        {
            return new Event("user_buy_action", new[]{new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId), new KeyValuePair<string, object>("buy_action_source", buyActionSource), new KeyValuePair<string, object>("payment_method", paymentMethod), new KeyValuePair<string, object>("application_state", applicationState)});
        }
        /// <summary>
        /// Five string pairs in parameter order. Cost stays a string, so the value is sent exactly
        /// as the caller formats it.
        /// </summary>
        public static Event MonetizationDialogImpressionSuccess(string tranFunnelId, string imageUrl, string skuId, string cost, string dialogName)
        {
            return new Event("monetization_dialog_impression_success", new[]{new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId), new KeyValuePair<string, object>("image_url", imageUrl), new KeyValuePair<string, object>("sku_id", skuId), new KeyValuePair<string, object>("cost", cost), new KeyValuePair<string, object>("dialog_name", dialogName)});
        }
        /// <summary>
        /// Same keys and order as the success variant; only the event name differs.
        /// </summary>
        public static Event MonetizationDialogImpressionFail(string tranFunnelId, string imageUrl, string skuId, string cost, string dialogName)
        {
            return new Event("monetization_dialog_impression_fail", new[]{new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId), new KeyValuePair<string, object>("image_url", imageUrl), new KeyValuePair<string, object>("sku_id", skuId), new KeyValuePair<string, object>("cost", cost), new KeyValuePair<string, object>("dialog_name", dialogName)});
        }
        /// <summary>
        /// user_action, a boxed int, is inserted as the third pair, between image_url and sku_id,
        /// rather than appended at the end.
        /// </summary>
        public static Event MonetizationDialogUserAction(string tranFunnelId, string imageUrl, int userAction, string skuId, string cost, string dialogName)
        {
            return new Event("monetization_dialog_user_action", new[]{new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId), new KeyValuePair<string, object>("image_url", imageUrl), new KeyValuePair<string, object>("user_action", userAction), new KeyValuePair<string, object>("sku_id", skuId), new KeyValuePair<string, object>("cost", cost), new KeyValuePair<string, object>("dialog_name", dialogName)});
        }
        /// <summary>
        /// transactionTicket is a long, so it is boxed as Int64; for example, 123 is stored as a
        /// long even when it would fit in an int.
        /// </summary>
        public static Event TransactionCreated(string tranFunnelId, long transactionTicket, bool isNps)
        {
            return new Event("transaction_created", new[]{new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId), new KeyValuePair<string, object>("transaction_ticket", transactionTicket), new KeyValuePair<string, object>("is_nps", isNps)});
        }
        /// <summary>
        /// optionId is boxed as a long and isNps as a bool, after the funnel id.
        /// </summary>
        public static Event QuickRefillUserAction(string tranFunnelId, long optionId, bool isNps)
        {
            return new Event("quick_refill_user_action", new[]{new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId), new KeyValuePair<string, object>("option_id", optionId), new KeyValuePair<string, object>("is_nps", isNps)});
        }
        /// <summary>
        /// origTranId is a double and is boxed as Double. mgapCost is a string here but a double in
        /// Mgap2GameUserAction, so the mgap_cost value changes type between these events.
        /// </summary>
        public static Event Mgap2ImpressionSuccess(string tranFunnelId, double origTranId, string mgapCost)
        {
            return new Event("mgap2_impression_success", new[]{new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId), new KeyValuePair<string, object>("orig_tran_id", origTranId), new KeyValuePair<string, object>("mgap_cost", mgapCost)});
        }
        /// <summary>
        /// Same three keys and types as the success variant; only the event name differs.
        /// </summary>
        public static Event Mgap2ImpressionFail(string tranFunnelId, double origTranId, string mgapCost)
        {
            return new Event("mgap2_impression_fail", new[]{new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId), new KeyValuePair<string, object>("orig_tran_id", origTranId), new KeyValuePair<string, object>("mgap_cost", mgapCost)});
        }
        /// <summary>
        /// Swaps mgap_cost for user_action, a boxed int, and keeps orig_tran_id as a double.
        /// </summary>
        public static Event Mgap2UserAction(string tranFunnelId, double origTranId, int userAction)
        {
            return new Event("mgap2_user_action", new[]{new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId), new KeyValuePair<string, object>("orig_tran_id", origTranId), new KeyValuePair<string, object>("user_action", userAction)});
        }
        /// <summary>
        /// Eight pairs: mgapId is boxed as a long, userAction as an int, and the remaining numeric
        /// arguments as doubles, including mgap_cost.
        /// </summary>
        public static Event Mgap2GameUserAction(string tranFunnelId, long mgapId, int userAction, double origTranId, double winningMultiplier, double origTransactionCoins, double winTotalCoinsAmount, double mgapCost)
        {
            return new Event("mgap2_game_user_action", new[]{new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId), new KeyValuePair<string, object>("mgap_id", mgapId), new KeyValuePair<string, object>("user_action", userAction), new KeyValuePair<string, object>("orig_tran_id", origTranId), new KeyValuePair<string, object>("winning_multiplier", winningMultiplier), new KeyValuePair<string, object>("orig_transaction_coins", origTransactionCoins), new KeyValuePair<string, object>("win_total_coins_amount", winTotalCoinsAmount), new KeyValuePair<string, object>("mgap_cost", mgapCost)});
        }
        /// <summary>
        /// dialogTypeId is a string for vault dialogs, unlike the int used by boost and user
        /// profile dialogs, so dialog_type_id carries text in this event family.
        /// </summary>
        public static Event VaultDialogImpressionSuccess(string dialogTypeId)
        {
            return new Event("vault_dialog_impression_success", new[]{new KeyValuePair<string, object>("dialog_type_id", dialogTypeId)});
        }
        public static Event VaultDialogImpressionFail(string dialogTypeId)
        {
            return new Event("vault_dialog_impression_fail", new[]{new KeyValuePair<string, object>("dialog_type_id", dialogTypeId)});
        }
        /// <summary>
        /// action_id is an int appended after the string dialog type.
        /// </summary>
        public static Event VaultDialogAction(string dialogTypeId, int actionId)
        {
            return new Event("vault_dialog_action", new[]{new KeyValuePair<string, object>("dialog_type_id", dialogTypeId), new KeyValuePair<string, object>("action_id", actionId)});
        }
        /// <summary>
        /// No arguments, so EmptyArray is passed; success and fail differ only in the event name.
        /// </summary>
        public static Event LegacyBonusImpressionSuccess()
        {
            return new Event("legacy_bonus_impression_success", EmptyArray);
        }
        public static Event LegacyBonusImpressionFail()
        {
            return new Event("legacy_bonus_impression_fail", EmptyArray);
        }
        /// <summary>
        /// Carries only action_id as a boxed int.
        /// </summary>
        public static Event LegacyBonusAction(int actionId)
        {
            return new Event("legacy_bonus_action", new[]{new KeyValuePair<string, object>("action_id", actionId)});
        }
        /// <summary>
        /// Payload-free event built from EmptyArray.
        /// </summary>
        public static Event UpdateVersionImpressionSuccess()
        {
            return new Event("update_version_impression_success", EmptyArray);
        }
        public static Event UpdateVersionImpressionFail()
        {
            return new Event("update_version_impression_fail", EmptyArray);
        }
        /// <summary>
        /// Carries only user_action as a boxed int; the impression events for the same dialog carry
        /// nothing.
        /// </summary>
        public static Event UpdateVersionUserAction(int userAction)
        {
            return new Event("update_version_user_action", new[]{new KeyValuePair<string, object>("user_action", userAction)});
        }
        /// <summary>
        /// User profile dialog events take an int dialog type, which is boxed under dialog_type_id.
        /// </summary>
        public static Event UserProfileDialogImpressionSuccess(int dialogTypeId)
        {
            return new Event("user_profile_dialog_impression_success", new[]{new KeyValuePair<string, object>("dialog_type_id", dialogTypeId)});
        }
        public static Event UserProfileDialogImpressionFail(int dialogTypeId)
        {
            return new Event("user_profile_dialog_impression_fail", new[]{new KeyValuePair<string, object>("dialog_type_id", dialogTypeId)});
        }
        /// <summary>
        /// Dialog type first, then action id, both boxed ints, so positional callers must keep that
        /// order.
        /// </summary>
        public static Event UserProfileDialogAction(int dialogTypeId, int actionId)
        {
            return new Event("user_profile_dialog_action", new[]{new KeyValuePair<string, object>("dialog_type_id", dialogTypeId), new KeyValuePair<string, object>("action_id", actionId)});
        }
        /// <summary>
        /// Only a success impression exists for this screen here; it carries no pairs.
        /// </summary>
        public static Event UserCenterScreenImpressionSuccess()
        {
            return new Event("user_center_screen_impression_success", EmptyArray);
        }
        /// <summary>
        /// Single action_id pair holding a boxed int.
        /// </summary>
        public static Event NewLobbyBottomPanelAction(int actionId)
        {
            return new Event("new_lobby_bottom_panel_action", new[]{new KeyValuePair<string, object>("action_id", actionId)});
        }
        public static Event UserCenterScreenAction(int actionId)
        {
            return new Event("user_center_screen_action", new[]{new KeyValuePair<string, object>("action_id", actionId)});
        }
        /// <summary>
        /// Single error_id pair holding a boxed int.
        /// </summary>
        public static Event ProfileEditScreenErrorImpression(int errorId)
        {
            return new Event("profile_edit_screen_error_impression", new[]{new KeyValuePair<string, object>("error_id", errorId)});
        }
        /// <summary>
        /// Single source_id pair holding a boxed int.
        /// </summary>
        public static Event OpenOtherProfileAction(int sourceId)
        {
            return new Event("open_other_profile_action", new[]{new KeyValuePair<string, object>("source_id", sourceId)});
        }
        /// <summary>
        /// message, stack and gaid are stored as given, so a long stack string is not shortened or
        /// truncated by this code.
        /// </summary>
        public static Event LoginTrackingError(string message, string stack, string gaid)
        {
            return new Event("login_tracking_error", new[]{new KeyValuePair<string, object>("message", message), new KeyValuePair<string, object>("stack", stack), new KeyValuePair<string, object>("gaid", gaid)});
        }
        /// <summary>
        /// Seven string pairs in parameter order. Any identifier the caller cannot supply is stored
        /// as whatever value is passed, including null.
        /// </summary>
        public static Event InitialTracking(string funnelId, string linkType, string link, string appsflyerId, string gaid, string idfa, string idfv)
        {
            return new Event("initial_tracking", new[]{new KeyValuePair<string, object>("funnel_id", funnelId), new KeyValuePair<string, object>("link_type", linkType), new KeyValuePair<string, object>("link", link), new KeyValuePair<string, object>("appsflyer_id", appsflyerId), new KeyValuePair<string, object>("gaid", gaid), new KeyValuePair<string, object>("idfa", idfa), new KeyValuePair<string, object>("idfv", idfv)});
        }
        /// <summary>
        /// Twelve pairs. reloadElapsedMs and resumeElapsedMs are strings, so timings arrive as
        /// text, and soundVolumeLevel is the only non-string, boxed as a float (Single).
        /// </summary>
        public static Event LoginTrackingWindows(string funnelId, string linkType, string link, string credentialType, string credentialValue, string carrier, string userAgent, string appsflyerId, string packageSpecificToken, string reloadElapsedMs, string resumeElapsedMs, float soundVolumeLevel)
        {
            return new Event("login_tracking_windows", new[]{new KeyValuePair<string, object>("funnel_id", funnelId), new KeyValuePair<string, object>("link_type", linkType), new KeyValuePair<string, object>("link", link), new KeyValuePair<string, object>("credential_type", credentialType), new KeyValuePair<string, object>("credential_value", credentialValue), new KeyValuePair<string, object>("carrier", carrier), new KeyValuePair<string, object>("user_agent", userAgent), new KeyValuePair<string, object>("appsflyer_id", appsflyerId), new KeyValuePair<string, object>("package_specific_token", packageSpecificToken), new KeyValuePair<string, object>("reload_elapsed_ms", reloadElapsedMs), new KeyValuePair<string, object>("resume_elapsed_ms", resumeElapsedMs), new KeyValuePair<string, object>("sound_volume_level", soundVolumeLevel)});
        }
    }
}
