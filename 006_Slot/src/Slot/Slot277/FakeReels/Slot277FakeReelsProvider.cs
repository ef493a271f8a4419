/*
 * Returns fake reel lists from configuration, choosing among conditions in a fixed order. The
 * IsDynamicFakeReels condition is checked first, then IsCurrentlyFreeSpins; if neither holds, the
 * regular config is used. Free-spin lists are chosen by the current response's free-spin mode id.
 * Dynamic lists are chosen by the total-bet multiplier's value, falling back to the free-spin
 * lists. Every list taken from configuration is passed through Transpose before it is returned.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.FreeSpins;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Regular;
using TelmeRia.Shared.Slot.TotalBetMultiplier;

namespace TelmeRia.Slot.Slot.Slot277.FakeReels
{
    public class Slot277FakeReelsProvider : IFakeReelsProvider
    {
        #region Fields

        private readonly Slot277FreeSpinsConfig _freeSpinConfig;
        private readonly Slot277RegularConfig _regularConfig;
        private readonly ITotalBetMultiplierService _multiplierService;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ICondition _isDynamicFakeReels;
        private readonly ICondition _isCurrentlyFreeSpins;

        #endregion

        #region Properties

        /// <summary>
        /// Read fresh on each access, so it reflects whichever response is current when a reel list
        /// is requested.
        /// </summary>
        private SpinResponse CurrentResponse => _responseProvider.Current;

        #endregion

        #region Constructor

        public Slot277FakeReelsProvider(Slot277FreeSpinsConfig          freeSpinConfig,
                                        Slot277RegularConfig            regularConfig,
                                        ITotalBetMultiplierService      multiplierService,
                                        IResponseProvider<SpinResponse> responseProvider,
                                        IConditionProvider              conditionProvider)
        {
            _freeSpinConfig  = freeSpinConfig;
            _regularConfig   = regularConfig;
            _multiplierService = multiplierService;
            _responseProvider = responseProvider;

            _isDynamicFakeReels   = conditionProvider.GetCondition<ICondition>("IsDynamicFakeReels");
            _isCurrentlyFreeSpins = conditionProvider.GetCondition<ICondition>("IsCurrentlyFreeSpins");
        }

        #endregion

        #region Public Methods

        public List<List<int>> GetFakeReels()
        {
            // Checked before the free-spin condition, so when both hold the dynamic path is used.
            if (_isDynamicFakeReels.IsSatisfied())
            {
                return GetCurrentDynamicFakeReels();
            }

            if (_isCurrentlyFreeSpins.IsSatisfied())
            {
                return GetFreeSpinTypeFakeReels();
            }

            return GetRegularFakeReels();
        }

        private List<List<int>> GetFreeSpinTypeFakeReels()
        {
            int freeSpinModeId = CurrentResponse.freeSpinModeId;

            // First throws InvalidOperationException when no configured free-spin type matches the
            // mode id; the current response must also be non-null.
            return _freeSpinConfig.FreeSpinsTypes.First(i => i.FreeSpinsType == freeSpinModeId)
                                  .FakeReels.Transpose();
        }

        private List<List<int>> GetRegularFakeReels()
        {
            return _regularConfig.FakeReels.Transpose();
        }

        private List<List<int>> GetCurrentDynamicFakeReels()
        {
            TotalBetMultiplierModel multiplier = _multiplierService.GetMultiplier();

            // When the multiplier equals TotalBetMultiplierModel.Empty, the free-spin-type lists
            // are returned instead.
            if (multiplier != TotalBetMultiplierModel.Empty)
            {
                // The multiplier value selects the wild pack by wild count, so a multiplier of 3
                // picks the pack whose WildsCount is 3; if none matches, First throws.
                return _freeSpinConfig.WildPackFakeReels.First(f => f.WildsCount == multiplier.Multiplier)
                                      .FakeReels.Transpose();
            }

            return GetFreeSpinTypeFakeReels();
        }

        #endregion
    }
}
