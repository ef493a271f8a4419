/*
 * Drives cash-value updates for the sticky and giant cash icons on the first regular engine and
 * the animation engine. The component normally hands the feature bet to the cash icons controller.
 * When the progress state shows that super re-spins are about to start, it uses the response's
 * average bet instead.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Slot.Slot.Slot287.Config;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot287.ReSpins
{
    internal class Slot287IconsCashComponent : Slot137IconsCashComponent
    {
        private readonly IResponseProvider<SpinResponse> _spinResponse;
        private readonly Slot287CommonConfig _slotConfig;
        /// <summary>
        /// The &amp;&amp; operators bind tighter than ||, so this reads as: progress equals
        /// ProgressMaxSize, or (progress &gt;= ProgressTop and no re-spins and no free spins
        /// remain). For example, progress at ProgressTop with ReSpinCount 1 gives false unless
        /// progress is also at ProgressMaxSize.
        /// </summary>
        private bool IsBeforeSuperReSpins =>
            _spinResponse.Current.GetProgressValue(_slotConfig.GlobalProgressId) == _slotConfig.ProgressMaxSize
            || _spinResponse.Current.GetProgressValue(_slotConfig.GlobalProgressId) >= _slotConfig.ProgressTop &&
            _spinResponse.Current.ReSpinCount == 0 &&
            _spinResponse.Current.TotalFreeSpins == 0;

        public Slot287IconsCashComponent(ICashIconsController controller,
            IResponseProvider<SpinResponse> spinResponse,
            Slot287CommonConfig config,
            Slot287IconsConfig iconsConfig)
            : base(controller, 
                iconsConfig.CashStickyIconsIds.Concat(iconsConfig.GiantCashIconIds).ToArray(),
                new[]{config.RegularEngineIndexes[0], config.AnimEngineIndex})
        {
            _spinResponse = spinResponse;
            _slotConfig = config;
        }

        protected override void UpdateIcons()
        {
            var bet = BetManager.FeatureValue;
            if (IsBeforeSuperReSpins)
            {
                // The cast to long drops any fractional part of the average bet.
                bet = (long)_spinResponse.Current.GetAverageBet();
            }
                
            CashIconsController.UpdateBet(bet);
        }
    }
}
