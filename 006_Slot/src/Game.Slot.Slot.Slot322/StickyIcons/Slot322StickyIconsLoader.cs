/*
 * Loads sticky icon controls for a list of position indexes in parallel and returns them in the
 * order of the input list. The holder container is looked up by name in the slot scene on first
 * use. If cancellation interrupts the wait, every load that had already completed has its control
 * removed from the holder, and an empty list is returned instead of a partial one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot270.StickyWatermarks;
using TelmeRia.Slot.Slot.Slot322.StickyIconsModule.Ui;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot322.StickyIconsModule
{
    public partial class Slot322StickyIconsLoader : ISlot322StickyIconsLoader
    {
        /// <summary>
        /// Name constant for the sticky icon resource.
        /// </summary>
        private const string IconName = "sticky_icon";

        private readonly ISlotUiControlFactory _uiControlFactory;
        private readonly ISlotIconsPositionProvider _iconsPositionProvider;
        private readonly IGraphicsSlotParams _slotParams;
        private readonly string _holderName;
        /// <summary>
        /// Lazy defers the scene lookup by _holderName until the holder is first accessed.
        /// </summary>
        private readonly Lazy<ContainerNode> _holder;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IReelEngine _reelEngine;

        public Slot322StickyIconsLoader(string holderName,
            ISlotUiControlFactory uiControlFactory,
            ISlotIconsPositionProvider iconsPositionProvider,
            IGraphicsSlotParams slotParams,
            ISlotSceneProvider slotSceneProvider,
            IReelEngine reelEngine)
        {
            _uiControlFactory = uiControlFactory;
            _iconsPositionProvider = iconsPositionProvider;
            _slotParams = slotParams;
            _slotSceneProvider = slotSceneProvider;
            _reelEngine = reelEngine;
            _holderName = holderName;
            _holder = new Lazy<ContainerNode>(GetHolder);
        }

        public async Task<List<T>> LoadStickyIconsAsync<T>(IList<int> iconDrawIndexList, CancellationToken token) where T : Slot322StickyIconUiControl
        {
            // ToList starts every load at once and keeps the task list, so the catch block can
            // inspect each task's status.
            var loadTasks = iconDrawIndexList.Select(i => LoadStickyObjectAsync<T>(i, token)).ToList();
            try
            {
                // Task.WhenAll keeps input order, so result i belongs to iconDrawIndexList[i].
                return (await Task.WhenAll(loadTasks).WithCancellation(token)).ToList();
            }
            catch (OperationCanceledException)
            {
                // Only tasks that ran to completion have a result, so only their controls are
                // removed from the holder.
                loadTasks.Where(t => t.Status == TaskStatus.RanToCompletion).ToList().ForEach(t => _holder.Value.RemoveChild(t.Result));
                return new List<T>();
            }
        }

        private ContainerNode GetHolder()
        {
            return _slotSceneProvider.SlotScene.FindById<ContainerNode>(_holderName);
        }
    }
}
