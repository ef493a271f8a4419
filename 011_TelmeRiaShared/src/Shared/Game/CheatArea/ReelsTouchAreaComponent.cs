/*
 * Creates the cheat touch area, places it in the slot scene, and turns swipes on it into spin
 * requests. ProcessEnvironment must run before InitializeAsync: it gets the area from the factory
 * and publishes it through TouchAreaHolder. InitializeAsync then initializes the area, attaches it
 * under the container named by the template provider, and subscribes to Swipe. This component
 * disposes the area.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.CheatArea.Factory;
using TelmeRia.Shared.Slot.CheatArea.Template;
using TelmeRia.Slot.CheatArea.Area;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Events.FooterEvents;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;

namespace TelmeRia.Slot.CheatArea.Component
{
    internal class ReelsTouchAreaComponent : EnvironmentComponent
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly ITouchAreaPlaceholderTemplateProvider _templateProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly ITouchAreaFactory _touchAreaFactory;
        private readonly TouchAreaHolder _touchAreaHolder;

        private AbstractTouchArea _touchArea;

        public ReelsTouchAreaComponent(IEventAggregator eventAggregator, ISlotSceneProvider slotSceneProvider, 
            ITouchAreaPlaceholderTemplateProvider templateProvider, IGameStateMachine<SpinResponse> stateMachine, 
            ISlotStateProvider slotStateProvider, ITouchAreaFactory touchAreaFactory, TouchAreaHolder touchAreaHolder)
        {
            _eventAggregator = eventAggregator;
            _slotSceneProvider = slotSceneProvider;
            _templateProvider = templateProvider;
            _stateMachine = stateMachine;
            _slotStateProvider = slotStateProvider;
            _touchAreaFactory = touchAreaFactory;
            _touchAreaHolder = touchAreaHolder;
        }
        
        public override void ProcessEnvironment()
        {
            base.ProcessEnvironment();

            _touchArea = _touchAreaFactory.GetCheatArea();

            // Publishing through the holder lets other components, such as the cheat component,
            // reach this same instance.
            _touchAreaHolder.SetArea(_touchArea);
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);
            // The area is initialized before it is added to the scene, so its touchable rectangle
            // and handlers already exist when it is attached.
            await _touchArea.InitializeAsync();

            var parentName = _templateProvider.GetTemplate();
                             
            var parent = _slotSceneProvider.SlotScene.BfSearch<ContainerNode>(parentName);
            // If no container matches the template name, the area is left out of the scene without
            // any error.
            parent?.AddChild(_touchArea);

            _touchArea.Swipe += OnSwipe;
        }

        public override void Unsubscribe()
        {
            if (_touchArea != null)
            {
                _touchArea.Swipe -= OnSwipe;
            }
            
            base.Unsubscribe();
        }
               
        protected virtual void OnSwipe()
        {
            // Swipes are ignored while autospins run, and a spin is requested only in the Idle
            // state, so swiping mid-spin does nothing.
            if (_slotStateProvider.IsAutospins)
            {
                return;
            }
            
            if (_stateMachine.ActiveStateIs("Idle"))
            {
                _eventAggregator.SendMessageAsync<SpinPressed>();
            }
        }

        public override void Dispose()
        {
            _touchArea?.Dispose();

            base.Dispose();
        }
    }
}
