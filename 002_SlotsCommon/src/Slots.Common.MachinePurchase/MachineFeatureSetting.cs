namespace Slots.Common.MachinePurchase
{
    /// <summary>
    /// The setting of a machine feature (server field machineFeatureSetting).
    /// </summary>
    public class MachineFeatureSetting
    {
        public string Name { get; set; }
        public long AssetId { get; set; }
        public string Type { get; set; }
    }
}
