/*
 * Works out the coin value of a chip icon from the pay table of the current start-game model, the
 * bet manager's feature value and the configured line count.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Slot.Slot390.Config;
using TelmeRia.Slot.Slot.Slot390.Model;
using Monosyne;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot390.CashIcons
{
    public class Slot390ChipsValueProvider : ISlot390ChipsValueProvider
    {
        private readonly IResponseProvider<Slot390StartGameModel> _startGameResponseProvider;
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly Slot390ParamsConfig _slotConfig;

        public Slot390ChipsValueProvider(
            IResponseProvider<Slot390StartGameModel> startGameResponseProvider,
            IBetManagerProvider betManager,
            Slot390ParamsConfig slotConfig)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _betManagerProvider = betManager;
            _slotConfig = slotConfig;
        }

        /// <summary>
        /// Looks up the first pay-table entry with this icon id and returns 0 when there is none.
        /// Otherwise the entry's first prize is scaled by bet per line: prize 10, feature value
        /// 2500 and 25 lines give 10 * 2500 / 25 = 1000. First throws if the matched entry's prizes
        /// list is empty.
        /// </summary>
        public long GetChipValue(int iconId, Point position, bool isValueCollection = false, bool isJackpot = false)
        {
            var item = _startGameResponseProvider.Current.PayTable.FirstOrDefault(x => x.id == iconId);

            if (item is null)
                return 0;

            return item.prizes.First() * _betManagerProvider.BetManager.FeatureValue / _slotConfig.LinesCount;
        }
    }
}
