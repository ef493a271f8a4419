/*
 * Single-engine touch area. InitializeAsync sizes the touchable rectangle to cover every reel side
 * by side and subscribes to touches, which go to ProcessTouch as engine 0. GetReelIndex maps a
 * touch into local space and divides its X by one reel's width.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Events;
using Monosyne.Input;
using Monosyne.Scene.V3.Widgets;
using ReelsEngine;
using Slots.Common;

namespace TelmeRia.Slot.CheatArea.Area
{
    public class TouchArea : AbstractTouchArea
    {
        private readonly IReelsConfig _reelsConfig;
        
        private Size _reelSize;
        public TouchArea(Game game, IReelsConfig reelsConfig, IEventAggregator eventAggregator) 
            : base(game, eventAggregator)
        {
            _reelsConfig = reelsConfig;
        }

        public override Task InitializeAsync()
        {
            // The reel width comes from the symbol width, while the height is the whole slot
            // height.
            _reelSize = new Size((int)_reelsConfig.SymbolSize.X, (int)_reelsConfig.SlotSize.Y);
            TouchableArea = new Rectangle(0, 0, _reelSize.Width * _reelsConfig.ReelCount, _reelSize.Height);
            Disabled = false;
           
            TouchEvent += DoSwipeTouch;

            return Task.CompletedTask;
        }

        private void DoSwipeTouch(Monosyne.Components.GameComponent obj, AbstractTouchEvent e)
        {
            ProcessTouch(0, e);
        }

        protected override int GetReelIndex(int engine, Touch touch)
        {
            var touchLocation = new Vector2D((float) touch.Location.X, (float) touch.Location.Y);
            var localTouchPoint = TransformModel.InvertTransformVector(ref touchLocation);
            
            // Example: with reels 200 wide, a local X of 450 gives 2.25, which truncates to reel
            // 2. A local X between -200 and 0 also truncates toward zero, giving reel 0.
            var p = localTouchPoint.X / _reelSize.Width;
            
            return (int) p;
        }
        
        protected override void OnDeinitialize()
        {
            base.OnDeinitialize();
            
            TouchEvent -= DoSwipeTouch;
        }
    }
}
