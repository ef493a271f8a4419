/*
 * Creates one scatter pick item for each given icon position. Each item is placed on the reel grid
 * and added under the scene's "ScatterPickHolder" node. All items load concurrently, and the
 * returned list keeps the input order. If loading is cancelled, the list is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot270.ScatterGame
{
    public class Slot270ScatterGameObjectLoader : IScatterGameObjectLoader
    {
        private readonly IStageHolder _stageHolder;
        private readonly ISlotUiControlFactory _uiControlFactory;
        private readonly IReelEngine _reelEngine;
        private readonly IGraphicsSlotParams _slotParams;

        /// <summary>
        /// The holder node is found by id on the first load, not at construction.
        /// </summary>
        private readonly Lazy<ContainerNode> _holder;

        public Slot270ScatterGameObjectLoader(
            IStageHolder stageHolder,
            ISlotUiControlFactory uiControlFactory,
            IReelEngine reelEngine,
            IGraphicsSlotParams slotParams,
            ISlotSceneProvider slotSceneProvider)
        {
            _stageHolder = stageHolder;
            _uiControlFactory = uiControlFactory;
            _reelEngine = reelEngine;
            _slotParams = slotParams;

            _holder = new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>("ScatterPickHolder"));
        }

        /// <summary>
        /// Callers must cope with an empty list, since an OperationCanceledException from any item
        /// returns no items at all.
        /// </summary>
        public async Task<List<T>> LoadScatterGameObjectAsync<T>(IList<IconIndex> icons) where T : Slot270ScatterGameItemUiControl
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

        private async Task<T> LoadStickyObjectAsync<T>(IconIndex iconIndex) where T : Slot270ScatterGameItemUiControl
        {
            var loadPath = iconIndex.Line != _slotParams.LineCount - 1 ? "Item_0" : "Item_1";
            // Creation is tied to the current stage's cancellation token, not to a caller's token.
            var uiControl =
                await _uiControlFactory.CreateAndInitializeAsync<T>(_stageHolder.CurrentStage.StageCancellationToken, loadPath);
            var position = GetPosition(_reelEngine, iconIndex.Reel, iconIndex.Line);
            uiControl.TransformModel.Position = position;
            _holder.Value.AddChild(uiControl);
            return uiControl;
        }
        
        protected Vector2D GetPosition(IReelEngine engine, int reelIndex, int lineIndex)
        {
            return new Vector2D(engine.ReelConfig.SymbolSize.X * reelIndex, engine.ReelConfig.SymbolSize.Y * lineIndex);
        }
    }
}
