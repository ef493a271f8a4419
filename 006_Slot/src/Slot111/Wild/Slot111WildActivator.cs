/*
 * Drives this slot's wild-symbol animations on top of AdvancedWildActivator and keeps the footer
 * in step with them. When a wild animation starts, the footer switches to its busy stop state.
 * When one stops, Stop resets the wild node to "init" and OnStoped returns the footer to idle
 * spin. Both footer changes are skipped for the cycle animation and whenever the spin result in
 * the shared ResponseWrapper reports free spins above zero.
 */
using System.Linq;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Slot.Footer;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Events;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot111.Wild
{
    internal class Slot111WildActivator : AdvancedWildActivator
    {
        private readonly FooterComponent _footer;
        private readonly ResponseWrapper _responseWrapper;

        public Slot111WildActivator(
            ContainerNode[][] wilds, 
            Vector2D symbolSize,
            ContainerNode animIconHolder, 
            System.Collections.Generic.IEnumerable<IconDescr> wildIndexes, 
            IReelAnimationNameConvention nameConvention, 
            FooterComponent footer,
            ResponseWrapper responseWrapper) : base(wilds, nameConvention, wildIndexes, symbolSize, animIconHolder)
        {
            _footer = footer;
            _responseWrapper = responseWrapper;
        }

        public override void Stop(int reelNum, int iconPosition, int iconIndex, int animationNum)
        {
            // Acts only for an icon listed among the wild indexes, on a reel inside the wild
            // array, with an index above zero. Any other call is ignored and OnStoped is not
            // raised.
            if (_wildIndexes.Any(p => p.IconIndex == iconIndex)
                && reelNum < _wilds.Length
                && iconIndex > 0)
            {
                // The increment comes after the wild-index check, so the check uses the incoming
                // index and the node lookup uses the incremented one. For example, 4 is checked
                // and then the icon named for 5 is searched.
                if (IsNeedIncrement) 
                { 
                    iconIndex++; 
                }

                // A reel with no wild array, or no node with that icon name, ends the call quietly
                // without raising OnStoped.
                if (_wilds[reelNum] == null) return;

                int wildIndex = GetWildIndex(_wilds[reelNum], iconIndex, iconPosition);

                var fw = _wilds[reelNum][wildIndex]?.FindById<ControlNode>(_nameConvention.GetIconName(iconIndex));

                if (fw == null) return;

                fw.StateMachine.SendEvent(new ParamEvent<string>("init"));

                OnStoped(reelNum, iconPosition, iconIndex, animationNum);
            }
        }

        protected override void OnStarted(int reelNum, int iconPosition, int iconIndex, int animationNum)
        {
            // During free spins the footer is left alone, both here and in OnStoped.
            if (_responseWrapper.SpinResult != null && _responseWrapper.SpinResult.freeSpins > 0) return;
            if (animationNum != CycleAnimation)
            {
                _footer.Footer.ToBusyStop();
            }
        }

        protected override void OnStoped(int reelNum, int iconPosition, int iconIndex, int animationNum)
        {
            // The base handling runs first and always runs; only the footer update below is gated.
            base.OnStoped(reelNum, iconPosition, iconIndex, animationNum);
            if (_responseWrapper.SpinResult != null && _responseWrapper.SpinResult.freeSpins > 0) return;
            // A footer without a SlotFooter is not switched back.
            if (animationNum != CycleAnimation && _footer.Footer.SlotFooter != null)
            {
                _footer.Footer.ToIdleSpin();
            }
        }
    }
}
