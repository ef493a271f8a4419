/*
 * Holds the default Slot408 progression settings: animation ids, the trigger condition name,
 * progression ids with their server-to-integration name mapping, and a step id pattern with one
 * format placeholder.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot408.Progression;

public class Slot408ProgressionConfig : ISlot408ProgressionConfig
{
    public string AwardAnimationId { get; set; } = "stage_5";
    public string ShowHitAnimId { get; set; } = "show_increase";
    public string TriggerConditionId { get; set; } = nameof(Slot407FreeSpinsModel.IsFreeSpinsStart);
    public List<string> ProgressionIds { get; set; } = new() { "NinjaBowl" };
    public string ProgressionStepId { get; set; } = "stage_{0}";

    /// <summary>
    /// Get-only, so callers can edit its entries but cannot replace the dictionary.
    /// </summary>
    public Dictionary<string, string> ServerToIntegrationMapping { get; } = new()
    {
        { "NinjaBowl", "bowl" }
    };

    public string Win { get; set; } = "win";
    public string Reset { get; set; } = "default";
}
