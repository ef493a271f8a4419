/*
 * Builds analytics events for the event stream. Each static factory returns a new Event made of a
 * fixed snake_case event name and a payload. When the method takes parameters, the payload is an
 * array of key/value pairs whose keys are string literals and whose values are the arguments boxed
 * as object. Methods without parameters pass EmptyArray instead of building an array. Nothing here
 * sends or queues an event: the caller receives the Event and decides what to do with it. The
 * methods share no state, so call order does not matter, and many come in Success/Failed or
 * Next/Done pairs that differ only in the name string.
 */
using System.Collections.Generic;
using EventStream;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    public static partial class EsEvents
    {
        /// <summary>
        /// Differs from UzTicketTutorialInSlotTutorialClickDone only in its name literal. Renaming
        /// the method leaves the Event unchanged, while editing the literal changes the name the
        /// Event carries.
        /// </summary>
        public static Event UzTicketTutorialInSlotTutorialClickNext()
        {
            return new Event("uz_ticket_tutorial_in_slot_tutorial_click_next", EmptyArray);
        }

        public static Event UzTicketTutorialInSlotTutorialClickDone()
        {
            return new Event("uz_ticket_tutorial_in_slot_tutorial_click_done", EmptyArray);
        }

        /// <summary>
        /// Same Next/Done pairing as the two methods above, under a shorter name prefix.
        /// </summary>
        public static Event UzTutorialClickNext()
        {
            return new Event("uz_tutorial_click_next", EmptyArray);
        }

        public static Event UzTutorialClickDone()
        {
            return new Event("uz_tutorial_click_done", EmptyArray);
        }

        /// <summary>
        /// Starts a group of parameterless Odyssey events that carry only a name.
        /// </summary>
        public static Event OdysseyMenuButtonClick()
        {
            return new Event("odyssey_menu_button_click", EmptyArray);
        }

        public static Event OdysseyHowToPlayButtonClick()
        {
            return new Event("odyssey_how_to_play_button_click", EmptyArray);
        }

        /// <summary>
        /// The page number is boxed into the payload exactly as given. There is no range check, so
        /// zero or negative pages pass through unchanged.
        /// </summary>
        public static Event OdysseyTutorialPage(int page)
        {
            return new Event("odyssey_tutorial_page", new[] {
                new KeyValuePair<string, object>("page", page) });
        }

        /// <summary>
        /// The key "range" is a literal. The two methods below use the same key, so these three
        /// events share one payload shape and differ only by name.
        /// </summary>
        public static Event OdysseyUpgradeButtonClicked(int range)
        {
            return new Event("odyssey_upgrade_button_clicked", new[] {
                new KeyValuePair<string, object>("range", range) });
        }

        /// <summary>
        /// Same single-key shape as OdysseyUpgradeButtonClicked. For example,
        /// TicketsUpgradeButtonClicked(3) yields the pair range→3 as a boxed int.
        /// </summary>
        public static Event TicketsUpgradeButtonClicked(int range)
        {
            return new Event("tickets_upgrade_button_clicked", new[] {
                new KeyValuePair<string, object>("range", range) });
        }

        /// <summary>
        /// The third member of the upgrade-button trio, built the same way as the two above.
        /// </summary>
        public static Event CollectiblesUpgradeButtonClicked(int range)
        {
            return new Event("collectibles_upgrade_button_clicked", new[] {
                new KeyValuePair<string, object>("range", range) });
        }

        /// <summary>
        /// The source string is stored as passed. A null argument is not replaced here, so it ends
        /// up as a null value under "source".
        /// </summary>
        public static Event HlrEnteringRoom(string source)
        {
            return new Event("hlr_entering_room", new[] {
                new KeyValuePair<string, object>("source", source) });
        }

        /// <summary>
        /// A leaving event with no payload, unlike HlrEnteringRoom, which records where the entry
        /// came from.
        /// </summary>
        public static Event HlrLeavingRoom()
        {
            return new Event("hlr_leaving_room", EmptyArray);
        }

        /// <summary>
        /// The keys "tranKey" and "timeMs" are camelCase, unlike the snake_case keys used elsewhere
        /// in this class. Because keys are literals, renaming the lowercase parameters changes
        /// nothing in the payload. For example, AdsVideoRewarded("k1", "shop", 1500) yields
        /// tranKey→"k1", source→"shop", timeMs→1500, in that order.
        /// </summary>
        public static Event AdsVideoRewarded(string trankey, string source, int timems)
        {
            return new Event("ads_video_rewarded", new[] {
                new KeyValuePair<string, object>("tranKey", trankey),
                new KeyValuePair<string, object>("source", source),
                new KeyValuePair<string, object>("timeMs", timems) });
        }

        /// <summary>
        /// Uses the same "tranKey" key as AdsVideoRewarded and AdsVideoFailed, so all three ad
        /// events carry their identifier under one name.
        /// </summary>
        public static Event AdsVideoStarted(string trankey)
        {
            return new Event("ads_video_started", new[] {
                new KeyValuePair<string, object>("tranKey", trankey) });
        }

        /// <summary>
        /// Same single-key payload as AdsVideoStarted; only the event name differs.
        /// </summary>
        public static Event AdsVideoFailed(string trankey)
        {
            return new Event("ads_video_failed", new[] {
                new KeyValuePair<string, object>("tranKey", trankey) });
        }

        /// <summary>
        /// Forms a started/success/failed triple with the next two methods. Only the success event
        /// carries data.
        /// </summary>
        public static Event CcpaPopupImpressionStarted()
        {
            return new Event("ccpa_popup_impression_started", EmptyArray);
        }

        /// <summary>
        /// The result string is the one value recorded for a successful impression, stored under
        /// "result" as given.
        /// </summary>
        public static Event CcpaPopupImpressionSuccess(string result)
        {
            return new Event("ccpa_popup_impression_success", new[] {
                new KeyValuePair<string, object>("result", result) });
        }

        /// <summary>
        /// A failure carries no reason, unlike GdprPopupError below.
        /// </summary>
        public static Event CcpaPopupImpressionFailed()
        {
            return new Event("ccpa_popup_impression_failed", EmptyArray);
        }

        /// <summary>
        /// Payload of five string pairs in argument order. The keys are snake_case while the
        /// parameters are camelCase, so the key literals, not the parameter names, decide what
        /// consumers see. The three methods below build exactly the same payload.
        /// </summary>
        public static Event IdfaImpression(string popUpType, string userAnswer, string trigger, string textVersion, string idfv)
        {
            return new Event("idfa_impression", new[] {
                new KeyValuePair<string, object>("pop_up_type", popUpType),
                new KeyValuePair<string, object>("user_answer", userAnswer),
                new KeyValuePair<string, object>("trigger", trigger),
                new KeyValuePair<string, object>("text_version", textVersion),
                new KeyValuePair<string, object>("idfv", idfv) });
        }

        /// <summary>
        /// Payload is identical to IdfaImpression; only the event name "idfa_answer" differs.
        /// </summary>
        public static Event IdfaAnswer(string popUpType, string userAnswer, string trigger, string textVersion, string idfv)
        {
            return new Event("idfa_answer", new[] {
                new KeyValuePair<string, object>("pop_up_type", popUpType),
                new KeyValuePair<string, object>("user_answer", userAnswer),
                new KeyValuePair<string, object>("trigger", trigger),
                new KeyValuePair<string, object>("text_version", textVersion),
                new KeyValuePair<string, object>("idfv", idfv) });
        }

        /// <summary>
        /// Same five-key payload again. Any key change made to one of these four methods leaves the
        /// others unchanged unless edited too.
        /// </summary>
        public static Event IdfaChange(string popUpType, string userAnswer, string trigger, string textVersion, string idfv)
        {
            return new Event("idfa_change", new[] {
                new KeyValuePair<string, object>("pop_up_type", popUpType),
                new KeyValuePair<string, object>("user_answer", userAnswer),
                new KeyValuePair<string, object>("trigger", trigger),
                new KeyValuePair<string, object>("text_version", textVersion),
                new KeyValuePair<string, object>("idfv", idfv) });
        }

        /// <summary>
        /// The last of the four methods with the same payload, distinguished only by its longer
        /// event name.
        /// </summary>
        public static Event IdfaImpressionAskEnableInSettings(string popUpType, string userAnswer, string trigger, string textVersion, string idfv)
        {
            return new Event("idfa_impression_ask_enable_in_settings", new[] {
                new KeyValuePair<string, object>("pop_up_type", popUpType),
                new KeyValuePair<string, object>("user_answer", userAnswer),
                new KeyValuePair<string, object>("trigger", trigger),
                new KeyValuePair<string, object>("text_version", textVersion),
                new KeyValuePair<string, object>("idfv", idfv) });
        }

        /// <summary>
        /// Open and closed events carry no payload. Errors are reported through GdprPopupError.
        /// </summary>
        public static Event GdprPopupOpen()
        {
            return new Event("gdpr_popup_open", EmptyArray);
        }

        public static Event GdprPopupClosed()
        {
            return new Event("gdpr_popup_closed", EmptyArray);
        }

        /// <summary>
        /// Both strings are stored as given, with error_description before additional_data.
        /// </summary>
        public static Event GdprPopupError(string errorDescription, string additionalData)
        {
            return new Event("gdpr_popup_error", new[] {
                new KeyValuePair<string, object>("error_description", errorDescription),
                new KeyValuePair<string, object>("additional_data", additionalData) });
        }

        /// <summary>
        /// The two bool arguments are boxed as bool, so the payload mixes one string and two bool
        /// values.
        /// </summary>
        public static Event CraftingInfo(string additionalData, bool craftingEnabled, bool craftingBetEnabled)
        {
            return new Event("crafting_info", new[] {
                new KeyValuePair<string, object>("additional_data", additionalData),
                new KeyValuePair<string, object>("crafting_enabled", craftingEnabled),
                new KeyValuePair<string, object>("crafting_bet_enabled", craftingBetEnabled) });
        }

        /// <summary>
        /// Success and failure share the "source" key, so the two can be compared on the same
        /// field.
        /// </summary>
        public static Event SkipCardsImpressionSuccess(string source)
        {
            return new Event("skip_cards_impression_success", new[] {
                new KeyValuePair<string, object>("source", source) });
        }

        public static Event SkipCardsImpressionFailed(string source)
        {
            return new Event("skip_cards_impression_failed", new[] {
                new KeyValuePair<string, object>("source", source) });
        }

        /// <summary>
        /// timeElapsedMs is boxed as a long. A consumer that unboxes it directly as int gets an
        /// InvalidCastException, because a boxed value unboxes only to its own type.
        /// </summary>
        public static Event FeatureLoadingTime(string featureName, long timeElapsedMs, string additionalData)
        {
            return new Event("feature_loading_time", new[] {
                new KeyValuePair<string, object>("feature_name", featureName),
                new KeyValuePair<string, object>("time_elapsed_ms", timeElapsedMs),
                new KeyValuePair<string, object>("additional_data", additionalData) });
        }

        /// <summary>
        /// Puts part_name and part_duration_ms ahead of the three fields that FeatureLoadingTime
        /// also uses. Both durations are boxed longs, so the same unboxing rule applies to them.
        /// </summary>
        public static Event FeaturePartLoadingTime(string partName, long partDurationMs, string featureName, long timeElapsedMs, string additionalData)
        {
            return new Event("feature_part_loading_time", new[] {
                new KeyValuePair<string, object>("part_name", partName),
                new KeyValuePair<string, object>("part_duration_ms", partDurationMs),
                new KeyValuePair<string, object>("feature_name", featureName),
                new KeyValuePair<string, object>("time_elapsed_ms", timeElapsedMs),
                new KeyValuePair<string, object>("additional_data", additionalData) });
        }

        /// <summary>
        /// Fifteen pairs in argument order, mixing string, int (ordinal number, stacktrace hash)
        /// and float (the three seconds fields). For example, anrOccurredAfterSeconds = 12.5f is
        /// stored as a boxed float under anr_occurred_after_seconds. No value is checked or
        /// converted; each argument goes straight into its pair.
        /// </summary>
        public static Event AnrLog(string clientLog, string device, string anrId, int anrOrdinalNumber, string anrOccurredAt, float anrOccurredAfterSeconds, string anrMainThreadStacktrace, int anrStacktraceHash, string anrThreadsDump, string anrThreadsList, float anrDetectedAfterSeconds, float anrLoopCycleTookSeconds, string anrTotalRam, string anrCurrentBlockingMethods, string anrLobbyVersion)
        {
            return new Event("anr_log", new[] {
                new KeyValuePair<string, object>("client_log", clientLog),
                new KeyValuePair<string, object>("device", device),
                new KeyValuePair<string, object>("anr_id", anrId),
                new KeyValuePair<string, object>("anr_ordinal_number", anrOrdinalNumber),
                new KeyValuePair<string, object>("anr_occurred_at", anrOccurredAt),
                new KeyValuePair<string, object>("anr_occurred_after_seconds", anrOccurredAfterSeconds),
                new KeyValuePair<string, object>("anr_main_thread_stacktrace", anrMainThreadStacktrace),
                new KeyValuePair<string, object>("anr_stacktrace_hash", anrStacktraceHash),
                new KeyValuePair<string, object>("anr_threads_dump", anrThreadsDump),
                new KeyValuePair<string, object>("anr_threads_list", anrThreadsList),
                new KeyValuePair<string, object>("anr_detected_after_seconds", anrDetectedAfterSeconds),
                new KeyValuePair<string, object>("anr_loop_cycle_took_seconds", anrLoopCycleTookSeconds),
                new KeyValuePair<string, object>("anr_total_ram", anrTotalRam),
                new KeyValuePair<string, object>("anr_current_blocking_methods", anrCurrentBlockingMethods),
                new KeyValuePair<string, object>("anr_lobby_version", anrLobbyVersion) });
        }

        /// <summary>
        /// Builds exactly the same fifteen keys, in the same order, as AnrLog. Only the event name
        /// differs, so the two payloads stay interchangeable as long as their key lists are kept
        /// identical.
        /// </summary>
        public static Event MainThreadFreezeDuringPause(string clientLog, string device, string anrId, int anrOrdinalNumber, string anrOccurredAt, float anrOccurredAfterSeconds, string anrMainThreadStacktrace, int anrStacktraceHash, string anrThreadsDump, string anrThreadsList, float anrDetectedAfterSeconds, float anrLoopCycleTookSeconds, string anrTotalRam, string anrCurrentBlockingMethods, string anrLobbyVersion)
        {
            return new Event("main_thread_freeze_during_pause", new[] {
                new KeyValuePair<string, object>("client_log", clientLog),
                new KeyValuePair<string, object>("device", device),
                new KeyValuePair<string, object>("anr_id", anrId),
                new KeyValuePair<string, object>("anr_ordinal_number", anrOrdinalNumber),
                new KeyValuePair<string, object>("anr_occurred_at", anrOccurredAt),
                new KeyValuePair<string, object>("anr_occurred_after_seconds", anrOccurredAfterSeconds),
                new KeyValuePair<string, object>("anr_main_thread_stacktrace", anrMainThreadStacktrace),
                new KeyValuePair<string, object>("anr_stacktrace_hash", anrStacktraceHash),
                new KeyValuePair<string, object>("anr_threads_dump", anrThreadsDump),
                new KeyValuePair<string, object>("anr_threads_list", anrThreadsList),
                new KeyValuePair<string, object>("anr_detected_after_seconds", anrDetectedAfterSeconds),
                new KeyValuePair<string, object>("anr_loop_cycle_took_seconds", anrLoopCycleTookSeconds),
                new KeyValuePair<string, object>("anr_total_ram", anrTotalRam),
                new KeyValuePair<string, object>("anr_current_blocking_methods", anrCurrentBlockingMethods),
                new KeyValuePair<string, object>("anr_lobby_version", anrLobbyVersion) });
        }

        /// <summary>
        /// App pause and resume events carry no payload; each is only a name.
        /// </summary>
        public static Event AppOnPause()
        {
            return new Event("app_on_pause", EmptyArray);
        }

        public static Event AppOffPause()
        {
            return new Event("app_off_pause", EmptyArray);
        }

        /// <summary>
        /// Four string values in argument order. Nulls are passed through, as everywhere else in
        /// this class.
        /// </summary>
        public static Event InputTimeout(string data, string topStage, string currentCmd, string mainScreen)
        {
            return new Event("input_timeout", new[] {
                new KeyValuePair<string, object>("data", data),
                new KeyValuePair<string, object>("top_stage", topStage),
                new KeyValuePair<string, object>("current_cmd", currentCmd),
                new KeyValuePair<string, object>("main_screen", mainScreen) });
        }

        /// <summary>
        /// A single free-form "data" string is the whole payload.
        /// </summary>
        public static Event LowMemory(string data)
        {
            return new Event("low_memory", new[] {
                new KeyValuePair<string, object>("data", data) });
        }

        /// <summary>
        /// Both the field name and its data are caller-supplied strings, so one event name covers
        /// every telemetry field.
        /// </summary>
        public static Event TelemetryStatus(string field, string data)
        {
            return new Event("telemetry_status", new[] {
                new KeyValuePair<string, object>("field", field),
                new KeyValuePair<string, object>("data", data) });
        }

        /// <summary>
        /// Begins the crafting UI events. Most of them come in Success/Failed pairs with no
        /// payload, so the outcome is encoded only in the name.
        /// </summary>
        public static Event CraftingLobbyIconClickAndFeatureOpenSuccess()
        {
            return new Event("crafting_lobby_icon_click_and_feature_open_success", EmptyArray);
        }

        public static Event CraftingLobbyIconClickAndFeatureOpenFailed()
        {
            return new Event("crafting_lobby_icon_click_and_feature_open_failed", EmptyArray);
        }

        /// <summary>
        /// The regular craft icon pair; the special craft icon has its own pair below.
        /// </summary>
        public static Event CraftIconClickImpressionSuccess()
        {
            return new Event("craft_icon_click_impression_success", EmptyArray);
        }

        public static Event CraftIconClickImpressionFailed()
        {
            return new Event("craft_icon_click_impression_failed", EmptyArray);
        }

        public static Event SpecialCraftIconClickImpressionSuccess()
        {
            return new Event("special_craft_icon_click_impression_success", EmptyArray);
        }

        public static Event SpecialCraftIconClickImpressionFailed()
        {
            return new Event("special_craft_icon_click_impression_failed", EmptyArray);
        }

        /// <summary>
        /// Category scrolling is split into Next and Previous events, while dish and truck
        /// scrolling further down record no direction.
        /// </summary>
        public static Event ScrollBetweenCategoriesNext()
        {
            return new Event("scroll_between_categories_next", EmptyArray);
        }

        public static Event ScrollBetweenCategoriesPrevious()
        {
            return new Event("scroll_between_categories_previous", EmptyArray);
        }

        /// <summary>
        /// Storage clicks are tracked separately for the main page and the craft page, each with
        /// its own success and failure.
        /// </summary>
        public static Event StorageClickInMainSuccess()
        {
            return new Event("storage_click_in_main_success", EmptyArray);
        }

        public static Event StorageClickInMainFailed()
        {
            return new Event("storage_click_in_main_failed", EmptyArray);
        }

        public static Event StorageClickInCraftSuccess()
        {
            return new Event("storage_click_in_craft_success", EmptyArray);
        }

        public static Event StorageClickInCraftFailed()
        {
            return new Event("storage_click_in_craft_failed", EmptyArray);
        }

        /// <summary>
        /// How-to-play clicks record only an impression per page, with no success or failure split.
        /// </summary>
        public static Event HowToPlayClickInMainImpression()
        {
            return new Event("how_to_play_click_in_main_impression", EmptyArray);
        }

        public static Event HowToPlayClickInCraftImpression()
        {
            return new Event("how_to_play_click_in_craft_impression", EmptyArray);
        }

        /// <summary>
        /// The resource icon pair for the craft page; the storage page has its own pair below.
        /// </summary>
        public static Event CraftPageResourceIconClickSuccess()
        {
            return new Event("craft_page_resource_icon_click_success", EmptyArray);
        }

        public static Event CraftPageResourceIconClickFailed()
        {
            return new Event("craft_page_resource_icon_click_failed", EmptyArray);
        }

        /// <summary>
        /// Tracks the plain craft button. The recommended craft button has a separate pair below.
        /// </summary>
        public static Event CraftButtonClickSuccess()
        {
            return new Event("craft_button_click_success", EmptyArray);
        }

        public static Event CraftButtonClickFailed()
        {
            return new Event("craft_button_click_failed", EmptyArray);
        }

        /// <summary>
        /// Carries no direction or index; the event only records that a scroll happened.
        /// </summary>
        public static Event ScrollBetweenDishes()
        {
            return new Event("scroll_between_dishes", EmptyArray);
        }

        /// <summary>
        /// Same payload-free shape as ScrollBetweenDishes, for trucks.
        /// </summary>
        public static Event ScrollBetweenTrucks()
        {
            return new Event("scroll_between_trucks", EmptyArray);
        }

        /// <summary>
        /// The storage page counterpart of CraftPageResourceIconClickSuccess/Failed.
        /// </summary>
        public static Event StoragePageResourceIconClickSuccess()
        {
            return new Event("storage_page_resource_icon_click_success", EmptyArray);
        }

        public static Event StoragePageResourceIconClickFailed()
        {
            return new Event("storage_page_resource_icon_click_failed", EmptyArray);
        }

        /// <summary>
        /// A single click event with no success or failure variant.
        /// </summary>
        public static Event PackagePopupGoToTrucksClick()
        {
            return new Event("package_popup_go_to_trucks_click", EmptyArray);
        }

        /// <summary>
        /// A click on a recommended dish. The recommended craft and prep buttons below report their
        /// outcomes separately.
        /// </summary>
        public static Event RecommendedDishClick()
        {
            return new Event("recommended_dish_click", EmptyArray);
        }

        /// <summary>
        /// The recommended variant of the craft button pair.
        /// </summary>
        public static Event CraftRecommendedButtonClickSuccess()
        {
            return new Event("craft_recommended_button_click_success", EmptyArray);
        }

        public static Event CraftRecommendedButtonClickFailed()
        {
            return new Event("craft_recommended_button_click_failed", EmptyArray);
        }

        /// <summary>
        /// The pick-up-and-prep pair; its recommended variant follows.
        /// </summary>
        public static Event PickUpAndPrepButtonClickSuccess()
        {
            return new Event("pick_up_and_prep_button_click_success", EmptyArray);
        }

        public static Event PickUpAndPrepButtonClickFailed()
        {
            return new Event("pick_up_and_prep_button_click_failed", EmptyArray);
        }

        /// <summary>
        /// The recommended variant of the pick-up-and-prep pair.
        /// </summary>
        public static Event PickUpAndPrepRecommendedButtonClickSuccess()
        {
            return new Event("pick_up_and_prep_recommended_button_click_success", EmptyArray);
        }

        public static Event PickUpAndPrepRecommendedButtonClickFailed()
        {
            return new Event("pick_up_and_prep_recommended_button_click_failed", EmptyArray);
        }

        /// <summary>
        /// The pantry checkout selection outcome, following the same Success/Failed naming.
        /// </summary>
        public static Event PantrySelectCheckoutClickSuccess()
        {
            return new Event("pantry_select_checkout_click_success", EmptyArray);
        }

        public static Event PantrySelectCheckoutClickFailed()
        {
            return new Event("pantry_select_checkout_click_failed", EmptyArray);
        }

        /// <summary>
        /// Starts the widget events, which carry no payload and have no failure variants.
        /// </summary>
        public static Event WidgetBoxOpened()
        {
            return new Event("widget_box_opened", EmptyArray);
        }

        public static Event WidgetSidebarClickCheck()
        {
            return new Event("widget_sidebar_click_check", EmptyArray);
        }

        public static Event WidgetSidebarClickPrepare()
        {
            return new Event("widget_sidebar_click_prepare", EmptyArray);
        }

        /// <summary>
        /// Differs from WidgetSidebarClickPrepare only in its name:
        /// "dish_from_widget_sidebar_prepare" rather than "widget_sidebar_click_prepare".
        /// </summary>
        public static Event DishFromWidgetSidebarPrepare()
        {
            return new Event("dish_from_widget_sidebar_prepare", EmptyArray);
        }

        /// <summary>
        /// Impression, go-to-trucks and close-button events for the craft-ready popup, each split
        /// into success and failure.
        /// </summary>
        public static Event CraftReadyPopupImpressionSuccess()
        {
            return new Event("craft_ready_popup_impression_success", EmptyArray);
        }

        public static Event CraftReadyPopupImpressionFailed()
        {
            return new Event("craft_ready_popup_impression_failed", EmptyArray);
        }

        public static Event CraftReadyPopupGoToTrucksClickSuccess()
        {
            return new Event("craft_ready_popup_go_to_trucks_click_success", EmptyArray);
        }

        public static Event CraftReadyPopupGoToTrucksClickFailed()
        {
            return new Event("craft_ready_popup_go_to_trucks_click_failed", EmptyArray);
        }

        public static Event CraftReadyPopupCloseButtonClickSuccess()
        {
            return new Event("craft_ready_popup_close_button_click_success", EmptyArray);
        }

        public static Event CraftReadyPopupCloseButtonClickFailed()
        {
            return new Event("craft_ready_popup_close_button_click_failed", EmptyArray);
        }

        /// <summary>
        /// The multi-craft popup counterpart of CraftReadyPopupImpressionSuccess/Failed.
        /// </summary>
        public static Event XCraftsReadyPopupImpressionSuccess()
        {
            return new Event("x_crafts_ready_popup_impression_success", EmptyArray);
        }

        public static Event XCraftsReadyPopupImpressionFailed()
        {
            return new Event("x_crafts_ready_popup_impression_failed", EmptyArray);
        }

        /// <summary>
        /// The get-cooking button outcome pair.
        /// </summary>
        public static Event GetCookingButtonClickSuccess()
        {
            return new Event("get_cooking_button_click_success", EmptyArray);
        }

        public static Event GetCookingButtonClickFailed()
        {
            return new Event("get_cooking_button_click_failed", EmptyArray);
        }

        /// <summary>
        /// A single click event with no success or failure variant, like
        /// PackagePopupGoToTrucksClick.
        /// </summary>
        public static Event SidePanelGoToTrucksClick()
        {
            return new Event("side_panel_go_to_trucks_click", EmptyArray);
        }

        /// <summary>
        /// A timeout is reported with no payload, so the event name is its only detail.
        /// </summary>
        public static Event CraftPointsWaitingForMessageTimeout()
        {
            return new Event("craft_points_waiting_for_message_timeout", EmptyArray);
        }

        /// <summary>
        /// The url string is stored under "url" exactly as given, with no validation here.
        /// </summary>
        public static Event IdomooImpressionSuccess(string url)
        {
            return new Event("idomoo_impression_success", new[] {
                new KeyValuePair<string, object>("url", url) });
        }
    }
}
