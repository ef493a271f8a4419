/*
 * Tracks per-offer cooldowns grouped by trigger type, so offers shown recently can be left out
 * when a trigger fires again. RegisterCooldowns rebuilds the whole table from offer definitions.
 * RegisterActiveOffer restarts an offer's cooldowns once it becomes active.
 * GetOfferWithoutActiveCooldownIds filters a trigger's candidate offers against the table. The
 * table has no locking of its own.
 */
namespace Slots.Common.Lobby
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    using Slots.Common.API.Model.PersonalOffer;

    public class PersonalOffersCooldownController
    {
        /// <summary>
        /// One list per trigger type; an offer with triggers of several types appears in several
        /// lists, and each entry keeps its own end date.
        /// </summary>
        private readonly Dictionary<TriggerType, List<CooldownInfo>> _cooldownsByTriggers = new Dictionary<TriggerType, List<CooldownInfo>>();

        public void RegisterCooldowns(IEnumerable<UserOffer> offers)
        {
            // Clearing first makes each call a full replacement, so offers missing from the new
            // set lose their cooldowns.
            Clear();

            foreach (var offer in offers)
            {
                foreach (var trigger in offer.Triggers)
                {
                    var offerId = offer.offerId;
                    // coolDownPeriod is read as minutes, e.g. 30 gives a 30-minute duration; the
                    // end date comes from the server timestamp and is null when none is set.
                    var coolDown = TimeSpan.FromMinutes(trigger.coolDownPeriod);
                    var endTime = ToDateTime(trigger.coolDownTs);
                    var triggerType = trigger.triggerType.triggerType;

                    var cooldownInfo = new CooldownInfo(endTime, coolDown, offerId);

                    List<CooldownInfo> cooldowns;
                    // The null check lets a null list stored under a key be replaced by a new list
                    // instead of being added to.
                    if (_cooldownsByTriggers.TryGetValue(triggerType, out cooldowns) && cooldowns != null)
                    {
                        cooldowns.Add(cooldownInfo);
                    }
                    else
                    {
                        _cooldownsByTriggers[triggerType] = new List<CooldownInfo> {cooldownInfo};
                    }
                }
            }
        }

        public void RegisterActiveOffer(GameOffer offer)
        {
            // Restarts every entry for this offer under all trigger types, so with a 30-minute
            // period and now at 12:00 the offer stays excluded until 12:30.
            var cooldowns = _cooldownsByTriggers.SelectMany(c => c.Value).Where(c => c.OfferId == offer.offerId);
            foreach (var cooldown in cooldowns) {
                cooldown.EndDate = DateTime.Now.Add(cooldown.Duration);
            }
        }

        public IEnumerable<int> GetOfferWithoutActiveCooldownIds(TriggerType triggerType, IEnumerable<UserOffer> offers)
        {
            List<CooldownInfo> cooldowns;
            if (_cooldownsByTriggers.TryGetValue(triggerType, out cooldowns) && cooldowns != null)
            {
                // An inner join, so an offer with no cooldown entry under this trigger is dropped,
                // and an offer listed twice under it can be returned twice. An entry passes when
                // its end date is null or already past. The query is lazy, so DateTime.Now is read
                // when the caller enumerates it.
                return offers.Join(cooldowns, o => o.offerId, c => c.OfferId, (offer, cooldown) => new {offer, cooldown})
                              .Where(a => a.cooldown.EndDate == null || a.cooldown.EndDate < DateTime.Now)
                              .Select(a => a.offer.offerId);
            }

            // With no cooldowns registered for the trigger, every candidate passes.
            return offers.Select(o => o.offerId);
        }

        public void Clear()
        {
            _cooldownsByTriggers.Clear();
        }

        /// <summary>
        /// Reads coolDownTs as Unix seconds and converts it to local time. Blank, unparsable or
        /// below-one values give null, which counts as no running cooldown. For example, "3600"
        /// becomes one hour after the Unix epoch, shifted to the local zone.
        /// </summary>
        private DateTime? ToDateTime(string coolDownTs)
        {
            double unixSeconds;
            if (!string.IsNullOrWhiteSpace(coolDownTs)
                && double.TryParse(coolDownTs, out unixSeconds)
                && unixSeconds >= 1)
            {
                // This DateTime has unspecified kind, which ToLocalTime treats as UTC.
                var utcStart = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                utcStart = utcStart.AddSeconds(unixSeconds);
                var localDate = utcStart.ToLocalTime();
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }

                return localDate;
            }

            return null;
        }

        /// <summary>
        /// Mutable so that RegisterActiveOffer can move EndDate while the entry stays in its list.
        /// </summary>
        private class CooldownInfo
        {
            public int OfferId { get; set; }

            public DateTime? EndDate { get; set; }

            public TimeSpan Duration { get; set; }

            public CooldownInfo(DateTime? endDate, TimeSpan duration, int offerId)
            {
                EndDate = endDate;
                Duration = duration;
                OfferId = offerId;
            }
        }
    }
}
