/*
 * Exposes the bonus multiplier's duration through IDurationSkuData by reading and writing the
 * first option of its nested multiplier reward.
 */
using System.Linq;

namespace Slots.Common.API.Model.SkuData
{
    public class BonusMultiplierSkuData : IDurationSkuData
    {
        public MultiplierReward Multiplier_reward { get; set; }

        public long Duration
        {
            // A missing reward, a null options list or an empty list all read as 0.
            get => Multiplier_reward?.Options?.FirstOrDefault()?.DurationInMillis ?? 0L;
            set
            {
                // When there is no first option the write is dropped; only the first option is
                // ever changed.
                if (Multiplier_reward?.Options?.FirstOrDefault() is { } itemsToUpdate)
                {
                    itemsToUpdate.DurationInMillis = value;
                }
            }
        }
    }
}
