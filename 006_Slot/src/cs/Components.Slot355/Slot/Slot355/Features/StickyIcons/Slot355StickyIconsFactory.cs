/*
 * Creates sticky icon controls for a list of flat positions concurrently. Each control is built
 * through the UI control factory and placed at the spot the holder position provider gives for its
 * position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
namespace TelmeRia.Slot.Slot.Slot355.Features.StickyIcons
{
    public class Slot355StickyIconsFactory
    {
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly Slot355IconsHolderPositionProvider _iconsHolderPositionProvider;

        public Slot355StickyIconsFactory(
            ISlotUiControlFactory slotUiControlFactory,
            Slot355IconsHolderPositionProvider iconsHolderPositionProvider)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _iconsHolderPositionProvider = iconsHolderPositionProvider;
        }

        public async Task<List<T>> CreateStickyIconsAsync<T>(IList<int> positions, CancellationToken token)
            where T : Slot355StickyIconUiControl
        {
            try
            {
                // Task.WhenAll keeps the order of positions in its results, so the list lines up
                // index by index with the input. Cancellation returns an empty list instead of
                // throwing; other exceptions reach the caller.
                return (await Task.WhenAll(positions.Select(i => CreateStickyIconAsync<T>(i, token))).WithCancellation(token)).ToList();
            }
            catch (OperationCanceledException)
            {
                return new List<T>();
            }
        }

        private async Task<T> CreateStickyIconAsync<T>(int position, CancellationToken token)
            where T : Slot355StickyIconUiControl
        {
            var node = await _slotUiControlFactory.CreateAndInitializeAsync<T>(token).WithCancellation(token);
            node.TransformModel.Position = _iconsHolderPositionProvider.GetHolderPosition(position);
            return node;
        }
    }
}
