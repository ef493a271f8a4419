/*
 * Recovery check result that adds a need-recover flag and a bonus type to BaseResponse.
 */
using Slots.Common.Network;

namespace Slots.Common.API.Model.Bonus
{
    public class BonusRecoveryResponse : BaseResponse
    {
        public bool NeedRecover { get; set; }
        public string BonusType { get; set; }
    }
}
