namespace TelmeRia.Slot.Slot.Slot361.Api.ApiService
{
    /// <summary>Slot361's MaaS routes (the names the other MaaS machines use, and that Slot361DeSyncProcessor reads).</summary>
    public static class Slot361MaasRouteConstants
    {
        public const string START = "start";
        public const string SPIN = "spin";
        public const string FREE_SPIN = "freeSpin";
    }
}
