using System;
using EventStreaming;
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    /// <summary>
    /// The event sent when the client messaging exceptions.
    /// </summary>
    public class MessagingErrorEvent : ESEventBase
    {
        public string message;

        public string stack;

        public MessagingErrorEvent(
            object message,
            object stack) : base("messaging_error")
        {
            this.message = message != null ? Convert.ToString(message, CultureInfo.InvariantCulture) : null;
            this.stack = stack != null ? Convert.ToString(stack, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the client attempt to connect to messaging.
    /// </summary>
    public class MessagingConnectingEvent : ESEventBase
    {
        public string uri;

        public MessagingConnectingEvent(
            object uri) : base("messaging_connecting")
        {
            this.uri = uri != null ? Convert.ToString(uri, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the client attempt to re-connect to messaging.
    /// </summary>
    public class MessagingReconnectingEvent : ESEventBase
    {
        public MessagingReconnectingEvent() : base("messaging_reconnecting")
        {
        }
    }

    /// <summary>
    /// The event sent when the client succeed to connect to messaging.
    /// </summary>
    public class MessagingConnectSucceededEvent : ESEventBase
    {
        public MessagingConnectSucceededEvent() : base("messaging_connect_succeeded")
        {
        }
    }

    /// <summary>
    /// The event sent when the client failed to connect to messaging.
    /// </summary>
    public class MessagingConnectAttemptFailedEvent : ESEventBase
    {
        public string reason;

        public string request;

        public string response;

        public MessagingConnectAttemptFailedEvent(
            object reason,
            object request,
            object response) : base("messaging_connect_attempt_failed")
        {
            this.reason = reason != null ? Convert.ToString(reason, CultureInfo.InvariantCulture) : null;
            this.request = request != null ? Convert.ToString(request, CultureInfo.InvariantCulture) : null;
            this.response = response != null ? Convert.ToString(response, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the client fail to connection to messaging ddisconnects.
    /// </summary>
    public class MessagingReconnectFailedEvent : ESEventBase
    {
        public string reason;

        public MessagingReconnectFailedEvent(
            object reason) : base("messaging_reconnect_failed")
        {
            this.reason = reason != null ? Convert.ToString(reason, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the client disconnects from messaging.
    /// </summary>
    public class MessagingDisconnectedEvent : ESEventBase
    {
        public string reason;

        public MessagingDisconnectedEvent(
            object reason) : base("messaging_disconnected")
        {
            this.reason = reason != null ? Convert.ToString(reason, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the client receive a message from messaging.
    /// </summary>
    public class MessagingMessageReceivedEvent : ESEventBase
    {
        public string message;

        public MessagingMessageReceivedEvent(
            object message) : base("messaging_message_received")
        {
            this.message = message != null ? Convert.ToString(message, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the client receive a message from web-sockets (not custom message server) through fallback.
    /// </summary>
    public class FallbackMessagingMessageReceivedEvent : ESEventBase
    {
        public string message;

        public FallbackMessagingMessageReceivedEvent(
            object message) : base("fallback_messaging_message_received")
        {
            this.message = message != null ? Convert.ToString(message, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when fallback messaging is activated.
    /// </summary>
    public class FallbackMessagingActivatedEvent : ESEventBase
    {
        public string failconnectionattempcount;

        public FallbackMessagingActivatedEvent(
            object failconnectionattempcount) : base("fallback_messaging_activated")
        {
            this.failconnectionattempcount = failconnectionattempcount != null ? Convert.ToString(failconnectionattempcount, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when fallback messaging is dEactivated.
    /// </summary>
    public class FallbackMessagingDeactivatedEvent : ESEventBase
    {
        public string failconnectionattempcount;

        public FallbackMessagingDeactivatedEvent(
            object failconnectionattempcount) : base("fallback_messaging_deactivated")
        {
            this.failconnectionattempcount = failconnectionattempcount != null ? Convert.ToString(failconnectionattempcount, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the player clicks on popup button.
    /// </summary>
    public class ChallengesShowroomPopupButtonClickEvent : ESEventBase
    {
        public string target;

        public ChallengesShowroomPopupButtonClickEvent(
            object target) : base("challenges_showroom_popup_button_click")
        {
            this.target = target != null ? Convert.ToString(target, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the player sees successfully Badges Tab.
    /// </summary>
    public class ChallengesShowroomBadgesTabImpressionSuccessEvent : ESEventBase
    {
        public ChallengesShowroomBadgesTabImpressionSuccessEvent() : base("challenges_showroom_badges_tab_impression_success")
        {
        }
    }

    /// <summary>
    /// The event sent when the player show failed Badges Tab.
    /// </summary>
    public class ChallengesShowroomBadgesTabImpressionFailEvent : ESEventBase
    {
        public ChallengesShowroomBadgesTabImpressionFailEvent() : base("challenges_showroom_badges_tab_impression_fail")
        {
        }
    }

    /// <summary>
    /// The event sent when the player sees successfully Medals.
    /// </summary>
    public class ChallengesShowroomMedalsImpressionSuccessEvent : ESEventBase
    {
        public ChallengesShowroomMedalsImpressionSuccessEvent() : base("challenges_showroom_medals_impression_success")
        {
        }
    }

    /// <summary>
    /// The event sent when the player show failed Medals
    /// </summary>
    public class ChallengesShowroomMedalsImpressionFailEvent : ESEventBase
    {
        public ChallengesShowroomMedalsImpressionFailEvent() : base("challenges_showroom_medals_impression_fail")
        {
        }
    }

    /// <summary>
    /// The event sent when the player sees successfully Badges Daily level.
    /// </summary>
    public class ChallengesShowroomBadgesDailyImpressionSuccessEvent : ESEventBase
    {
        public ChallengesShowroomBadgesDailyImpressionSuccessEvent() : base("challenges_showroom_badges_daily_impression_success")
        {
        }
    }

    /// <summary>
    /// The event sent when the player show failed Badges Daily level
    /// </summary>
    public class ChallengesShowroomBadgesDailyImpressionFailEvent : ESEventBase
    {
        public ChallengesShowroomBadgesDailyImpressionFailEvent() : base("challenges_showroom_badges_daily_impression_fail")
        {
        }
    }

    /// <summary>
    /// The event sent when the player sees successfully Badges Explorer level.
    /// </summary>
    public class ChallengesShowroomBadgesExplorerImpressionSuccessEvent : ESEventBase
    {
        public ChallengesShowroomBadgesExplorerImpressionSuccessEvent() : base("challenges_showroom_badges_explorer_impression_success")
        {
        }
    }

    /// <summary>
    /// The event sent when the player show failed Badges Explorer level
    /// </summary>
    public class ChallengesShowroomBadgesExplorerImpressionFailEvent : ESEventBase
    {
        public ChallengesShowroomBadgesExplorerImpressionFailEvent() : base("challenges_showroom_badges_explorer_impression_fail")
        {
        }
    }

    /// <summary>
    /// The event sent when the player sees successfully Badges Power level.
    /// </summary>
    public class ChallengesShowroomBadgesPowerImpressionSuccessEvent : ESEventBase
    {
        public ChallengesShowroomBadgesPowerImpressionSuccessEvent() : base("challenges_showroom_badges_power_impression_success")
        {
        }
    }

    /// <summary>
    /// The event sent when the player show failed Badges Power level
    /// </summary>
    public class ChallengesShowroomBadgesPowerImpressionFailEvent : ESEventBase
    {
        public ChallengesShowroomBadgesPowerImpressionFailEvent() : base("challenges_showroom_badges_power_impression_fail")
        {
        }
    }

    /// <summary>
    /// The event sent when the player sees successfully Badges Master level.
    /// </summary>
    public class ChallengesShowroomBadgesMasterImpressionSuccessEvent : ESEventBase
    {
        public ChallengesShowroomBadgesMasterImpressionSuccessEvent() : base("challenges_showroom_badges_master_impression_success")
        {
        }
    }

    /// <summary>
    /// The event sent when the player show failed Badges Master level
    /// </summary>
    public class ChallengesShowroomBadgesMasterImpressionFailEvent : ESEventBase
    {
        public ChallengesShowroomBadgesMasterImpressionFailEvent() : base("challenges_showroom_badges_master_impression_fail")
        {
        }
    }

    /// <summary>
    /// The event sent when the player sees successfully Badges Special level.
    /// </summary>
    public class ChallengesShowroomBadgesSpecialImpressionSuccessEvent : ESEventBase
    {
        public ChallengesShowroomBadgesSpecialImpressionSuccessEvent() : base("challenges_showroom_badges_special_impression_success")
        {
        }
    }

    /// <summary>
    /// The event sent when the player show failed Badges Special level
    /// </summary>
    public class ChallengesShowroomBadgesSpecialImpressionFailEvent : ESEventBase
    {
        public ChallengesShowroomBadgesSpecialImpressionFailEvent() : base("challenges_showroom_badges_special_impression_fail")
        {
        }
    }

    /// <summary>
    /// The event sent when the player total amount challenges data.
    /// </summary>
    public class ChallengesShowroomTotalAmountEvent : ESEventBase
    {
        public string challenge;

        public string amount;

        public ChallengesShowroomTotalAmountEvent(
            object challenge,
            object amount) : base("challenges_showroom_total_amount")
        {
            this.challenge = challenge != null ? Convert.ToString(challenge, CultureInfo.InvariantCulture) : null;
            this.amount = amount != null ? Convert.ToString(amount, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the player requested a bonus that does not exists.
    /// </summary>
    public class BonusServiceRequestedBonusNotFoundEvent : ESEventBase
    {
        public string bonusId;

        public string bonusTypeId;

        public BonusServiceRequestedBonusNotFoundEvent(
            object bonusid,
            object bonustypeid) : base("bonus_service_requested_bonus_not_found")
        {
            this.bonusId = bonusid != null ? Convert.ToString(bonusid, CultureInfo.InvariantCulture) : null;
            this.bonusTypeId = bonustypeid != null ? Convert.ToString(bonustypeid, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when new machine is open by client.
    /// </summary>
    public class NewMachineEvent : ESEventBase
    {
        public string play;

        public NewMachineEvent(
            object play) : base("new_machine")
        {
            this.play = play != null ? Convert.ToString(play, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the player reached their type max bet.
    /// </summary>
    public class MaxBetEvent : ESEventBase
    {
        public string type;

        public string total_bet;

        public MaxBetEvent(
            object type,
            object totalBet) : base("max_bet")
        {
            this.type = type != null ? Convert.ToString(type, CultureInfo.InvariantCulture) : null;
            this.total_bet = totalBet != null ? Convert.ToString(totalBet, CultureInfo.InvariantCulture) : null;
        }
    }
}
