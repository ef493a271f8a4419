/*
 * Vault promocode entry that reports PromocodeType.Vault2 and turns the model's remaining seconds
 * into a local end time.
 */
using System;
using Slots.Common.API.Model.Promocodes;

namespace Slots.Common.Entities.Inbox.Promocodes
{
    public sealed class Vault2PromocodeEntity : PromocodeWithBgEntity
    {
        public override PromocodeType PromoType => PromocodeType.Vault2;
        public DateTime EndTime { get; }
        public Vault2PromocodeEntity(Promocode promocode, string userFirstName) : base(promocode, userFirstName)
        {
            // Fixed at construction: 90 seconds gives now plus 90 s; zero or negative gives
            // default DateTime.
            EndTime = promocode.timeToFinishInSec <= 0 ? default : DateTime.Now.AddSeconds(promocode.timeToFinishInSec);
        }
    }
}
