/*
 * Fetches the pending connect bonuses of one kind from the bonus service, collects each one and
 * returns the sum of the amounts the service reports. The two public methods differ only in the
 * bonus type they request, and both hand the resulting list to one shared private loop. A bonus
 * whose collection throws AppException is logged and skipped, so the total counts only the bonuses
 * that were collected.
 */
using Core;
using Slots.Common.API.Model.Bonus.NewBonusDto;
using System.Linq;
using System.Threading.Tasks;
using Slots.Common.API.Model.NewBonus;
using XLog;

namespace Slots.Common.Lobby
{
    public class BonusServiceFacade
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("BonusServiceFacade");

        private readonly IBonusService _bonusService;

        public BonusServiceFacade(IBonusService bonusService)
        {
            _bonusService = bonusService;
        }

        public async Task<long> CollectOneConnectBonusesNewAsync()
        {
            var bonuses = await _bonusService.GetConnectBonusAsync(NewUserBonusType.OneConnectBonus);
            var totalBonus = await CollectBonusesNewAsync(bonuses);
            return totalBonus;
        }

        public async Task<long> CollectFbConnectBonusesNewAsync()
        {
            var bonuses = await _bonusService.GetConnectBonusAsync(NewUserBonusType.FacebookBonus);
            var totalBonus = await CollectBonusesNewAsync(bonuses);
            return totalBonus;
        }

        /// <summary>
        /// The sequence is enumerated twice: once by Count() for the log line, and once by the
        /// loop. For example, three bonuses where the calls return 100, then throw AppException,
        /// then return 250 give a total of 350.
        /// </summary>
        private async Task<long> CollectBonusesNewAsync(System.Collections.Generic.IEnumerable<ConnectBonusDto> bonuses)
        {
            Log.Info($"User has {bonuses.Count()} social rewards");

            long totalReward = 0L;
            foreach (var bonus in bonuses)
            {
                try
                {
                    Log.Info("Collection social reward #" + bonus.BonusId);
                    var amount = await _bonusService.CollectBonusWithAmountAsync(bonus.BonusId);

                    totalReward += amount;

                    Log.Info("Collection social reward " + bonus.Amount);
                }
                catch (AppException ex)
                {
                    Log.Error("Collection social reward ... FAIL", ex);
                }
            }

            return totalReward;
        }
    }
}
