/*
 * Progression settings: ids for the award and hit animations, a trigger condition id, a list of
 * progression ids, a step id, and a map from server ids to integration ids.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot408.Progression
{
    public interface ISlot408ProgressionConfig
    {
        string AwardAnimationId { get; }
        string ShowHitAnimId { get; }
        string TriggerConditionId { get; }
        List<string> ProgressionIds { get; }
        string ProgressionStepId { get; }
        Dictionary<string, string> ServerToIntegrationMapping { get; }
        /// <summary>
        /// Win and Reset are the only members with setters; all the others are get-only.
        /// </summary>
        string Win { get; set; }
        string Reset { get; set; }
    }
}
