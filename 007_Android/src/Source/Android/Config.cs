namespace Pras
{
    public class Config
    {
        public readonly string StageName;
        public readonly string AdvertisingId;

        /// <param name="stageName">Stage name, PROD by default</param>
        /// <param name="advertisingId">Advertising Id of the device</param>
        public Config(
            string stageName = "PROD",
            string advertisingId = null)
        {
            StageName = stageName;
            AdvertisingId = advertisingId;
        }
    }
}
