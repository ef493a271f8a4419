namespace Slots.Common.API.Model.RewardRules
{
    /// <summary>
    /// The reward rules server's answer about the machines a package rewards (IRewardRulesApi.GetRewardedMachinesAsync).
    /// </summary>
    public class RewardedMachinesResponse
    {
    }
}
