/*
 * Answers chip and firework queries from game data. Chip prices come from the start-game paytable
 * and are scaled by the current feature value. Jackpot ids and firework positions come from the
 * slot's icon config, and updated chips come from the dynamic icons of the current spin response.
 * It keeps no state and reads its sources on every call, so results always follow whichever
 * response is current.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot269.Sticky;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot4;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot280.Slots.VegasFireworks.StickyIcons
{
    internal class Slot280VFChipsInfoProvider
    {
        private readonly ISlot280Slot4IconsConfig _iconsConfig;
        private readonly GameFeatureManager _betManager;
        private readonly IFireworkPositionsCalculator _calculator;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot280VFChipsInfoProvider(ISlot280Slot4IconsConfig iconsConfig, GameFeatureManager betManager,
            IFireworkPositionsCalculator calculator, IStartGameResponseProvider startGameResponseProvider,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _iconsConfig = iconsConfig;
            _betManager = betManager;
            _calculator = calculator;
            _startGameResponseProvider = startGameResponseProvider;
            _responseProvider = responseProvider;
        }

        /// <summary>
        /// Example: a first paytable prize of 5 with a feature value of 2 gives 10. An icon that is
        /// missing from the paytable gives 0 whatever the bet.
        /// </summary>
        public double GetChipValue(int iconId)
        {
            var betValue = _betManager.FeatureValue;
            return GetChipPrice(iconId) * betValue;
        }

        public double GetChipPrice(int iconId)
        {
            if (!_startGameResponseProvider.Response.Paytable.TryGetValue(iconId, out var chipInfo))
            {
                return 0;
            }

            // Only the first prize counts, and an empty prize list yields the default of 0.
            return chipInfo.Prizes.FirstOrDefault();
        }

        public int GetJackpotId(int iconId)
        {
            // Returns the icon's place in the jackpot id list, or -1 when the icon is not a
            // jackpot icon.
            return _iconsConfig.JackpotIconsIds.IndexOf(iconId);
        }

        public IList<int> GetUpdatedChips()
        {
            var dynamicIcons = _responseProvider.Current.GetDynamicIcons();

            // Dynamic icons with an id of 0 or below are left out, and only their positions are
            // returned.
            return dynamicIcons.Where(x => x.id > 0).Select(x => x.position).ToList();
        }

        public IList<int> GetFireworksPositions(List<List<int>> viewReels)
        {
            // Every firework icon found on the view reels is turned from reel and line into a flat
            // position by the calculator.
            var fwIndexes = viewReels.Find(_iconsConfig.FireworksIconsIds);
            return fwIndexes.Select(x => _calculator.GetPosition(x.Reel, x.Line)).ToList();
        }
    }
}
