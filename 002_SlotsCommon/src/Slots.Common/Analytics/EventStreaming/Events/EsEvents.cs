/*
 * Turns game, attribution and connection occurrences into Event objects from the EventStream
 * library, with one static factory method for each kind of occurrence. Each factory pairs a fixed
 * snake_case event name with a KeyValuePair<string, object> array. The keys are fixed strings, and
 * the values are the caller's arguments, boxed when they are int, long or bool. The factories hold
 * no state and read only the EmptyArray member, which the parameterless ones pass in place of
 * building pairs, so they can be called in any order. Nothing is validated, so null strings and
 * any numbers go straight to the Event constructor.
 */
using System.Collections.Generic;
using EventStream;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    public static partial class EsEvents
    {
        /// <summary>
        /// The executiontype parameter is stored under the camelCase key "executionType", while the
        /// other two keys are snake_case. Keys are matched as exact strings, so renaming a
        /// parameter changes nothing, but editing a key literal changes the field the event
        /// carries.
        /// </summary>
        public static Event AppsflyerInstallConvertionDataLoaded(string appsflyerId, string data, string executiontype)
        {
            // The name literal, not the method name, identifies the event, so it has to stay
            // character for character as written here, including its spelling.
            return new Event("appsflyer_install_convertion_data_loaded", new []
            {
                new KeyValuePair<string, object>("appsflyer_id", appsflyerId),
                new KeyValuePair<string, object>("data", data),
                new KeyValuePair<string, object>("executionType", executiontype),
            });
        }

        /// <summary>
        /// Records two pairs where the loaded event records three. Both use the "appsflyer_id" key,
        /// so a loaded event and a failure event can be matched on that one field.
        /// </summary>
        public static Event AppsflyerInstallConversionFailure(string appsflyerId, string data)
        {
            return new Event("appsflyer_install_conversion_failure", new []
            {
                new KeyValuePair<string, object>("appsflyer_id", appsflyerId),
                new KeyValuePair<string, object>("data", data),
            });
        }
        
        /// <summary>
        /// Both strings are stored exactly as given. Nothing here trims or shortens a stack trace,
        /// so its full length goes into the event.
        /// </summary>
        public static Event MessagingError(string message, string stack)
        {
            // The order of the pairs in the array is the order in which they reach the Event
            // constructor: message first, then stack.
            return new Event("messaging_error", new []
            {
                new KeyValuePair<string, object>("message", message),
                new KeyValuePair<string, object>("stack", stack),
            });
        }

        /// <summary>
        /// Records only the connection target under "uri". Connecting, success and failure are
        /// separate events, so a connection sequence appears as several events.
        /// </summary>
        public static Event MessagingConnecting(string uri)
        {
            return new Event("messaging_connecting", new []
            {
                new KeyValuePair<string, object>("uri", uri),
            });
        }
        
        /// <summary>
        /// Takes no arguments, so no caller data is recorded. The event name alone tells this
        /// occurrence apart.
        /// </summary>
        public static Event MessagingReconnecting()
        {
            return new Event("messaging_reconnecting", EmptyArray);
        }

        /// <summary>
        /// This is the success counterpart of MessagingConnectAttemptFailed. Unlike the failure
        /// event, it records no reason, request or response.
        /// </summary>
        public static Event MessagingConnectSucceeded()
        {
            return new Event("messaging_connect_succeeded", EmptyArray);
        }

        /// <summary>
        /// The three strings are stored under the keys "reason", "request" and "response", in that
        /// order. A caller that has no response text still has to pass something, because all three
        /// parameters are required.
        /// </summary>
        public static Event MessagingConnectAttemptFailed(string reason, string request, string response)
        {
            return new Event("messaging_connect_attempt_failed", new []
            {
                new KeyValuePair<string, object>("reason", reason),
                new KeyValuePair<string, object>("request", request),
                new KeyValuePair<string, object>("response", response),
            });
        }

        /// <summary>
        /// Records only a reason string. Nothing ties it to a particular earlier reconnect event.
        /// </summary>
        public static Event MessagingReconnectFailed(string reason)
        {
            return new Event("messaging_reconnect_failed", new []
            {
                new KeyValuePair<string, object>("reason", reason),
            });
        }

        /// <summary>
        /// Uses the same "reason" key as the two failure events, so all three can be grouped by
        /// that field.
        /// </summary>
        public static Event MessagingDisconnected(string reason)
        {
            return new Event("messaging_disconnected", new []
            {
                new KeyValuePair<string, object>("reason", reason),
            });
        }
        
        /// <summary>
        /// Stores the whole message text as one string value. The fallback variant below uses the
        /// same "message" key.
        /// </summary>
        public static Event MessagingMessageReceived(string message)
        {
            return new Event("messaging_message_received", new []
            {
                new KeyValuePair<string, object>("message", message),
            });
        }

        /// <summary>
        /// Same single "message" key as MessagingMessageReceived. Only the event name shows whether
        /// the message came through the fallback path.
        /// </summary>
        public static Event FallbackMessagingMessageReceived(string message)
        {
            return new Event("fallback_messaging_message_received", new []
            {
                new KeyValuePair<string, object>("message", message),
            });
        }

        /// <summary>
        /// The count is passed as a string, not a number, so the caller must format it first; for
        /// example, three failed attempts arrive as "3". The key is the parameter name exactly as
        /// written, all lower case.
        /// </summary>
        public static Event FallbackMessagingActivated(string failconnectionattempcount)
        {
            // The key literal matches the parameter name letter for letter, so a spelling change
            // in either place no longer lines up with the other.
            return new Event("fallback_messaging_activated", new []
            {
                new KeyValuePair<string, object>("failconnectionattempcount", failconnectionattempcount),
            });
        }

        /// <summary>
        /// Uses the same key and string-typed count as the activation event, so an activation and
        /// the deactivation that follows it can be compared on that value.
        /// </summary>
        public static Event FallbackMessagingDeactivated(string failconnectionattempcount)
        {
            return new Event("fallback_messaging_deactivated", new []
            {
                new KeyValuePair<string, object>("failconnectionattempcount", failconnectionattempcount),
            });
        }

        /// <summary>
        /// From here through FallbackMessagingDeactivatedN, each factory ending in N mirrors the
        /// unsuffixed factory of the same base name, with identical keys and value types. Only "_n"
        /// is appended to the event name; for example, "messaging_error" becomes
        /// "messaging_error_n".
        /// </summary>
        public static Event MessagingErrorN(string message, string stack)
        {
            return new Event("messaging_error_n", new []
            {
                new KeyValuePair<string, object>("message", message),
                new KeyValuePair<string, object>("stack", stack),
            });
        }

        /// <summary>
        /// Same "uri" key as MessagingConnecting. The two events differ only in the "_n" suffix of
        /// the name.
        /// </summary>
        public static Event MessagingConnectingN(string uri)
        {
            return new Event("messaging_connecting_n", new []
            {
                new KeyValuePair<string, object>("uri", uri),
            });
        }

        /// <summary>
        /// Parameterless, like MessagingReconnecting, so the event carries no caller data.
        /// </summary>
        public static Event MessagingReconnectingN()
        {
            return new Event("messaging_reconnecting_n", EmptyArray);
        }

        public static Event MessagingConnectSucceededN()
        {
            return new Event("messaging_connect_succeeded_n", EmptyArray);
        }

        /// <summary>
        /// Stores the same three keys in the same order as MessagingConnectAttemptFailed.
        /// </summary>
        public static Event MessagingConnectAttemptFailedN(string reason, string request, string response)
        {
            return new Event("messaging_connect_attempt_failed_n", new []
            {
                new KeyValuePair<string, object>("reason", reason),
                new KeyValuePair<string, object>("request", request),
                new KeyValuePair<string, object>("response", response),
            });
        }

        /// <summary>
        /// One "reason" pair, matching MessagingReconnectFailed.
        /// </summary>
        public static Event MessagingReconnectFailedN(string reason)
        {
            return new Event("messaging_reconnect_failed_n", new []
            {
                new KeyValuePair<string, object>("reason", reason),
            });
        }

        /// <summary>
        /// One "reason" pair, matching MessagingDisconnected.
        /// </summary>
        public static Event MessagingDisconnectedN(string reason)
        {
            return new Event("messaging_disconnected_n", new []
            {
                new KeyValuePair<string, object>("reason", reason),
            });
        }

        /// <summary>
        /// Stores the whole message text under "message", as the unsuffixed variant does.
        /// </summary>
        public static Event MessagingMessageReceivedN(string message)
        {
            return new Event("messaging_message_received_n", new []
            {
                new KeyValuePair<string, object>("message", message),
            });
        }

        /// <summary>
        /// Only the name separates this event from MessagingMessageReceivedN, since both use the
        /// same key.
        /// </summary>
        public static Event FallbackMessagingMessageReceivedN(string message)
        {
            return new Event("fallback_messaging_message_received_n", new []
            {
                new KeyValuePair<string, object>("message", message),
            });
        }

        /// <summary>
        /// As in the unsuffixed variant, the count is a string, so a count of 5 must arrive as "5".
        /// </summary>
        public static Event FallbackMessagingActivatedN(string failconnectionattempcount)
        {
            return new Event("fallback_messaging_activated_n", new []
            {
                new KeyValuePair<string, object>("failconnectionattempcount", failconnectionattempcount),
            });
        }

        /// <summary>
        /// Uses the same key as FallbackMessagingActivatedN, so the two can be paired on the count
        /// value.
        /// </summary>
        public static Event FallbackMessagingDeactivatedN(string failconnectionattempcount)
        {
            return new Event("fallback_messaging_deactivated_n", new []
            {
                new KeyValuePair<string, object>("failconnectionattempcount", failconnectionattempcount),
            });
        }

        /// <summary>
        /// The int target is boxed into the pair value. Here the array type is written out
        /// explicitly, which gives the same KeyValuePair&lt;string, object&gt;[] that new [] infers
        /// in the other factories.
        /// </summary>
        public static Event ChallengesShowroomPopupButtonClick(int target)
        {
            return new Event("challenges_showroom_popup_button_click", new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("target", target)
            });
        }

        /// <summary>
        /// The showroom impression factories come in Success and Fail pairs with no fields. Which
        /// of the two a caller emits is the only record of the outcome.
        /// </summary>
        public static Event ChallengesShowroomBadgesTabImpressionSuccess()
        {
            return new Event("challenges_showroom_badges_tab_impression_success", EmptyArray);
        }

        public static Event ChallengesShowroomBadgesTabImpressionFail()
        {
            return new Event("challenges_showroom_badges_tab_impression_fail", EmptyArray);
        }

        /// <summary>
        /// The medals pair follows the same pattern: no data, with the outcome carried only by the
        /// "_success" or "_fail" ending of the name.
        /// </summary>
        public static Event ChallengesShowroomMedalsImpressionSuccess()
        {
            return new Event("challenges_showroom_medals_impression_success", EmptyArray);
        }

        public static Event ChallengesShowroomMedalsImpressionFail()
        {
            return new Event("challenges_showroom_medals_impression_fail", EmptyArray);
        }

        /// <summary>
        /// The daily badges pair, with no fields.
        /// </summary>
        public static Event ChallengesShowroomBadgesDailyImpressionSuccess()
        {
            return new Event("challenges_showroom_badges_daily_impression_success", EmptyArray);
        }

        public static Event ChallengesShowroomBadgesDailyImpressionFail()
        {
            return new Event("challenges_showroom_badges_daily_impression_fail", EmptyArray);
        }

        /// <summary>
        /// The explorer badges pair, with no fields.
        /// </summary>
        public static Event ChallengesShowroomBadgesExplorerImpressionSuccess()
        {
            return new Event("challenges_showroom_badges_explorer_impression_success", EmptyArray);
        }

        public static Event ChallengesShowroomBadgesExplorerImpressionFail()
        {
            return new Event("challenges_showroom_badges_explorer_impression_fail", EmptyArray);
        }

        /// <summary>
        /// The power badges pair, with no fields.
        /// </summary>
        public static Event ChallengesShowroomBadgesPowerImpressionSuccess()
        {
            return new Event("challenges_showroom_badges_power_impression_success", EmptyArray);
        }

        public static Event ChallengesShowroomBadgesPowerImpressionFail()
        {
            return new Event("challenges_showroom_badges_power_impression_fail", EmptyArray);
        }

        /// <summary>
        /// The master badges pair, with no fields.
        /// </summary>
        public static Event ChallengesShowroomBadgesMasterImpressionSuccess()
        {
            return new Event("challenges_showroom_badges_master_impression_success", EmptyArray);
        }

        public static Event ChallengesShowroomBadgesMasterImpressionFail()
        {
            return new Event("challenges_showroom_badges_master_impression_fail", EmptyArray);
        }

        /// <summary>
        /// The special badges pair, with no fields.
        /// </summary>
        public static Event ChallengesShowroomBadgesSpecialImpressionSuccess()
        {
            return new Event("challenges_showroom_badges_special_impression_success", EmptyArray);
        }

        public static Event ChallengesShowroomBadgesSpecialImpressionFail()
        {
            return new Event("challenges_showroom_badges_special_impression_fail", EmptyArray);
        }

        /// <summary>
        /// Both ints are boxed and stored in argument order. For example, challenge 4 and amount 12
        /// produce ("challenge", 4) followed by ("amount", 12).
        /// </summary>
        public static Event ChallengesShowroomTotalAmount(int challenge, int amount)
        {
            return new Event("challenges_showroom_total_amount", new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("challenge", challenge),
                new KeyValuePair<string, object>("amount", amount)
            });
        }

        /// <summary>
        /// The two ids go under the camelCase keys "bonusId" and "bonusTypeId", unlike the
        /// snake_case keys most events in this class use. Readers must look up that exact casing.
        /// </summary>
        public static Event BonusServiceRequestedBonusNotFound(int bonusid, int bonustypeid)
        {
            return new Event("bonus_service_requested_bonus_not_found", new []
            {
                new KeyValuePair<string, object>("bonusId", bonusid),
                new KeyValuePair<string, object>("bonusTypeId", bonustypeid),
            });
        }

        /// <summary>
        /// A single boxed int is stored under "play". The argument is not range-checked, so zero or
        /// negative values are recorded as given.
        /// </summary>
        public static Event NewMachine(int play)
        {
            return new Event("new_machine", new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("play", play)
            });
        }

        /// <summary>
        /// Every max bet factory from here through MaxBetIncreaseBetLongClick takes the same five
        /// arguments and builds the same five pairs in the same order; only the event name differs.
        /// Because totalBet is a long, a bet such as 5000000000, which is beyond the int range, is
        /// stored without truncation.
        /// </summary>
        public static Event MaxBet(string type, long totalBet, string stackTrace, string availableBets, string socketBets)
        {
            // availableBets and socketBets are plain strings, so any list of bets has to be
            // formatted into text by the caller before this call.
            return new Event("max_bet", new []
            {
                new KeyValuePair<string, object>("type", type),
                new KeyValuePair<string, object>("total_bet", totalBet),
                new KeyValuePair<string, object>("stack_trace", stackTrace),
                new KeyValuePair<string, object>("available_bets", availableBets),
                new KeyValuePair<string, object>("socket_bets", socketBets),
            });
        }

        /// <summary>
        /// Same five fields as MaxBet. The name records that the bet came from the max bet button.
        /// </summary>
        public static Event MaxBetButtonClicked(string type, long totalBet, string stackTrace, string availableBets, string socketBets)
        {
            return new Event("max_bet_button_clicked", new []
            {
                new KeyValuePair<string, object>("type", type),
                new KeyValuePair<string, object>("total_bet", totalBet),
                new KeyValuePair<string, object>("stack_trace", stackTrace),
                new KeyValuePair<string, object>("available_bets", availableBets),
                new KeyValuePair<string, object>("socket_bets", socketBets),
            });
        }

        /// <summary>
        /// Same five fields. The name marks a decrease click.
        /// </summary>
        public static Event MaxBetDecreaseBetClicked(string type, long totalBet, string stackTrace, string availableBets, string socketBets)
        {
            return new Event("max_bet_decrease_bet_clicked", new []
            {
                new KeyValuePair<string, object>("type", type),
                new KeyValuePair<string, object>("total_bet", totalBet),
                new KeyValuePair<string, object>("stack_trace", stackTrace),
                new KeyValuePair<string, object>("available_bets", availableBets),
                new KeyValuePair<string, object>("socket_bets", socketBets),
            });
        }

        /// <summary>
        /// Same five fields. The name marks an increase click; the long-press case has its own
        /// factory further down.
        /// </summary>
        public static Event MaxBetIncreaseBetClicked(string type, long totalBet, string stackTrace, string availableBets, string socketBets)
        {
            return new Event("max_bet_increase_bet_clicked", new []
            {
                new KeyValuePair<string, object>("type", type),
                new KeyValuePair<string, object>("total_bet", totalBet),
                new KeyValuePair<string, object>("stack_trace", stackTrace),
                new KeyValuePair<string, object>("available_bets", availableBets),
                new KeyValuePair<string, object>("socket_bets", socketBets),
            });
        }

        /// <summary>
        /// Same five fields, recorded under the socket feature update name.
        /// </summary>
        public static Event MaxBetSocketFeatureUpdate(string type, long totalBet, string stackTrace, string availableBets, string socketBets)
        {
            return new Event("max_bet_socket_feature_update", new []
            {
                new KeyValuePair<string, object>("type", type),
                new KeyValuePair<string, object>("total_bet", totalBet),
                new KeyValuePair<string, object>("stack_trace", stackTrace),
                new KeyValuePair<string, object>("available_bets", availableBets),
                new KeyValuePair<string, object>("socket_bets", socketBets),
            });
        }

        /// <summary>
        /// Same five fields, recorded under the spin facade name.
        /// </summary>
        public static Event MaxBetSpinFacade(string type, long totalBet, string stackTrace, string availableBets, string socketBets)
        {
            return new Event("max_bet_spin_facade", new []
            {
                new KeyValuePair<string, object>("type", type),
                new KeyValuePair<string, object>("total_bet", totalBet),
                new KeyValuePair<string, object>("stack_trace", stackTrace),
                new KeyValuePair<string, object>("available_bets", availableBets),
                new KeyValuePair<string, object>("socket_bets", socketBets),
            });
        }

        /// <summary>
        /// Same five fields, recorded under the level-changed name.
        /// </summary>
        public static Event MaxBetOnLevelChanged(string type, long totalBet, string stackTrace, string availableBets, string socketBets)
        {
            return new Event("max_bet_on_level_changed", new []
            {
                new KeyValuePair<string, object>("type", type),
                new KeyValuePair<string, object>("total_bet", totalBet),
                new KeyValuePair<string, object>("stack_trace", stackTrace),
                new KeyValuePair<string, object>("available_bets", availableBets),
                new KeyValuePair<string, object>("socket_bets", socketBets),
            });
        }

        /// <summary>
        /// This event and the next use the same five fields. Only the name separates a value taken
        /// from the start-game data from one applied after it.
        /// </summary>
        public static Event MaxBetFeatureValueFromStartGame(string type, long totalBet, string stackTrace, string availableBets, string socketBets)
        {
            return new Event("max_bet_feature_value_from_start_game", new []
            {
                new KeyValuePair<string, object>("type", type),
                new KeyValuePair<string, object>("total_bet", totalBet),
                new KeyValuePair<string, object>("stack_trace", stackTrace),
                new KeyValuePair<string, object>("available_bets", availableBets),
                new KeyValuePair<string, object>("socket_bets", socketBets),
            });
        }

        /// <summary>
        /// Same five fields as the from-start-game event, recorded under the post-start-game name.
        /// </summary>
        public static Event MaxBetFeatureValuePostStartGame(string type, long totalBet, string stackTrace, string availableBets, string socketBets)
        {
            return new Event("max_bet_feature_value_post_start_game", new []
            {
                new KeyValuePair<string, object>("type", type),
                new KeyValuePair<string, object>("total_bet", totalBet),
                new KeyValuePair<string, object>("stack_trace", stackTrace),
                new KeyValuePair<string, object>("available_bets", availableBets),
                new KeyValuePair<string, object>("socket_bets", socketBets),
            });
        }

        /// <summary>
        /// Same five fields, recorded under the set-closest-bet name.
        /// </summary>
        public static Event MaxBetSetClosestBet(string type, long totalBet, string stackTrace, string availableBets, string socketBets)
        {
            return new Event("max_bet_set_closest_bet", new []
            {
                new KeyValuePair<string, object>("type", type),
                new KeyValuePair<string, object>("total_bet", totalBet),
                new KeyValuePair<string, object>("stack_trace", stackTrace),
                new KeyValuePair<string, object>("available_bets", availableBets),
                new KeyValuePair<string, object>("socket_bets", socketBets),
            });
        }

        /// <summary>
        /// Same five fields. The name marks a long press on increase rather than a single click.
        /// </summary>
        public static Event MaxBetIncreaseBetLongClick(string type, long totalBet, string stackTrace, string availableBets, string socketBets)
        {
            return new Event("max_bet_increase_bet_long_click", new []
            {
                new KeyValuePair<string, object>("type", type),
                new KeyValuePair<string, object>("total_bet", totalBet),
                new KeyValuePair<string, object>("stack_trace", stackTrace),
                new KeyValuePair<string, object>("available_bets", availableBets),
                new KeyValuePair<string, object>("socket_bets", socketBets),
            });
        }

        /// <summary>
        /// Extends the five max bet fields with three feature indexes and a bool flag, nine pairs
        /// in all. The three index ints and the bool are boxed. Their keys are camelCase, while the
        /// shared fields keep their snake_case keys.
        /// </summary>
        public static Event MaxBetExtraLogs(string type, int featureindex, int minmaxbetfeatureindex,
            int getminmaxbetfeatureindex, long totalBet, bool isdynamicmaxbetavailable, string stackTrace,
            string availableBets, string socketBets)
        {
            // The pair order is: type, the three indexes, total_bet, the dynamic flag, then the
            // three strings. The middle arguments of a call are recorded in this sequence.
            return new Event("max_bet_extra_logs", new []
            {
                new KeyValuePair<string, object>("type", type),
                new KeyValuePair<string, object>("featureIndex", featureindex),
                new KeyValuePair<string, object>("minMaxBetFeatureIndex", minmaxbetfeatureindex),
                new KeyValuePair<string, object>("getMinMaxBetFeatureIndex", getminmaxbetfeatureindex),
                new KeyValuePair<string, object>("total_bet", totalBet),
                new KeyValuePair<string, object>("isDynamicMaxBetAvailable", isdynamicmaxbetavailable),
                new KeyValuePair<string, object>("stack_trace", stackTrace),
                new KeyValuePair<string, object>("available_bets", availableBets),
                new KeyValuePair<string, object>("socket_bets", socketBets),
            });
        }

        /// <summary>
        /// The slot id is a long stored under "slot_id". The two facelift click factories below use
        /// the same key, so all three events can be grouped by slot.
        /// </summary>
        public static Event MachineOpen(long slotId)
        {
            return new Event("machine_open", new []
            {
                new KeyValuePair<string, object>("slot_id", slotId),
            });
        }

        /// <summary>
        /// Same "slot_id" field as MachineOpen, recorded under the last-machine click name.
        /// </summary>
        public static Event FaceliftLastMachineClick(long slotId)
        {
            return new Event("facelift_last_machine_click", new []
            {
                new KeyValuePair<string, object>("slot_id", slotId),
            });
        }

        /// <summary>
        /// Same "slot_id" field, recorded under the recommended-machine click name.
        /// </summary>
        public static Event FaceliftRecoMachineClick(long slotId)
        {
            return new Event("facelift_reco_machine_click", new []
            {
                new KeyValuePair<string, object>("slot_id", slotId),
            });
        }

        /// <summary>
        /// Stores the long package id and the source string. The failed counterpart uses identical
        /// keys, so a success and a failure can be compared for the same package.
        /// </summary>
        public static Event TicketToasterImpressionSuccess(long packageId, string ticketSource)
        {
            return new Event("ticket_toaster_impression_success", new []
            {
                new KeyValuePair<string, object>("package_id", packageId),
                new KeyValuePair<string, object>("ticket_source", ticketSource),
            });
        }

        /// <summary>
        /// Same two fields as the success event. Only the name records the failed outcome.
        /// </summary>
        public static Event TicketToasterImpressionFailed(long packageId, string ticketSource)
        {
            return new Event("ticket_toaster_impression_failed", new []
            {
                new KeyValuePair<string, object>("package_id", packageId),
                new KeyValuePair<string, object>("ticket_source", ticketSource),
            });
        }

        /// <summary>
        /// This is a click event with no fields. The impression events that follow split into
        /// Success and Fail names in the same way as the showroom ones.
        /// </summary>
        public static Event UzBallEligibilityClick()
        {
            return new Event("uz_ball_eligibility_click", EmptyArray);
        }

        /// <summary>
        /// The success half of the eligibility impression pair, with no fields.
        /// </summary>
        public static Event UzBallEligibilityImpressionSuccess()
        {
            return new Event("uz_ball_eligibility_impression_success", EmptyArray);
        }

        public static Event UzBallEligibilityImpressionFail()
        {
            return new Event("uz_ball_eligibility_impression_fail", EmptyArray);
        }

        /// <summary>
        /// Another click event with no fields. Its impression pair follows it.
        /// </summary>
        public static Event UzToolTipClick()
        {
            return new Event("uz_tool_tip_click", EmptyArray);
        }

        public static Event UzToolTipImpressionSuccess()
        {
            return new Event("uz_tool_tip_impression_success", EmptyArray);
        }

        public static Event UzToolTipImpressionFail()
        {
            return new Event("uz_tool_tip_impression_fail", EmptyArray);
        }

        /// <summary>
        /// The auto-open impressions have their own Success and Fail names, so automatic and manual
        /// openings are counted separately.
        /// </summary>
        public static Event UzBallEligibilityAutoOpenImpressionSuccess()
        {
            return new Event("uz_ball_eligibility_auto_open_impression_success", EmptyArray);
        }

        public static Event UzBallEligibilityAutoOpenImpressionFail()
        {
            return new Event("uz_ball_eligibility_auto_open_impression_fail", EmptyArray);
        }

        /// <summary>
        /// No fields, unlike UzOpenImpressionFail below, which records a message and a stack trace.
        /// </summary>
        public static Event UzOpenImpressionSuccess()
        {
            return new Event("uz_open_impression_success", EmptyArray);
        }

        /// <summary>
        /// The int winDialog is boxed under "win_dialog". The fail variant uses the same key, so
        /// both outcomes can be grouped by dialog value.
        /// </summary>
        public static Event UzWinDialogImpressionSuccess(int winDialog)
        {
            return new Event("uz_win_dialog_impression_success", new []
            {
                new KeyValuePair<string, object>("win_dialog", winDialog),
            });
        }

        /// <summary>
        /// Same "win_dialog" field as the success event.
        /// </summary>
        public static Event UzWinDialogImpressionFail(int winDialog)
        {
            return new Event("uz_win_dialog_impression_fail", new []
            {
                new KeyValuePair<string, object>("win_dialog", winDialog),
            });
        }

        /// <summary>
        /// A click event with no fields, recorded under the machine tool-tip name.
        /// </summary>
        public static Event UzMachineToolTipClicks()
        {
            return new Event("uz_machine_tool_tip_clicks", EmptyArray);
        }

        /// <summary>
        /// Unlike its success counterpart, this records the message and stack trace strings, under
        /// the keys "message" and "stack_trace".
        /// </summary>
        public static Event UzOpenImpressionFail(string message, string stackTrace)
        {
            return new Event("uz_open_impression_fail", new []
            {
                new KeyValuePair<string, object>("message", message),
                new KeyValuePair<string, object>("stack_trace", stackTrace),
            });
        }
        
        /// <summary>
        /// The tutorial Next and Done clicks are separate parameterless events. Only the name tells
        /// them apart.
        /// </summary>
        public static Event UzTicketTutorialClickNext()
        {
            return new Event("uz_ticket_tutorial_click_next", EmptyArray);
        }
        /// <summary>
        /// The Done counterpart of the Next click above, with no fields.
        /// </summary>
        public static Event UzTicketTutorialClickDone()
        {
            return new Event("uz_ticket_tutorial_click_done", EmptyArray);
        }
    }
}
