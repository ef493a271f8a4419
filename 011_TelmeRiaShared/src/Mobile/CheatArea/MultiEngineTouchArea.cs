/*
 * Touch area for games with several reel engines. For each engine it adds a touchable widget
 * inside that engine's icons-holder container. It then wraps the widget in an IndexedTouchWrapper
 * that tags each touch with the engine index and forwards it to ProcessTouch. GetReelIndex uses
 * that index to look up the engine's transform and reel width when turning a touch into a reel
 * index. Dispose detaches each wrapper from both its own event and its widget.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Input;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Controls;
using Monosyne.Scene.V3.Widgets;
using ReelsEngine;
using Slots.Common;
using ScrollView = Monosyne.Scene.V3.Controls.ScrollView;

namespace TelmeRia.Slot.CheatArea.Area
{
    internal class MultiEngineTouchArea : AbstractTouchArea
    {
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IMultiReelsConfigs _multiReelsConfigs;
        private readonly IMultiEngineSlotParams _multiEngineSlotParams;
        
        /// <summary>
        /// The three lists share the engine index: entry i of each list belongs to engine i.
        /// </summary>
        private List<Size> _engineReelSizes;
        private List<TransformModel> _engineAreas;
        private List<IndexedTouchWrapper> _wrappers;
        
        public MultiEngineTouchArea(Game game, ISlotSceneProvider slotSceneProvider, 
            IMultiReelsConfigs multiReelsConfigs, IMultiEngineSlotParams multiEngineSlotParams, IEventAggregator eventAggregator) 
            : base(game, eventAggregator)
        {
            _slotSceneProvider = slotSceneProvider;
            _multiReelsConfigs = multiReelsConfigs;
            _multiEngineSlotParams = multiEngineSlotParams;
        }
        
        public override Task InitializeAsync()
        {
            _wrappers = new List<IndexedTouchWrapper>();
            _engineAreas = new List<TransformModel>();
            _engineReelSizes = new List<Size>();

            foreach (var config in _multiReelsConfigs.ReelsConfigs)
            {
                // The reel width is the symbol width, and the height is the whole slot height.
                _engineReelSizes.Add(new Size((int) config.SymbolSize.X, (int) config.SlotSize.Y));
            }            
            
            // The loop runs over Params and indexes ReelsConfigs by the same i, so ReelsConfigs
            // needs at least Params.Count entries.
            for (int i = 0; i < _multiEngineSlotParams.Params.Count; i++)
            {
                var convention = _multiEngineSlotParams.Params[i].ResourceConvention;
                var slotSize = new Size((int) _multiReelsConfigs.ReelsConfigs[i].SlotSize.X, (int) _multiReelsConfigs.ReelsConfigs[i].SlotSize.Y);
                
                // IconsHolderName is a format string that receives the engine index, so a pattern
                // containing {0} yields a separate container id for each engine.
                var container = _slotSceneProvider.SlotScene.FindById<ContainerNode>(string.Format(convention.IconsHolderName, i));
               
                // The widget's touchable rectangle spans the full slot size, starting at the
                // origin.
                var widget = new WidgetNode(Game)
                {
                    Disabled = false,
                    TouchableArea = new Rectangle(Vector2D.Zero, slotSize)
                };
                
                container.AddChild(widget);
                
                var wrapper = new IndexedTouchWrapper(i, widget);
                _wrappers
.Add(wrapper);
                wrapper.Touch += WrapperOnTouch;
                
                // The widget's transform is kept so that GetReelIndex can map touches into this
                // engine's local space.
                _engineAreas.Add(widget.TransformModel);
            }

            return Task.CompletedTask;
        }

        private void WrapperOnTouch(int engine, AbstractTouchEvent e)
        {
            ProcessTouch(engine, e);
        }

        /// <summary>
        /// Here index is the engine number supplied by the wrapper. Example: engine 1 with reels
        /// 150 wide and a local X of 320 gives 2.13, so reel 2.
        /// </summary>
        protected override int GetReelIndex(int index, Touch touch)
        {
            var engineArea = _engineAreas[index];

            var touchLocation = new Vector2D((float) touch.Location.X, (float) touch.Location.Y);

            var localTouchPoint = engineArea.InvertTransformVector(ref touchLocation);
            
            var p = localTouchPoint.X / _engineReelSizes[index].Width;
            
            return (int) p;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null-conditional check covers Dispose being called before InitializeAsync,
                // while _wrappers is still null.
                if (_wrappers?.Count > 0)
                {
                    foreach (var wrapper in _wrappers)
                    {
                        wrapper.Touch -= WrapperOnTouch;
                        wrapper.Unsubscribe();
                    }
                }
            }
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Binds a widget to a fixed engine index, so one shared handler can tell which engine was
        /// touched. Unsubscribe releases the handler it placed on the widget.
        /// </summary>
        internal class IndexedTouchWrapper
        {
            private readonly int _index;
            private readonly WidgetNode _object;

            public event Action<int, AbstractTouchEvent> Touch = (a, b) => { };

            public IndexedTouchWrapper(int index, WidgetNode obj)
            {
                _index = index;
                _object = obj;
                _object.TouchEvent += ObjectOnTouchEvent;
            }

            private void ObjectOnTouchEvent(WidgetNode sceneObject, AbstractTouchEvent abstractTouchEvent)
            {
                Touch(_index, abstractTouchEvent);
            }

            public void Unsubscribe()
            {
                _object.TouchEvent -= ObjectOnTouchEvent;
            }
        }
    }
}
