namespace Slots.Common.MachinePurchase
{
    /// <summary>
    /// A machine feature the user owns on a machine, and how long it still lasts.
    /// </summary>
    public class MachineFeatureUserState
    {
        public string Id { get; set; }
        public int MachineId { get; set; }
        public long RemainingMillis { get; set; }
        public MachineFeatureSetting MachineFeatureSetting { get; set; }
    }
}
