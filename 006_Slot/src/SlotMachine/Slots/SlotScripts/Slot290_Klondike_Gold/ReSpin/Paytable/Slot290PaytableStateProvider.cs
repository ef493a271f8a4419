/*
 * Works out paytable level states from the count of upgrade icons on the current spin. The last
 * state saved in the holder limits how far the level can grow.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot290.Config.ReSpin;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Paytable
{
    public class Slot290PaytableStateProvider
    {
        private readonly Slot290ReSpinPaytableConfig _paytableConfig;
        private readonly Slot290PaytableStateHolder _stateHolder;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot290PaytableStateProvider(Slot290ReSpinPaytableConfig paytableConfig,
                                            Slot290PaytableStateHolder stateHolder,
                                            IResponseProvider<SpinResponse> responseProvider)
        {
            _paytableConfig = paytableConfig;
            _stateHolder = stateHolder;
            _responseProvider = responseProvider;
        }

        public Slot290PaytableState GetActualState()
        {
            // When no state is saved, a fresh state is computed and returned without being saved.
            if (_stateHolder.GetLast() == null)
            {
                return GetNextState();
            }

            return _stateHolder.GetLast();
        }

        public Slot290PaytableState GetNextState()
        {
            int countUpgradeIcons = CountUpgradeIcons(_responseProvider.Current);

            Slot290PaytableState lastState = _stateHolder.GetLast();
            if (lastState != null)
            {
                // The level rises by at most one per call and never falls. With last level 2, a
                // count of 5 gives 3 and a count of 1 stays at 2. With no last state, the raw
                // count becomes the level, so 2 upgrade icons give level 2.
                countUpgradeIcons = countUpgradeIcons > lastState.Level ? lastState.Level + 1 : lastState.Level;
            }

            return new Slot290PaytableState
            {
                Color = _paytableConfig.LevelToColorMapping[countUpgradeIcons].Color,
                Level = countUpgradeIcons
            };
        }

        private int CountUpgradeIcons(SpinResponse response)
        {
            // Counts every matching icon across all view reels.
            return response.ViewReels.SelectMany(r => r).Count(r => r == _paytableConfig.UpgradeIconId);
        }
    }
}
