/*
 * Pairs one sticky icon with its grid cell and a price, and forwards state changes to the icon.
 * The position and drawable index are read once from the IconIndex at construction. AddSticky and
 * RemoveSticky register and unregister the icon at that position with the shared movement
 * controller. Price is kept here and reaches the icon's text only when SetPrice is called, so
 * MultiplyPrice followed by SetPrice is the order that shows the new value.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Monosyne;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot321.StickyIcons.Icons
{
    public class Slot321StickyIconController : IDisposable
    {
        private readonly IIconMovementController _iconMovementController;
        private readonly Slot321StickyIcon _icon;

        public Point Position { get; }

        public int DrawableIndex { get; }

        public long Price { get; private set; }

        public Slot321StickyIconController(IIconMovementController iconMovementController,
            Slot321StickyIcon icon,
            IconIndex iconIndex,
            long price)
        {
            _iconMovementController = iconMovementController;
            _icon = icon;
            Position = iconIndex.AsPoint();
            DrawableIndex = iconIndex.DrawableIndex;
            Price = price;
        }

        public void AddSticky()
        {
            _iconMovementController.AddIcon(_icon, Position);
        }

        public void RemoveSticky()
        {
            // Removal passes only the position, not the icon instance.
            _iconMovementController.RemoveIcon(Position);
        }

        public void SetPrice()
        {
            _icon.SetPrice(Price);
        }

        public void MultiplyPrice(int multiplier)
        {
            // Multiplies the stored value in place. For example, 250 with multiplier 3 becomes
            // 750, while the icon keeps showing 250 until SetPrice runs.
            Price *= multiplier;
        }

        public void ToIdle()
        {
            _icon.ToIdle();
        }

        /// <summary>
        /// Returns an already completed task right after posting the "fallen" event, so awaiting it
        /// waits for no animation, and the token is unused.
        /// </summary>
        public Task ToGreyStateAsync(CancellationToken token)
        {
            _icon.ToGreyState();
            return Task.CompletedTask;
        }
        
        public void ToJackpotState(string state)
        {
            _icon.ToJackpotState(state);
        }

        public Task ToAppearAsync(CancellationToken token)
        {
            return _icon.ToAppearAsync(token);
        }

        public Task ToDisappearAsync(CancellationToken token)
        {
            return _icon.ToDisappearAsync(token);
        }

        public void Dispose()
        {
            // Disposes the icon only. It does not unregister it from the movement controller.
            _icon?.Dispose();
        }
    }
}
