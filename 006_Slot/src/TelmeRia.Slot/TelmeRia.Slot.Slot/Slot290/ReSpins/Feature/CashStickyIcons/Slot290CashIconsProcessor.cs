/*
 * Places cash sticky icons on the reel grid, one per data item, and skips any grid cell that the
 * shared icon holder already occupies. Both entry points create a control through the factory.
 * Each then sets the control's pixel position to symbol size times grid cell, registers it in the
 * holder and sets its amount. The async path then plays a sound and awaits the appear animation,
 * while the sync path puts the icon straight into its static state. Registration happens before
 * the animation starts, so a second call for the same cell made during that animation is skipped.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons.Icon;
using TelmeRia.Slot.Slot.Slot290.Utils.Sound;
using Slots.Common.Machines.Resources;


namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons
{
    public class Slot290CashIconsProcessor : ISlot290CashIconsProcessor
    {
        private readonly ISlot290SoundPlayer _soundPlayer;
        /// <summary>
        /// Shared record of occupied grid cells: CanPositionIcon reads it and PositionIcon writes
        /// to it.
        /// </summary>
        private readonly Slot290IconHolder<Slot290CashIconUiControl> _itemSceneHolder;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IReelEngine _reelEngine;

        public Slot290CashIconsProcessor(
            ISlot290SoundPlayer soundPlayer,
            Slot290IconHolder<Slot290CashIconUiControl> itemSceneHolder,
            ISlotUiControlFactory controlFactory,
            IReelEngine reelEngine)
        {
            _soundPlayer = soundPlayer;
            _itemSceneHolder = itemSceneHolder;
            _controlFactory = controlFactory;
            _reelEngine = reelEngine;
        }

        public async Task ProcessIconsAsync(Slot290CashIconData data, CancellationToken token)
        {
            if (CanPositionIcon(data.Position))
            {
                var sticky = await _controlFactory
                    .CreateAndInitializeAsync<Slot290CashIconUiControl>(token);
                // A token cancelled while the control was being created stops here, so that icon
                // is never registered in the holder.
                token.ThrowIfCancellationRequested();

                PositionIcon(sticky, data);
                _soundPlayer.PlaySound();
                await sticky.AppearAsync(data.IsLast, token);
            }
        }

        public void ProcessIcons(Slot290CashIconData data)
        {
            if (CanPositionIcon(data.Position))
            {
                var sticky = _controlFactory
                    .CreateAndInitialize<Slot290CashIconUiControl>();

                PositionIcon(sticky, data);
                sticky.Static(data.IsLast);
            }
        }

        private bool CanPositionIcon(Monosyne.Point position)
        {
            return !_itemSceneHolder.Exist(position);
        }

        private void PositionIcon(Slot290CashIconUiControl icon, Slot290CashIconData data)
        {
            // Cell to pixels: with a symbol size of (200, 150), cell (2, 1) is placed at (400,
            // 150).
            var itemSize = _reelEngine.ReelConfig.SymbolSize;
            var iconPosition = data.Position;

            icon.TransformModel.Position =
                new Monosyne.Vector2D(itemSize.X * iconPosition.X, itemSize.Y * iconPosition.Y);

            _itemSceneHolder.AddIcon(data.Position, icon);
            icon.SetAmount(data.Value);
        }
    }
}
