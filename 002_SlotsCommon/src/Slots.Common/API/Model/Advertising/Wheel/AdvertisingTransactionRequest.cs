/*
 * Request whose placementName and tranKey are set through the constructor; respin is optional and
 * defaults to false, so two-argument calls leave it false.
 */
namespace Slots.Common.API.Model.Advertising.Wheel
{
    public class AdvertisingTransactionRequest
    {
        public AdvertisingTransactionRequest(string placementName, string tranKey, bool respin = false)
        {
            this.placementName = placementName;
            this.tranKey = tranKey;
            this.respin = respin;
        }
          
        public string placementName { get; set; }
        public string tranKey { get; set; }
        public bool respin { get; set; }
    }
}
