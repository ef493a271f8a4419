namespace Slots.Common.API.Model.RewardRules
{
    /// <summary>The spin info request of the reward rules server for one machine.</summary>
    public class SpinInfoRequest
    {
        public int machineId;
    }

    /// <summary>The spin info request of a bundle's reward rule for one machine.</summary>
    public class BundlesSpinInfoRequest
    {
        public int ruleId;
        public int machineId;
    }

    /// <summary>The request for the machines that a reward rule package rewards: the master package's type.</summary>
    public class RewardedMachinesRequest
    {
        public string masterpackage;
    }
}
