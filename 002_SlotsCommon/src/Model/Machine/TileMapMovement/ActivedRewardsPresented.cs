/*
 * Declares its types in the Machine.Rewards namespace; the request sends a public machineId field.
 */
#pragma warning disable 1591

namespace Slots.Common.API.Model.Machine.Rewards
{
    public class ActiveRewardsPresentedRequest
    {
        public int machineId;
    }
    
    /// <summary>
    /// The response nests a DTO under a property that has the same name as the DTO's boolean.
    /// </summary>
    public class ActiveRewardsPresentedResponse
    {
        public ActiveRewardsPresentedDto MachineContainsFeature { get; set; }
    }

    public class ActiveRewardsPresentedDto
    {
        public bool MachineContainsFeature { get; set; }
    }

    /// <summary>
    /// Carries only a boolean status.
    /// </summary>
    public class SharedSlotActiveFeatureResponse
    {
        public bool Status { get; set; }
    }
}
#pragma warning restore 1591
