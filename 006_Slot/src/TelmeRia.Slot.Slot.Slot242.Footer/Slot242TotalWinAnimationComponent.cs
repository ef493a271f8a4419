/*
 * Writes the respin total into the footer. Run does nothing unless the current or the previous
 * response has respins. Otherwise it sets _respinTotalWin to the red pig win plus the super
 * jackpot win and shows it comma-separated. Base Run is not called.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot242.Popups;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot242;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot242.Footer
{
    internal class Slot242TotalWinAnimationComponent : Slot242TotalWinAnimationComponentBase
    {
        private readonly Slot242Config _slotConfig;

        public Slot242TotalWinAnimationComponent(
            IResponseProvider<SpinResponse> responseProvider,
            IBetManagerProvider betManagerProvider,
            IEventAggregator eventAggregator,
            FooterComponent footerComponent,
            Slot242Config slotConfig,
            IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(responseProvider, betManagerProvider, eventAggregator, footerComponent, faceliftFeatureChecker)
        {
            _slotConfig = slotConfig;
        }

        public override void Run(Awaiter<bool> awaiter)
        {
            // Both counts at zero means the spin is neither in respins nor just leaving them, so
            // the footer is left untouched.
            if (_responseProvider.Current.ReSpinCount == 0 && _responseProvider.Previous.ReSpinCount == 0)
            {
                return;
            }

            // Plain assignment replaces any total built up from Update messages. The red pig win
            // uses FeatureValue, while the jackpot uses TotalBet, which is TotalFeatureValue.
            _respinTotalWin = Slot242Helper.GetRedPigWin(_responseProvider.Current, MachineEnvironment.BetManager.FeatureValue);
            _respinTotalWin += Slot242Helper.GetSuperJackpotWin(_responseProvider.Current, _slotConfig.Respins.SuperJackpotProgressiveId.First(), TotalBet);
            Footer.TotalWinText.TextRenderer.Text = _respinTotalWin.ToCommaSeparatedString();
        }
    }
}
