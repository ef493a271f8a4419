namespace TelmeRia.Shared.Maas.Features.SkuReward
{
    // A SKU reward the server reports on a spin (the next one offered or the one just finished).
    public class SkuRewardData
    {
        public string RewardType { get; set; } = string.Empty;
    }
}
