/*
 * Vault promocode whose EndTime is fixed once, at construction, from the remaining seconds.
 */
using System;
using Monosyne;
using Slots.Common.API.Model.Promocodes;

namespace Slots.Common.Entities.Inbox.Promocodes
{
    public sealed class VaultPromocodeEntity : PromocodeWithBgEntity
    {
        public override PromocodeType PromoType => PromocodeType.Vault;
        public DateTime EndTime { get; }

        public VaultPromocodeEntity(Promocode promocode, string userFirstName)
            : base(promocode, userFirstName)
        {
            // Zero or negative seconds give default(DateTime); 600 gives ten minutes after
            // construction, on the local clock.
            EndTime = promocode.timeToFinishInSec <= 0 ? default(DateTime) : DateTime.Now.AddSeconds(promocode.timeToFinishInSec);
        }
    }
}
