using System;
using Monosyne;
using Monosyne.MVC;
using Slots.Common.Widgets;

#pragma warning disable CS3013

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.Medals
{
    /// <summary>
    /// Lays out medals by their shift from the centre slot, where 0 is central and 1 is one slot
    /// away. Scale drops by 0.2 per slot and is damped by a ratio fixed from the view's aspect
    /// ratio. Brightness falls as 255/(|shift|+1). Positions move along Y in portrait and along X
    /// in landscape.
    /// </summary>
    public class MedalSwipeTableView : ScalableSwipeTableView
    {
        /// <summary>
        /// Computed once in OnInitialize from BoundingRect. In portrait it is 3.4 divided by
        /// width/height, so a 680 by 400 view gives 3.4/1.7 = 2.
        /// </summary>
        private float _scaleRatio;

        public MedalSwipeTableView(Game game, IDataViewBinding binding, int itemsCount,
            string itemContainerId, bool isPortraitOrientation) :
            base(game, binding, itemsCount, itemContainerId, isPortraitOrientation)
        {
            // The view does not take swipe events itself.
            IsAcceptSwipeEvent = false;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            
            if(IsPortraitOrientation)
            {
                _scaleRatio = 3.4f / (Convert.ToSingle(BoundingRect.Width)
                                      / Convert.ToSingle(BoundingRect.Height));
            }
            else
            {
                _scaleRatio = 0.29411766f / (Convert.ToSingle(BoundingRect.Height)
                                      / Convert.ToSingle(BoundingRect.Width));          
            }
        }

        protected override Vector2D GetItemContainerPosition(float shiftIndex, float scale, Size containerSize)
        {
            // baseScaling is the midpoint between scale and 1: scale 0.8 gives 0.9. Inside one
            // slot the rate is 0.9. Outside it, addScaling is 0.88 and the rate is -0.02*|shift| +
            // 0.92, which also gives 0.9 at |shift| 1 (so the two branches meet) and 0.88 at
            // |shift| 2.
            float baseScaling = (1 + scale) * 0.5f;
            float currentRate;

            if (shiftIndex > -1 && shiftIndex < 1)
            {
                currentRate = baseScaling;
            }
            else
            {
                float addScaling = scale * 1.1f;
                currentRate = (addScaling - baseScaling) * Math.Abs(shiftIndex) + 2 * baseScaling - addScaling;
            }

            // The item is offset by shift times the slot size minus the scaled item size. In
            // landscape, with X 500, column width 300, item width 200, rate 0.9 and shift 1, x =
            // 500 - (300 - 180) = 380.
            if(IsPortraitOrientation)
            {
                float y = DefaultContainerPosition.Y - shiftIndex * (DefaultRowHeight -
                          containerSize.Height * currentRate);
            
                return new Vector2D(DefaultContainerPosition.X, y);
            }
            else
            {
                float x = DefaultContainerPosition.X - shiftIndex * (DefaultColumnWidth -
                          containerSize.Width * currentRate);
            
                return new Vector2D(x, DefaultContainerPosition.Y);
            }
        }

        protected override float GetItemContainerScale(float shiftIndex)
        {
            // Shift 2 gives 0.6 and shift 5 gives 0. Shift 6 would give -0.2, which returns 0
            // before the ratio is applied.
            float scale = 1 - 0.2f * Math.Abs(shiftIndex);

            if(scale < 0)
            {
                return 0;
            }

            // The ratio only ever shrinks the scale: with a ratio of 0.5, shift 1 gives 0.8 * 0.5
            // = 0.4. A ratio of 1 or more is ignored.
            if(_scaleRatio < 1)
            {
                scale *= _scaleRatio;
            }
            
            return scale;
        }

        protected override byte GetItemContainerBrightness(float shiftIndex)
        {
            // Shift 0 gives 255 and shift 2 gives 85. Shift 1 gives 127.5, which Convert.ToByte
            // rounds to even, giving 128.
            return Convert.ToByte(255 / (Math.Abs(shiftIndex) + 1));
        }
    }
}
