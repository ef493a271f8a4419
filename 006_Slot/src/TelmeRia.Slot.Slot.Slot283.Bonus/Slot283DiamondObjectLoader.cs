/*
 * Creates one movable diamond control for each substitute icon in the current response. Each
 * control is placed at its icon's reel and line cell and added under the "FlyItemsStartHolders"
 * node. All controls are created concurrently with the current stage's cancellation token. A
 * cancellation during loading makes the method return an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot283.IconRemover;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
namespace TelmeRia.Slot.Slot.Slot283.Bonus
{
    public class Slot283DiamondObjectLoader
    {
        private readonly IStageHolder _stageHolder;
        private readonly ISlotUiControlFactory _uiControlFactory;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot283SubstituteConfig _substituteConfig;
        private readonly System.Lazy<ContainerNode> _startHolder;
        
        /// <summary>
        /// Set by LoadStickyObjectsAsync before any per-icon load starts, and then read by every
        /// one of those loads.
        /// </summary>
        private ReelEngine _reelEngine;
        private int _diamondTypeId;

        public Slot283DiamondObjectLoader(IStageHolder stageHolder, ISlotUiControlFactory uiControlFactory, IMultiReelEngine multiReelEngine, ISlotSceneProvider slotSceneProvider, IResponseProvider<SpinResponse> responseProvider, Slot283SubstituteConfig substituteConfig)
        {
            _stageHolder = stageHolder;
            _uiControlFactory = uiControlFactory;
            _multiReelEngine = multiReelEngine;
            _responseProvider = responseProvider;
            _substituteConfig = substituteConfig;
            _startHolder = new System.Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>("FlyItemsStartHolders"));
        }

        public async Task<List<T>> LoadStickyObjectsAsync<T>() where T : UiControl, IMovableIcon
        {
            var icons = _responseProvider.Current.FindIcons(_substituteConfig.SubstituteIcons);
            _reelEngine = _multiReelEngine.ReelEngines.First();
            
            if (!icons.IsNullOrEmpty())
            {
                // Every control uses the first icon's reel index as its type id, so a first icon
                // on reel 2 makes all controls id 2. With no icons, the previous value is kept,
                // which is 0 on first use.
                _diamondTypeId = icons.First().Reel;
            }

            try
            {
                // Task.WhenAll keeps results in icon order, so list entry i matches the i-th found
                // icon.
                return (await Task.WhenAll(icons.Select(i => LoadStickyObjectAsync<T>(i)))).ToList();
            }
            catch (System.OperationCanceledException)
            {
                return new List<T>();
            }
        }

        private async Task<T> LoadStickyObjectAsync<T>(IconIndex icon) where T : UiControl, IMovableIcon
        {
            var uiControl = await _uiControlFactory.CreateAndInitializeAsync<T>(_stageHolder.CurrentStage.StageCancellationToken, _diamondTypeId);
            Shared.Utils.ThrowCanceledIfNull(uiControl);

            var point = new Point(icon.Reel, icon.Line);
            // The position is relative to the start holder that the control is added to next.
            var position = GetPosition(_reelEngine, point.X, point.Y);

            uiControl.TransformModel.Position = position;
            _startHolder.Value.AddChild(uiControl);
            return uiControl;
        }

        protected Vector2D GetPosition(IReelEngine engine, int reelIndex, int lineIndex)
        {
            return new Vector2D(engine.ReelConfig.SymbolSize.X * reelIndex, engine.ReelConfig.SymbolSize.Y * lineIndex);
        }
    }
}
