/*
 * Builds the fake reel strips shown during free spins. In super free spins they come from the fake
 * free-spin reels configured for the super mode id. Otherwise they come from the regular engine's
 * free-spin spun reels. Either set is copied into jagged arrays and passed through a shift-icons
 * preparer with the regular engine's parameters.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot278.Configuration;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot278.Icons
{
    public class Slot278FakeReelsProvider : IFakeReelsProvider
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly ISlot278Config _config;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly IMultiEngineSlotParams _slotParams;

        private readonly ICondition _isSuperFs;
        private readonly IConfigReelsPreparer _reelsPreparer;

        public Slot278FakeReelsProvider(IConditionProvider conditionProvider,
                                        ISlot278Config config,
                                        IMultiGameConfig multiGameConfig,
                                        IMultiEngineSlotParams slotParams)
        {
            _conditionProvider = conditionProvider;
            _config = config;
            _multiGameConfig = multiGameConfig;
            _slotParams = slotParams;

            // The condition is resolved once by name and checked on each GetFakeReels call.
            _isSuperFs = _conditionProvider.GetCondition<ICondition>("IsSuperFreeSpins");
            _reelsPreparer = new ShiftIconsConfigReelsPreparer();
        }

        public List<List<int>> GetFakeReels()
        {
            int[][] reels;
            if (_isSuperFs.IsSatisfied())
            {
                reels = _config.FakeReelsConfig
                    .FakeFreeSpinReels[_config.SuperFreeSpinsModeId]
                    .Select(i => i.ToArray())
                    .ToArray();
            }
            else
            {
                reels = _multiGameConfig.GameConfigs[_config.RegularEngineIndex].FreeSpinConfig.SpinedReels.Select(r => r.ToArray()).ToArray();
            }

            // Both branches are prepared against the regular engine's parameters.
            return _reelsPreparer.PrepareReels(reels, _slotParams.Params[_config.RegularEngineIndex]);
        }
    }
}
