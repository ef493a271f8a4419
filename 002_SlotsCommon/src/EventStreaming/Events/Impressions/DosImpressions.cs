/*
 * Event payloads for DOS flows, each passing a fixed event name to ESEventBase and keeping its
 * data in public string fields. Constructors accept plain objects and store each one's ToString
 * result, or null when the argument is null, so numbers, enums and strings can be passed alike.
 */
using Slots.Common.Analytics.EventStreaming.Enums;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    public class DosImpressionSuccessEvent : global::EventStreaming.ESEventBase
    {
        public string dos_token;

        /// <summary>
        /// The token is stored as text, so an int token 42 is stored as "42".
        /// </summary>
        public DosImpressionSuccessEvent(object dosToken) : base("DOS_impression_success")
        {
            dos_token = dosToken != null ? dosToken.ToString() : null;
        }
    }

    /// <summary>
    /// Mirrors the success event but is sent under DOS_impression_fail.
    /// </summary>
    public class DosImpressionFailEvent : global::EventStreaming.ESEventBase
    {
        public string dos_token;
      
        public DosImpressionFailEvent(object dosToken) : base("DOS_impression_fail")
        {
            dos_token = dosToken != null ? dosToken.ToString() : null;
        }
    }

    public class DosUserBetActionEvent : global::EventStreaming.ESEventBase
    {
        public string dos_token;
        public string user_bet_action;
        public string step_number;

        /// <summary>
        /// The bet action and step number are converted the same way; for example, stepNumber 3
        /// becomes "3".
        /// </summary>
        public DosUserBetActionEvent(object dosToken, object userBetAction, object stepNumber)
            : base("DOS_user_bet_action")
        {
            dos_token = dosToken != null ? dosToken.ToString() : null;
            user_bet_action = userBetAction != null ? userBetAction.ToString() : null;
            step_number = stepNumber != null ? stepNumber.ToString() : null;
        }
    }

    /// <summary>
    /// Reports the outcome of a bet action, including any reward, its quantity and its cost as
    /// text.
    /// </summary>
    public class DosUserBetActionResultEvent : global::EventStreaming.ESEventBase
    {
        public string dos_token;
        public string user_action;
        public string step_number;
        public string user_get_reward;
        public string user_get_reward_quantity;
        public string user_get_reward_cost;

        /// <summary>
        /// Each of the six arguments may be null independently; a null one leaves only its own
        /// field null.
        /// </summary>
        public DosUserBetActionResultEvent(object dosToken, object userAction, object stepNumber, object userGetReward, object userGetRewardQuantity, object userGetRewardCost)
            : base("DOS_user_bet_action_result")
        {
            dos_token = dosToken != null ? dosToken.ToString() : null;
            user_action = userAction != null ? userAction.ToString() : null;
            step_number = stepNumber != null ? stepNumber.ToString() : null;
            user_get_reward = userGetReward != null ? userGetReward.ToString() : null;
            user_get_reward_quantity = userGetRewardQuantity != null ? userGetRewardQuantity.ToString() : null;
            user_get_reward_cost = userGetRewardCost != null ? userGetRewardCost.ToString() : null;
        }
    }

    public class DosDisplayInClientEvent : global::EventStreaming.ESEventBase
    {
        public string ts;

        /// <summary>
        /// The parameter shares the field's name, so the assignment needs this.ts.
        /// </summary>
        public DosDisplayInClientEvent(object ts)
            : base("DOS_display_in_client")
        {
            this.ts = ts != null ? ts.ToString() : null;
        }
    }
}
