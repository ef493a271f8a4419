namespace Slots.Common.API.Model.Advertising.Wheel
{
    public class AdvertisingWheelRewardConfigRequest : AuthenticatedRequest
    {
#pragma warning disable 169
// solves warnings issue for variables which use in another dll
        public string tranKey;
#pragma warning restore 169
    }
}
