/*
 * Builds analytics event objects for video, payment recovery, tutorial, reskin, widget, age and
 * consent gate, slot download and page/offer flows. Each static method pairs a fixed event-name
 * literal with a new array of string-keyed pairs in parameter order and returns a new
 * EventStream.Event. Int, long, float and bool arguments are boxed to object when stored. Methods
 * that take no arguments pass EmptyArray instead of building an array. The methods share no state,
 * do no validation and can be called in any order; nothing here sends or stores the event.
 */
namespace Slots.Common.Analytics.EventStreaming.Events
{
	public static partial class EsEvents
	{
		/// <summary>
		/// Packs three caller strings under error, additional_data and url, in that order. None is
		/// checked, so a null argument becomes a null value in its pair rather than throwing here.
		/// </summary>
		public static EventStream.Event IdomooImpressionFail(
			string error, 
			string additionalData, 
			string url)
		{
			// The event name and key strings are emitted literally, so renaming any of them
			// changes the field names the event carries, not just this code.
			return new EventStream.Event("idomoo_impression_fail", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("error", error),
				new System.Collections.Generic.KeyValuePair<string, object>("additional_data", additionalData),
				new System.Collections.Generic.KeyValuePair<string, object>("url", url)
			});
		}

		/// <summary>
		/// Two-field event that uses the same url key as the events on either side of it.
		/// </summary>
		public static EventStream.Event IdomooUserAction(
			string action, 
			string url)
		{
			return new EventStream.Event("idomoo_user_action", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("action", action),
				new System.Collections.Generic.KeyValuePair<string, object>("url", url)
			});
		}

		/// <summary>
		/// videoLength is an int, so it is boxed to Int32 when stored as object. For example, 95
		/// goes in as the boxed integer 95, with no unit conversion here.
		/// </summary>
		public static EventStream.Event IdomooUserProgress(
			int videoLength, 
			string url)
		{
			return new EventStream.Event("idomoo_user_progress", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("video_length", videoLength),
				new System.Collections.Generic.KeyValuePair<string, object>("url", url)
			});
		}

		/// <summary>
		/// Takes no arguments and passes EmptyArray as its field collection, so this call builds no
		/// pair array of its own.
		/// </summary>
		public static EventStream.Event PaymentRecoveryImpressionSuccess()
		{
			return new EventStream.Event("payment_recovery_impression_success", EmptyArray);
		}

		/// <summary>
		/// Same shape as the success event above. Only the event name differs, so the two outcomes
		/// are told apart by name alone.
		/// </summary>
		public static EventStream.Event PaymentRecoveryImpressionFail()
		{
			return new EventStream.Event("payment_recovery_impression_fail", EmptyArray);
		}

		/// <summary>
		/// timeElapsedMs is a long boxed to Int64. A value of 1500 is stored as 1500, with no
		/// conversion to seconds, so the caller must already supply milliseconds.
		/// </summary>
		public static EventStream.Event PaymentRecoveryTime(
			long timeElapsedMs)
		{
			return new EventStream.Event("payment_recovery_time", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("time_elapsed_ms", timeElapsedMs)
			});
		}

		/// <summary>
		/// Field-less event, built the same way as the payment recovery impressions with
		/// EmptyArray.
		/// </summary>
		public static EventStream.Event CompletePalace()
		{
			return new EventStream.Event("complete_palace", EmptyArray);
		}

		/// <summary>
		/// balance is taken as a string, so whatever formatting the caller applied is what gets
		/// recorded. No numeric parsing or rounding happens here.
		/// </summary>
		public static EventStream.Event FtueStep(
			string additionalData, 
			string balance)
		{
			return new EventStream.Event("ftue_step", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("additional_data", additionalData),
				new System.Collections.Generic.KeyValuePair<string, object>("balance", balance)
			});
		}

		/// <summary>
		/// tutorialPosition is boxed as Int32 beside the tutorial_type string. The two pairs follow
		/// the parameter order.
		/// </summary>
		public static EventStream.Event UpdatesTutorial(
			string tutorialType, 
			int tutorialPosition)
		{
			return new EventStream.Event("updates_tutorial", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("tutorial_type", tutorialType),
				new System.Collections.Generic.KeyValuePair<string, object>("tutorial_position", tutorialPosition)
			});
		}

		/// <summary>
		/// This method and the two after it each carry one service pair. They differ only in event
		/// name: fallback, successfully or failed.
		/// </summary>
		public static EventStream.Event MaasSlotMessagingFallback(
			string service)
		{
			return new EventStream.Event("maas_slot_messaging_fallback", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("service", service)
			});
		}

		/// <summary>
		/// Payload is identical to the fallback event; the literal event name is emitted exactly as
		/// written.
		/// </summary>
		public static EventStream.Event MaasSlotMessagingSuccessfully(
			string service)
		{
			return new EventStream.Event("maas_slot_messaging_successfully", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("service", service)
			});
		}

		/// <summary>
		/// Third of the messaging outcomes, with the same single service pair.
		/// </summary>
		public static EventStream.Event MaasSlotMessagingFailed(
			string service)
		{
			return new EventStream.Event("maas_slot_messaging_failed", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("service", service)
			});
		}

		/// <summary>
		/// machineId goes in as a boxed Int32 and status as a free-form string. The unhandled-error
		/// and server-error events below reuse the same two keys and types.
		/// </summary>
		public static EventStream.Event SharableSlotInitializeFailed(
			int machineId, 
			string status)
		{
			return new EventStream.Event("sharable_slot_initialize_failed", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("machine_id", machineId),
				new System.Collections.Generic.KeyValuePair<string, object>("status", status)
			});
		}

		/// <summary>
		/// Same machine_id and status layout as the initialize-failed event, under a different
		/// name.
		/// </summary>
		public static EventStream.Event SharableSlotUnhandledError(
			int machineId, 
			string status)
		{
			return new EventStream.Event("sharable_slot_unhandled_error", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("machine_id", machineId),
				new System.Collections.Generic.KeyValuePair<string, object>("status", status)
			});
		}

		/// <summary>
		/// Same two-pair layout again, so the three failure kinds are distinguished only by event
		/// name.
		/// </summary>
		public static EventStream.Event SharableSlotServerError(
			int machineId, 
			string status)
		{
			return new EventStream.Event("sharable_slot_server_error", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("machine_id", machineId),
				new System.Collections.Generic.KeyValuePair<string, object>("status", status)
			});
		}

		/// <summary>
		/// Records four strings. allReskinAssetsAvailble is typed string rather than bool, so a
		/// flag such as "true" is logged as text, exactly as passed.
		/// </summary>
		public static EventStream.Event ReskinStatus(
			string reskinGroup, 
			string reskinUseSegmentStatus, 
			string allReskinAssetsAvailble, 
			string faceliftFeatureCheckerStatus)
		{
			// The key all_reskin_assets_availble is emitted with exactly this spelling. Changing
			// it changes the field name in the event.
			return new EventStream.Event("reskin_status", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("reskin_group", reskinGroup),
				new System.Collections.Generic.KeyValuePair<string, object>("reskin_use_segment_status", reskinUseSegmentStatus),
				new System.Collections.Generic.KeyValuePair<string, object>("all_reskin_assets_availble", allReskinAssetsAvailble),
				new System.Collections.Generic.KeyValuePair<string, object>("facelift_feature_checker_status", faceliftFeatureCheckerStatus)
			});
		}

		/// <summary>
		/// Single reskin_group pair, with the same key as in ReskinStatus.
		/// </summary>
		public static EventStream.Event AllReskinsLoaded(
			string reskinGroup)
		{
			return new EventStream.Event("all_reskins_loaded", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("reskin_group", reskinGroup)
			});
		}

		/// <summary>
		/// resetReason is recorded verbatim under reset_reason.
		/// </summary>
		public static EventStream.Event ReskinReset(
			string resetReason)
		{
			return new EventStream.Event("reskin_reset", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("reset_reason", resetReason)
			});
		}

		/// <summary>
		/// assets is a single string, so a list of names must be joined by the caller before this
		/// call. No splitting or counting happens here.
		/// </summary>
		public static EventStream.Event AssetsList(
			string assets)
		{
			return new EventStream.Event("assets_list", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("assets", assets)
			});
		}

		/// <summary>
		/// Two strings, asset then reason, stored as given.
		/// </summary>
		public static EventStream.Event AssetRemoval(
			string asset, 
			string reason)
		{
			return new EventStream.Event("asset_removal", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("asset", asset),
				new System.Collections.Generic.KeyValuePair<string, object>("reason", reason)
			});
		}

		/// <summary>
		/// The widget events share five fields in one order: widget_type, po_id, spot_id, page_id,
		/// inapp_id. poId is a string, while the three other ids are ints boxed to Int32.
		/// </summary>
		public static EventStream.Event WidgetImpressionSuccess(
			string widgetType, 
			string poId, 
			int spotId, 
			int pageId, 
			int inappId)
		{
			return new EventStream.Event("widget_impression_success", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("widget_type", widgetType),
				new System.Collections.Generic.KeyValuePair<string, object>("po_id", poId),
				new System.Collections.Generic.KeyValuePair<string, object>("spot_id", spotId),
				new System.Collections.Generic.KeyValuePair<string, object>("page_id", pageId),
				new System.Collections.Generic.KeyValuePair<string, object>("inapp_id", inappId)
			});
		}

		/// <summary>
		/// Same five-field widget layout as the impression success, under the failure name.
		/// </summary>
		public static EventStream.Event WidgetImpressionFailure(
			string widgetType, 
			string poId, 
			int spotId, 
			int pageId, 
			int inappId)
		{
			return new EventStream.Event("widget_impression_failure", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("widget_type", widgetType),
				new System.Collections.Generic.KeyValuePair<string, object>("po_id", poId),
				new System.Collections.Generic.KeyValuePair<string, object>("spot_id", spotId),
				new System.Collections.Generic.KeyValuePair<string, object>("page_id", pageId),
				new System.Collections.Generic.KeyValuePair<string, object>("inapp_id", inappId)
			});
		}

		/// <summary>
		/// Same five-field widget layout under widget_toaster_opened.
		/// </summary>
		public static EventStream.Event WidgetToasterOpened(
			string widgetType, 
			string poId, 
			int spotId, 
			int pageId, 
			int inappId)
		{
			return new EventStream.Event("widget_toaster_opened", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("widget_type", widgetType),
				new System.Collections.Generic.KeyValuePair<string, object>("po_id", poId),
				new System.Collections.Generic.KeyValuePair<string, object>("spot_id", spotId),
				new System.Collections.Generic.KeyValuePair<string, object>("page_id", pageId),
				new System.Collections.Generic.KeyValuePair<string, object>("inapp_id", inappId)
			});
		}

		/// <summary>
		/// Prepends an action string to the five shared widget fields, giving six pairs.
		/// WidgetAction and WidgetMessage below use the same six-field layout under other names.
		/// </summary>
		public static EventStream.Event WidgetToasterAction(
			string action, 
			string widgetType, 
			string poId, 
			int spotId, 
			int pageId, 
			int inappId)
		{
			return new EventStream.Event("widget_toaster_action", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("action", action),
				new System.Collections.Generic.KeyValuePair<string, object>("widget_type", widgetType),
				new System.Collections.Generic.KeyValuePair<string, object>("po_id", poId),
				new System.Collections.Generic.KeyValuePair<string, object>("spot_id", spotId),
				new System.Collections.Generic.KeyValuePair<string, object>("page_id", pageId),
				new System.Collections.Generic.KeyValuePair<string, object>("inapp_id", inappId)
			});
		}

		/// <summary>
		/// Six pairs: action first, then the five widget fields in the shared order.
		/// </summary>
		public static EventStream.Event WidgetAction(
			string action, 
			string widgetType, 
			string poId, 
			int spotId, 
			int pageId, 
			int inappId)
		{
			return new EventStream.Event("widget_action", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("action", action),
				new System.Collections.Generic.KeyValuePair<string, object>("widget_type", widgetType),
				new System.Collections.Generic.KeyValuePair<string, object>("po_id", poId),
				new System.Collections.Generic.KeyValuePair<string, object>("spot_id", spotId),
				new System.Collections.Generic.KeyValuePair<string, object>("page_id", pageId),
				new System.Collections.Generic.KeyValuePair<string, object>("inapp_id", inappId)
			});
		}

		/// <summary>
		/// Same six-field layout as WidgetAction; only the event name differs.
		/// </summary>
		public static EventStream.Event WidgetMessage(
			string action, 
			string widgetType, 
			string poId, 
			int spotId, 
			int pageId, 
			int inappId)
		{
			return new EventStream.Event("widget_message", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("action", action),
				new System.Collections.Generic.KeyValuePair<string, object>("widget_type", widgetType),
				new System.Collections.Generic.KeyValuePair<string, object>("po_id", poId),
				new System.Collections.Generic.KeyValuePair<string, object>("spot_id", spotId),
				new System.Collections.Generic.KeyValuePair<string, object>("page_id", pageId),
				new System.Collections.Generic.KeyValuePair<string, object>("inapp_id", inappId)
			});
		}

		/// <summary>
		/// Two strings, url then description. Unlike most events here, it has no id or timing
		/// field.
		/// </summary>
		public static EventStream.Event VideoFail(
			string url, 
			string description)
		{
			return new EventStream.Event("video_fail", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("url", url),
				new System.Collections.Generic.KeyValuePair<string, object>("description", description)
			});
		}

		/// <summary>
		/// Each age, tos and consent gate method from here on places time_elapsed_ms then funnel_id
		/// as its last two pairs, with the time boxed as Int64.
		/// </summary>
		public static EventStream.Event AgeGateWelcomePopup(
			long timeElapsedMs, 
			string funnelId)
		{
			return new EventStream.Event("age_gate_welcome_popup", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("time_elapsed_ms", timeElapsedMs),
				new System.Collections.Generic.KeyValuePair<string, object>("funnel_id", funnelId)
			});
		}

		/// <summary>
		/// age is an int boxed to Int32 and placed first. For example, age 25, 3200 ms and funnel
		/// "f1" yield (age, 25), (time_elapsed_ms, 3200L), (funnel_id, "f1").
		/// </summary>
		public static EventStream.Event AgeGateChooseAgePopupImpressionSuccess(
			int age, 
			long timeElapsedMs, 
			string funnelId)
		{
			return new EventStream.Event("age_gate_choose_age_popup_impression_success", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("age", age),
				new System.Collections.Generic.KeyValuePair<string, object>("time_elapsed_ms", timeElapsedMs),
				new System.Collections.Generic.KeyValuePair<string, object>("funnel_id", funnelId)
			});
		}

		/// <summary>
		/// Same three-pair layout as the success event; only the name marks the failure.
		/// </summary>
		public static EventStream.Event AgeGateChooseAgePopupImpressionFail(
			int age, 
			long timeElapsedMs, 
			string funnelId)
		{
			return new EventStream.Event("age_gate_choose_age_popup_impression_fail", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("age", age),
				new System.Collections.Generic.KeyValuePair<string, object>("time_elapsed_ms", timeElapsedMs),
				new System.Collections.Generic.KeyValuePair<string, object>("funnel_id", funnelId)
			});
		}

		/// <summary>
		/// supportToken is recorded under support_token exactly as given. No masking or trimming is
		/// applied before it enters the pair array.
		/// </summary>
		public static EventStream.Event AgeGateDeclinedPopup(
			string supportToken, 
			long timeElapsedMs, 
			string funnelId)
		{
			return new EventStream.Event("age_gate_declined_popup", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("support_token", supportToken),
				new System.Collections.Generic.KeyValuePair<string, object>("time_elapsed_ms", timeElapsedMs),
				new System.Collections.Generic.KeyValuePair<string, object>("funnel_id", funnelId)
			});
		}

		/// <summary>
		/// Only the shared timing and funnel pairs.
		/// </summary>
		public static EventStream.Event TosGatePopupShown(
			long timeElapsedMs, 
			string funnelId)
		{
			return new EventStream.Event("tos_gate_popup_shown", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("time_elapsed_ms", timeElapsedMs),
				new System.Collections.Generic.KeyValuePair<string, object>("funnel_id", funnelId)
			});
		}

		/// <summary>
		/// accepted is a bool and is boxed as Boolean, unlike the is_* fields of the page events
		/// below, which take ints.
		/// </summary>
		public static EventStream.Event TosGateUserAction(
			bool accepted, 
			long timeElapsedMs, 
			string funnelId)
		{
			return new EventStream.Event("tos_gate_user_action", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("accepted", accepted),
				new System.Collections.Generic.KeyValuePair<string, object>("time_elapsed_ms", timeElapsedMs),
				new System.Collections.Generic.KeyValuePair<string, object>("funnel_id", funnelId)
			});
		}

		/// <summary>
		/// Timing and funnel pairs only, with the same layout as TosGatePopupShown.
		/// </summary>
		public static EventStream.Event TosGateError(
			long timeElapsedMs, 
			string funnelId)
		{
			return new EventStream.Event("tos_gate_error", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("time_elapsed_ms", timeElapsedMs),
				new System.Collections.Generic.KeyValuePair<string, object>("funnel_id", funnelId)
			});
		}

		/// <summary>
		/// Same two-pair timing and funnel layout, under a consent gate name.
		/// </summary>
		public static EventStream.Event ConsentGateErrorLoginRetry(
			long timeElapsedMs, 
			string funnelId)
		{
			return new EventStream.Event("consent_gate_error_login_retry", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("time_elapsed_ms", timeElapsedMs),
				new System.Collections.Generic.KeyValuePair<string, object>("funnel_id", funnelId)
			});
		}

		/// <summary>
		/// Five pairs: three string ids for the consent request, followed by the shared timing and
		/// funnel pairs. Null ids are stored as null values.
		/// </summary>
		public static EventStream.Event ConsentGateUnexpectedParamsError(
			string consentType, 
			string consentResourceId, 
			string declinedResourceId, 
			long timeElapsedMs, 
			string funnelId)
		{
			return new EventStream.Event("consent_gate_unexpected_params_error", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("consent_type", consentType),
				new System.Collections.Generic.KeyValuePair<string, object>("consent_resource_id", consentResourceId),
				new System.Collections.Generic.KeyValuePair<string, object>("declined_resource_id", declinedResourceId),
				new System.Collections.Generic.KeyValuePair<string, object>("time_elapsed_ms", timeElapsedMs),
				new System.Collections.Generic.KeyValuePair<string, object>("funnel_id", funnelId)
			});
		}

		/// <summary>
		/// Single description string. The rt_slot and machine events from here use camelCase keys
		/// such as slotId while their parameters are all lowercase, so the key literal, not the
		/// parameter name, sets the field name.
		/// </summary>
		public static EventStream.Event RtSlotDownloadingStatus(
			string description)
		{
			return new EventStream.Event("rt_slot_downloading_status", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("description", description)
			});
		}

		/// <summary>
		/// percents is a float boxed to Single with no scaling or clamping. For example, 42.5f is
		/// stored as 42.5f, whatever range the caller uses.
		/// </summary>
		public static EventStream.Event RtSlotDownloadingProgress(
			int slotid, 
			float percents)
		{
			// The slotId key is camelCase, as in RtSlotNegativeCheck and MachineDownloadingState,
			// rather than the snake_case used by most other methods.
			return new EventStream.Event("rt_slot_downloading_progress", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("slotId", slotid),
				new System.Collections.Generic.KeyValuePair<string, object>("percents", percents)
			});
		}

		/// <summary>
		/// negativestatements is one string stored under negativeStatements, so several statements
		/// must be combined by the caller.
		/// </summary>
		public static EventStream.Event RtSlotNegativeCheck(
			int slotid, 
			string negativestatements)
		{
			return new EventStream.Event("rt_slot_negative_check", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("slotId", slotid),
				new System.Collections.Generic.KeyValuePair<string, object>("negativeStatements", negativestatements)
			});
		}

		/// <summary>
		/// Single description pair under a legions name.
		/// </summary>
		public static EventStream.Event LegionsDataState(
			string description)
		{
			return new EventStream.Event("legions_data_state", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("description", description)
			});
		}

		/// <summary>
		/// The three legion methods that start here each carry only an action string and differ
		/// only in event name.
		/// </summary>
		public static EventStream.Event LegionImpressionSuccess(
			string action)
		{
			return new EventStream.Event("legion_impression_success", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("action", action)
			});
		}

		/// <summary>
		/// Same single action pair as the impression success.
		/// </summary>
		public static EventStream.Event LegionImpressionFailed(
			string action)
		{
			return new EventStream.Event("legion_impression_failed", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("action", action)
			});
		}

		/// <summary>
		/// Same single action pair under legion_action.
		/// </summary>
		public static EventStream.Event LegionAction(
			string action)
		{
			return new EventStream.Event("legion_action", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("action", action)
			});
		}

		/// <summary>
		/// slotid is boxed as Int32 under slotId, then description as a string.
		/// </summary>
		public static EventStream.Event MachineDownloadingState(
			int slotid, 
			string description)
		{
			return new EventStream.Event("machine_downloading_state", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("slotId", slotid),
				new System.Collections.Generic.KeyValuePair<string, object>("description", description)
			});
		}

		/// <summary>
		/// slotids is a single string under slotIds, so multiple ids must be joined by the caller;
		/// methodcall goes under methodCall.
		/// </summary>
		public static EventStream.Event MachineResourceManagerCall(
			string slotids, 
			string methodcall)
		{
			return new EventStream.Event("machine_resource_manager_call", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("slotIds", slotids),
				new System.Collections.Generic.KeyValuePair<string, object>("methodCall", methodcall)
			});
		}

		/// <summary>
		/// value is a long boxed to Int64. No unit is applied here, so the number is recorded
		/// exactly as the caller measured it.
		/// </summary>
		public static EventStream.Event DeviceFreeSpace(
			long value)
		{
			return new EventStream.Event("device_free_space", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("value", value)
			});
		}

		/// <summary>
		/// Single url pair.
		/// </summary>
		public static EventStream.Event DeleteAccountUserAction(
			string url)
		{
			return new EventStream.Event("delete_account_user_action", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("url", url)
			});
		}

		/// <summary>
		/// ExploreElite, CompareToVip, ContactHost and ReturnToStore each emit the same eleven
		/// pairs in the same order and differ only in event name. isBoosted, isVip and isElite are
		/// ints, so a flag of 1 is logged as the number 1, not as a bool. clientDateTime is a
		/// string whose format the caller chooses.
		/// </summary>
		public static EventStream.Event ExploreElite(
			string eventType, 
			string pageConfigId, 
			string clientDateTime, 
			int destinationLine, 
			int numberOfPositions, 
			int numberOfLines, 
			int dailyBonusPosition, 
			int isBoosted, 
			int isVip, 
			int isElite, 
			int poPosition)
		{
			// Pairs mirror the parameter order. Because the seven int arguments are positional,
			// swapping two of them at a call site still compiles but puts each value under the
			// other's key.
			return new EventStream.Event("explore_elite", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("event_type", eventType),
				new System.Collections.Generic.KeyValuePair<string, object>("page_config_id", pageConfigId),
				new System.Collections.Generic.KeyValuePair<string, object>("client_date_time", clientDateTime),
				new System.Collections.Generic.KeyValuePair<string, object>("destination_line", destinationLine),
				new System.Collections.Generic.KeyValuePair<string, object>("number_of_positions", numberOfPositions),
				new System.Collections.Generic.KeyValuePair<string, object>("number_of_lines", numberOfLines),
				new System.Collections.Generic.KeyValuePair<string, object>("daily_bonus_position", dailyBonusPosition),
				new System.Collections.Generic.KeyValuePair<string, object>("is_boosted", isBoosted),
				new System.Collections.Generic.KeyValuePair<string, object>("is_vip", isVip),
				new System.Collections.Generic.KeyValuePair<string, object>("is_elite", isElite),
				new System.Collections.Generic.KeyValuePair<string, object>("po_position", poPosition)
			});
		}

		/// <summary>
		/// Same eleven-field page payload as ExploreElite, under compare_to_vip.
		/// </summary>
		public static EventStream.Event CompareToVip(
			string eventType, 
			string pageConfigId, 
			string clientDateTime, 
			int destinationLine, 
			int numberOfPositions, 
			int numberOfLines, 
			int dailyBonusPosition, 
			int isBoosted, 
			int isVip, 
			int isElite, 
			int poPosition)
		{
			return new EventStream.Event("compare_to_vip", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("event_type", eventType),
				new System.Collections.Generic.KeyValuePair<string, object>("page_config_id", pageConfigId),
				new System.Collections.Generic.KeyValuePair<string, object>("client_date_time", clientDateTime),
				new System.Collections.Generic.KeyValuePair<string, object>("destination_line", destinationLine),
				new System.Collections.Generic.KeyValuePair<string, object>("number_of_positions", numberOfPositions),
				new System.Collections.Generic.KeyValuePair<string, object>("number_of_lines", numberOfLines),
				new System.Collections.Generic.KeyValuePair<string, object>("daily_bonus_position", dailyBonusPosition),
				new System.Collections.Generic.KeyValuePair<string, object>("is_boosted", isBoosted),
				new System.Collections.Generic.KeyValuePair<string, object>("is_vip", isVip),
				new System.Collections.Generic.KeyValuePair<string, object>("is_elite", isElite),
				new System.Collections.Generic.KeyValuePair<string, object>("po_position", poPosition)
			});
		}

		/// <summary>
		/// Same eleven-field page payload, under contact_host.
		/// </summary>
		public static EventStream.Event ContactHost(
			string eventType, 
			string pageConfigId, 
			string clientDateTime, 
			int destinationLine, 
			int numberOfPositions, 
			int numberOfLines, 
			int dailyBonusPosition, 
			int isBoosted, 
			int isVip, 
			int isElite, 
			int poPosition)
		{
			return new EventStream.Event("contact_host", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("event_type", eventType),
				new System.Collections.Generic.KeyValuePair<string, object>("page_config_id", pageConfigId),
				new System.Collections.Generic.KeyValuePair<string, object>("client_date_time", clientDateTime),
				new System.Collections.Generic.KeyValuePair<string, object>("destination_line", destinationLine),
				new System.Collections.Generic.KeyValuePair<string, object>("number_of_positions", numberOfPositions),
				new System.Collections.Generic.KeyValuePair<string, object>("number_of_lines", numberOfLines),
				new System.Collections.Generic.KeyValuePair<string, object>("daily_bonus_position", dailyBonusPosition),
				new System.Collections.Generic.KeyValuePair<string, object>("is_boosted", isBoosted),
				new System.Collections.Generic.KeyValuePair<string, object>("is_vip", isVip),
				new System.Collections.Generic.KeyValuePair<string, object>("is_elite", isElite),
				new System.Collections.Generic.KeyValuePair<string, object>("po_position", poPosition)
			});
		}

		/// <summary>
		/// Extends the eleven shared page fields with offer_position, page_option_id, sale_type and
		/// tran_ticket, for fifteen pairs. The first eleven keep the ExploreElite order.
		/// </summary>
		public static EventStream.Event OfferClicked(
			string eventType, 
			string pageConfigId, 
			string clientDateTime, 
			int destinationLine, 
			int numberOfPositions, 
			int numberOfLines, 
			int dailyBonusPosition, 
			int isBoosted, 
			int isVip, 
			int isElite, 
			int poPosition, 
			int offerPosition, 
			int pageOptionId, 
			string saleType, 
			string tranTicket)
		{
			// offerPosition and pageOptionId are boxed as Int32; saleType and tranTicket are
			// strings stored as given.
			return new EventStream.Event("offer_clicked", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("event_type", eventType),
				new System.Collections.Generic.KeyValuePair<string, object>("page_config_id", pageConfigId),
				new System.Collections.Generic.KeyValuePair<string, object>("client_date_time", clientDateTime),
				new System.Collections.Generic.KeyValuePair<string, object>("destination_line", destinationLine),
				new System.Collections.Generic.KeyValuePair<string, object>("number_of_positions", numberOfPositions),
				new System.Collections.Generic.KeyValuePair<string, object>("number_of_lines", numberOfLines),
				new System.Collections.Generic.KeyValuePair<string, object>("daily_bonus_position", dailyBonusPosition),
				new System.Collections.Generic.KeyValuePair<string, object>("is_boosted", isBoosted),
				new System.Collections.Generic.KeyValuePair<string, object>("is_vip", isVip),
				new System.Collections.Generic.KeyValuePair<string, object>("is_elite", isElite),
				new System.Collections.Generic.KeyValuePair<string, object>("po_position", poPosition),
				new System.Collections.Generic.KeyValuePair<string, object>("offer_position", offerPosition),
				new System.Collections.Generic.KeyValuePair<string, object>("page_option_id", pageOptionId),
				new System.Collections.Generic.KeyValuePair<string, object>("sale_type", saleType),
				new System.Collections.Generic.KeyValuePair<string, object>("tran_ticket", tranTicket)
			});
		}

		/// <summary>
		/// Same eleven-field page payload as ExploreElite, under return_to_store.
		/// </summary>
		public static EventStream.Event ReturnToStore(
			string eventType, 
			string pageConfigId, 
			string clientDateTime, 
			int destinationLine, 
			int numberOfPositions, 
			int numberOfLines, 
			int dailyBonusPosition, 
			int isBoosted, 
			int isVip, 
			int isElite, 
			int poPosition)
		{
			return new EventStream.Event("return_to_store", new System.Collections.Generic.KeyValuePair<string, object>[]
			{
				new System.Collections.Generic.KeyValuePair<string, object>("event_type", eventType),
				new System.Collections.Generic.KeyValuePair<string, object>("page_config_id", pageConfigId),
				new System.Collections.Generic.KeyValuePair<string, object>("client_date_time", clientDateTime),
				new System.Collections.Generic.KeyValuePair<string, object>("destination_line", destinationLine),
				new System.Collections.Generic.KeyValuePair<string, object>("number_of_positions", numberOfPositions),
				new System.Collections.Generic.KeyValuePair<string, object>("number_of_lines", numberOfLines),
				new System.Collections.Generic.KeyValuePair<string, object>("daily_bonus_position", dailyBonusPosition),
				new System.Collections.Generic.KeyValuePair<string, object>("is_boosted", isBoosted),
				new System.Collections.Generic.KeyValuePair<string, object>("is_vip", isVip),
				new System.Collections.Generic.KeyValuePair<string, object>("is_elite", isElite),
				new System.Collections.Generic.KeyValuePair<string, object>("po_position", poPosition)
			});
		}
	}
}
