/*
 * Keeps a stop-pressed flag in step across the icon enumerators that implement ISlot377Stoppable.
 * A spin press clears the flag, while a stop press or a stop sets it. Each handler then pushes the
 * new value to every matching enumerator in the multi-engine set. A stop also asks the reel state
 * controller to update the reels, after the flag has been pushed.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.FooterEvents;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.Slot.Slot377.Features;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Events;
using ReelsEngine;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot377.Icons
{
    public class Slot377EnumeratorComponent : SlotComponent,
        IListener<StopPressed>, IListener<SpinPressed>, IListener<Stop>
    {
        private readonly IMultiEngineIconEnumerators _iconEnumerators;
        private readonly Slot377SpinReelStateController _spinReelStateController;
        /// <summary>
        /// Last value pushed to the enumerators; each handler overwrites it before its loop.
        /// </summary>
        private bool _stopPressed;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        public Slot377EnumeratorComponent(IMultiEngineIconEnumerators iconEnumerators, Slot377SpinReelStateController spinReelStateController, IGameStateMachine<SpinResponse> stateMachine)
        {
            _iconEnumerators = iconEnumerators;
            _spinReelStateController = spinReelStateController;
            _stateMachine = stateMachine;
        }

        /// <summary>
        /// A true flag makes Slot377SymbolEnumerator stop swapping icons by its replace rules, so
        /// the reels settle on the icons the base enumerator yields.
        /// </summary>
        public void Handle(StopPressed message)
        {
            _stopPressed = true;
            
            foreach (IIconEnumerator iconEnumerator in _iconEnumerators.IconEnumerators)
            {
                // Enumerators that don't implement ISlot377Stoppable are skipped and never see the
                // flag.
                if (iconEnumerator is ISlot377Stoppable stoppable)
                {
                    stoppable.StopPressed = _stopPressed;
                }
            }
        }

        public void Handle(SpinPressed message)
        {
            _stopPressed = false;
            
            foreach (IIconEnumerator iconEnumerator in _iconEnumerators.IconEnumerators)
            {
                if (iconEnumerator is ISlot377Stoppable stoppable)
                {
                    stoppable.StopPressed = _stopPressed;
                }
            }
        }

        public void Handle(Stop message)
        {
            _stopPressed = true;
            
            foreach (IIconEnumerator iconEnumerator in _iconEnumerators.IconEnumerators)
            {
                if (iconEnumerator is ISlot377Stoppable stoppable)
                {
                    stoppable.StopPressed = _stopPressed;
                }
            }
            
            // Called only after the loop, so the reel update runs with StopPressed already true on
            // every stoppable enumerator.
            _spinReelStateController.UpdateReels();
        }
        
        /// <summary>
        /// Same reset as SpinPressed: clears the flag so the replace rules apply again on the next
        /// enumeration.
        /// </summary>
        private void OnFreeSpinRequest(Event e)
        {
            _stopPressed = false;
            
            foreach (IIconEnumerator iconEnumerator in _iconEnumerators.IconEnumerators)
            {
                if (iconEnumerator is ISlot377Stoppable stoppable)
                {
                    stoppable.StopPressed = _stopPressed;
                }
            }
        }
    }
}
