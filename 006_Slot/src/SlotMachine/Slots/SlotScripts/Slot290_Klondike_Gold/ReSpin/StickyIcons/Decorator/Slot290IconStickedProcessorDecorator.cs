/*
 * Guards a sticky icon processor so it only handles positions not already held as sticky icons.
 * Positions that are already held return a completed task at once.
 */
using Monosyne;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons.Decorator
{
    public class Slot290IconStickedProcessorDecorator : ISlot290StickyIconProcessor
    {
        private readonly ISlot290StickyIconProcessor _decoree;
        private readonly Slot290StickyIconsHolder _iconHolder;

        public Slot290IconStickedProcessorDecorator(ISlot290StickyIconProcessor decoree,
            Slot290StickyIconsHolder iconHolder)
        {
            _decoree = decoree;
            _iconHolder = iconHolder;
        }

        public Task ProcessIconAsync(Point position, CancellationToken token)
        {
            if (!_iconHolder.IsExist(position))
            {
                return _decoree.ProcessIconAsync(position, token);
            }

            return Task.CompletedTask;
        }
    }
}
