/*
 * Joins a cash prize with a jackpot icon on the same cell. MergeIcons only acts when both a
 * jackpot icon and cash data exist at the position. It then removes the cash icon and passes the
 * cash value and the last flag to the jackpot icon. The decorator here runs MergeIcons after each
 * cash icon is processed, and the jackpot decorator runs it after each jackpot icon. So the merge
 * happens whichever of the two arrives second.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons.Icon;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.JackpotStickyIcons;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.JackpotStickyIcons.Icon;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashJackpotStickyIcon
{
    public class Slot290CashJackpotIconMergeProcessor
    {
        private readonly Slot290CashIconsDataProvider _cashIconsDataProvider;
        private readonly Slot290JackpotIconsHolder _jackpotIconsHolder;
        private readonly Slot290IconHolder<Slot290CashIconUiControl> _iconHolder;

        public Slot290CashJackpotIconMergeProcessor(Slot290CashIconsDataProvider cashIconsDataProvider, Slot290JackpotIconsHolder jackpotIconsHolder, Slot290IconHolder<Slot290CashIconUiControl> iconHolder)
        {
            _cashIconsDataProvider = cashIconsDataProvider;
            _jackpotIconsHolder = jackpotIconsHolder;
            _iconHolder = iconHolder;
        }

        public void MergeIcons(Point position)
        {
            Slot290JackpotIconUiControl jackpotIcon = _jackpotIconsHolder.GetIcon(position);
            Slot290CashIconData cashIconData = _cashIconsDataProvider.GetCashIcon(position);
            // If either side is missing nothing changes, and a later call for the same cell can
            // still merge.
            if (jackpotIcon != null && cashIconData != null)
            {
                // Removing the cash icon from its holder means later win effects see only the
                // jackpot icon on this cell.
                _iconHolder.RemoveIcon(position);
                jackpotIcon.SetCashIconAmount(cashIconData.Value, cashIconData.IsLast);
            }
        }
    }
    
    public class Slot290CashJackpotIconProcessorDecorator : ISlot290CashIconsProcessor
    {
        private readonly Slot290CashJackpotIconMergeProcessor _jackpotIconMergeProcessor;
        private readonly ISlot290CashIconsProcessor _decoree;

        public Slot290CashJackpotIconProcessorDecorator(Slot290CashJackpotIconMergeProcessor jackpotIconMergeProcessor, ISlot290CashIconsProcessor decoree)
        {
            _jackpotIconMergeProcessor = jackpotIconMergeProcessor;
            _decoree = decoree;
        }

        public async Task ProcessIconsAsync(Slot290CashIconData data, CancellationToken token)
        {
            // The inner processor must finish first, so the cash data and icon exist before the
            // merge looks them up.
            await _decoree.ProcessIconsAsync(data, token);
            _jackpotIconMergeProcessor.MergeIcons(data.Position);
        }

        public void ProcessIcons(Slot290CashIconData data)
        {
            _decoree.ProcessIcons(data);
            _jackpotIconMergeProcessor.MergeIcons(data.Position);
        }
    }
}
