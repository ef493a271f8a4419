/*
 * Declares four impression events, each a subclass of ESEventBase that passes a fixed event name
 * to the base constructor and stores its arguments as invariant-culture strings, keeping null as
 * null. The three challenge-related events have the same fields and constructor shape and differ
 * only in that name, while the medal event records a count and whether it was shared.
 */
using EventStreaming;
using System;
using System.Globalization;


namespace Slots.Common.Analytics.EventStreaming.Events
{
    /// <summary>
    /// The event sent when the player receives the toasts on AutomationChallenges
    /// </summary>
    
    public class ChallengeCompleteShowImpressionEvent : ESEventBase
    {
        /// <summary>
        /// The constructor parameter is also named type, so the assignment below needs this. to
        /// reach the field.
        /// </summary>
        public string type;

        /// <summary>
        /// Unlike the other snake_case fields, this one is camelCase, and it is filled from the
        /// lowercase parameter challengeid.
        /// </summary>
        public string challengeId;

        public string can_be_shown;

        public ChallengeCompleteShowImpressionEvent(
            object type,
            object challengeid,
            object canBeShown) : base("challenge_complete_show_impression")
        {
            this.type = type != null ? Convert.ToString(type, CultureInfo.InvariantCulture) : null;
            this.challengeId = challengeid != null ? Convert.ToString(challengeid, CultureInfo.InvariantCulture) : null;
            // A bool argument converts to "True" or "False", so passing false stores "False", not
            // "false".
            this.can_be_shown = canBeShown != null ? Convert.ToString(canBeShown, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the player receives the toasts on automationChallenges for impression
    /// </summary>
    
    public class ToasterShowImpressionEvent : ESEventBase
    {
        public string type;

        public string challengeId;

        public string can_be_shown;

        /// <summary>
        /// This has the same fields and conversion as ChallengeCompleteShowImpressionEvent; only
        /// the name sent to the base differs.
        /// </summary>
        public ToasterShowImpressionEvent(
            object type,
            object challengeid,
            object canBeShown) : base("toaster_show_impression")
        {
            this.type = type != null ? Convert.ToString(type, CultureInfo.InvariantCulture) : null;
            this.challengeId = challengeid != null ? Convert.ToString(challengeid, CultureInfo.InvariantCulture) : null;
            this.can_be_shown = canBeShown != null ? Convert.ToString(canBeShown, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the player receives the toasts on automationChallenges impression
    /// </summary>
    
    public class IndicatorShowImpressionEvent : ESEventBase
    {
        public string type;

        public string challengeId;

        public string can_be_shown;

        public IndicatorShowImpressionEvent(
            object type,
            object challengeid,
            object canBeShown) : base("indicator_show_impression")
        {
            this.type = type != null ? Convert.ToString(type, CultureInfo.InvariantCulture) : null;
            this.challengeId = challengeid != null ? Convert.ToString(challengeid, CultureInfo.InvariantCulture) : null;
            this.can_be_shown = canBeShown != null ? Convert.ToString(canBeShown, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the player sees a new medal.
    /// </summary>
    
    public class NewMedalImpressionEvent : ESEventBase
    {
        public string medal_count;

        public string was_shared;

        /// <summary>
        /// For medalCount 3 and wasShared true, the fields become "3" and "True". A null for either
        /// leaves that field null instead of the empty string that Convert.ToString would give.
        /// </summary>
        public NewMedalImpressionEvent(
            object medalCount,
            object wasShared) : base("new_medal_impression")
        {
            this.medal_count = medalCount != null ? Convert.ToString(medalCount, CultureInfo.InvariantCulture) : null;
            this.was_shared = wasShared != null ? Convert.ToString(wasShared, CultureInfo.InvariantCulture) : null;
        }
    }
}
