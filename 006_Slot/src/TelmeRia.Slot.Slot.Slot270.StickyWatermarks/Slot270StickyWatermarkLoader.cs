/*
 * Creates sticky watermark controls for a list of dynamic icons. Each one is placed on its reel
 * cell through the icons position provider and added under a holder node whose id comes from the
 * constructor. Each control also gets the icon's value, id and cell. All controls load
 * concurrently and the result keeps input order. If loading is cancelled, the result is an empty
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot270.StickyWatermarks
{
    public class Slot270StickyWatermarkLoader : ISlot270StickyWatermarkLoader
    {
        private readonly IStageHolder _stageHolder;
        private readonly ISlotUiControlFactory _uiControlFactory;
        private readonly IReelEngine _reelEngine;
        private readonly IGraphicsSlotParams _slotParams;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly ISlotIconsPositionProvider _iconsPositionProvider;

        /// <summary>
        /// Looked up by _holderName on the first load. If no node has that id, AddChild will fail
        /// then rather than at construction.
        /// </summary>
        private readonly Lazy<ContainerNode> _holder;
        private readonly string _holderName;

        public Slot270StickyWatermarkLoader(
            IStageHolder stageHolder,
            ISlotUiControlFactory uiControlFactory,
            IReelEngine reelEngine,
            IGraphicsSlotParams slotParams,
            ISlotSceneProvider slotSceneProvider,
            ISlotIconsPositionProvider iconsPositionProvider,
            string holderName
        )
        {
            _stageHolder = stageHolder;
            _uiControlFactory = uiControlFactory;
            _reelEngine = reelEngine;
            _slotParams = slotParams;
            _slotSceneProvider = slotSceneProvider;
            _iconsPositionProvider = iconsPositionProvider;
            _holderName = holderName;
            _holder = new Lazy<ContainerNode>(GetWatermarkHolder);
        }

        private ContainerNode GetWatermarkHolder() => _slotSceneProvider.SlotScene.FindById<ContainerNode>(this._holderName);

        /// <summary>
        /// Callers must handle an empty list, since an OperationCanceledException from any icon
        /// returns no controls.
        /// </summary>
        public async Task<List<T>> LoadStickyObjectsAsync<T>(IList<DynamicIcon> icons)
            where T : Slot270StickyWatermarkUiControl
        {
            try
            {
                var loadStickyIconTasks = icons.Select(LoadStickyObjectAsync<T>);
                var loadedIcons = await Task.WhenAll(loadStickyIconTasks);
                return loadedIcons.ToList();
            }
            catch (OperationCanceledException)
            {
                return new List<T>();
            }
        }

        private async Task<T> LoadStickyObjectAsync<T>(DynamicIcon icon) where T : Slot270StickyWatermarkUiControl
        {
            // Creation uses the current stage's cancellation token.
            var uiControl = await _uiControlFactory.CreateAndInitializeAsync<T>(_stageHolder.CurrentStage.StageCancellationToken);
            // The icon's position is turned into a reel and line index using ReelCount.
            var iconIndex = icon.position.GetIndex(_slotParams.ReelCount);
            var point = new Monosyne.Point(iconIndex.Reel, iconIndex.Line);
            // X is the reel and Y is the line.
            var position = _iconsPositionProvider.GetPosition(_reelEngine, point.X, point.Y);
            uiControl.TransformModel.Position = position;
            _holder.Value.AddChild(uiControl);

            // The text needs InitializeComponents to have run, which CreateAndInitializeAsync is
            // expected to have done.
            uiControl.SetValue(icon.value);
            uiControl.IconId = icon.id;
            // Records the reel and line cell the control was placed on, read through IMovableIcon.
            uiControl.CurrentPosition = new Monosyne.Point(iconIndex.Reel, iconIndex.Line);
            return uiControl;
        }
    }
}
