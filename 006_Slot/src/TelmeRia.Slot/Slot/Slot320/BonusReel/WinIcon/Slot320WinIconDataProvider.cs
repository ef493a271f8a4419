/*
 * Gathers what a win icon shows: the size from the held bonus reel state, the prize state from the
 * icon in the second row of the last response column, and the win amount and free spins count from
 * the bonus reel data provider.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot320.Configs;

namespace TelmeRia.Slot.Slot.Slot320.BonusReel.WinIcon
{
    public class Slot320WinIconDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot320BonusWheelIconConfig _wheelIconConfig;
        private readonly Slot320BonusStateHolder _stateHolder;
        private readonly Slot320BonusReelDataProvider _bonusReelDataProvider;
        

        public Slot320WinIconDataProvider(
            IResponseProvider<SpinResponse> responseProvider,
            Slot320BonusWheelIconConfig wheelIconConfig,
            Slot320BonusStateHolder stateHolder,
            Slot320BonusReelDataProvider bonusReelDataProvider)
        {
            _responseProvider = responseProvider;
            _wheelIconConfig = wheelIconConfig;
            _stateHolder = stateHolder;
            _bonusReelDataProvider = bonusReelDataProvider;
        }

        public Slot320WinIconDto GetData()
        {
            Slot320WinIconDto data = new Slot320WinIconDto();
            Slot320ReSpinState state = _stateHolder.GetState();
            var lastColumn = _responseProvider.Current.ViewReels.Last();
            // Index 1 is the second row, so the last column needs at least two rows.
            var icon = lastColumn[1];
            
            // Missing keys leave Size or State null instead of throwing; a null Size is then
            // passed to the factory as the resource argument.
            if (_wheelIconConfig.WheelIconsSizes.ContainsKey(state.BonusReelState))
            {
                data.Size = _wheelIconConfig.WheelIconsSizes[state.BonusReelState];
            }

            if (_wheelIconConfig.WheelIconStates.ContainsKey(icon))
            {
                data.State = _wheelIconConfig.WheelIconStates[icon];
            }

            data.Amount = _bonusReelDataProvider.GetWinAmount();
            data.FreeSpinsCount = _bonusReelDataProvider.GetFreeSpins();
            
            return data;
        }
    }
}
