/*
 * Offer trigger with type, cooldown period and timestamp, and a threshold value.
 */
namespace Slots.Common.API.Model.PersonalOffer
{
    public class Trigger
    {
        public TriggerTypeDto triggerType { get; set; }
        /// <summary>
        /// The cooldown period is a long while coolDownTs is a string, so the two are stored in
        /// different forms.
        /// </summary>
        public long coolDownPeriod { get; set; }
        public string coolDownTs { get; set; }
        public int value { get; set; }
    }
}
