/*
 * Gives Slot111 environment components a common base and adds two helpers beside it. The base
 * keeps the services passed to its constructor and resolves the drawable component index and the
 * "animation_placeholder" container in Initialize, so subclasses must not use DrawableIndex or
 * AnimationHolder before Initialize has run. Subscribe wires the make-request state's Exited event
 * to an overridable empty hook, and Unsubscribe removes it. A single ActionActivator, driven by
 * the frame pulse, is created lazily, reused afterwards, and stopped and dropped on Unload. The
 * other classes reset the footer win when free spins start, and hide or reveal reel icons around
 * expanding wild animations.
 */
using System;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot94;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Index = Monosyne.Entities.Index;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.Actions;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot111
{
    class Slot111BaseComponent : EnvironmentComponent, IRunnerComponent
    {
        /// <summary>
        /// Private, so subclasses reach the frame pulse only through GetActionActivator, which uses
        /// it to build the activator.
        /// </summary>
        private readonly IFramePulse _framePulse;

        protected readonly IReelEngine _reelEngine;
        protected readonly IIconModel _iconModel;

        protected readonly ISlotSceneProvider _slotSceneProvider;

        protected readonly IGameStateMachine<SpinResponse> _stateMachine;

        protected readonly SlotStateListenerComponent _stateListener;

        /// <summary>
        /// Reads the listener on every access rather than caching, so it reflects the listener's
        /// current state.
        /// </summary>
        protected bool IsFreeSpins
        {
            get { return _stateListener.IsFreeSpins; }
        }

        /// <summary>
        /// Stays null until GetActionActivator is first called, and becomes null again after
        /// Unload.
        /// </summary>
        protected ActionActivator ActionActivator;

        protected ContainerNode AnimationHolder;

        protected Index DrawableIndex;

        public Slot111BaseComponent(IReelEngine reelEngine, IIconModel iconModel, IFramePulse framePulse,
            ISlotSceneProvider slotSceneProvider, IGameStateMachine<SpinResponse> stateMachine,
            SlotStateListenerComponent stateListener)
        {
            _reelEngine = reelEngine;
            _iconModel = iconModel;
            _framePulse = framePulse;
            _slotSceneProvider = slotSceneProvider;
            _stateMachine = stateMachine;
            _stateListener = stateListener;
        }

        public override void Initialize()
        {
            base.Initialize();

            // The index is looked up by name once here and reused by subclasses for their entity
            // work.
            DrawableIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

            // Resolved from the current slot scene, so the scene must already be loaded when
            // Initialize runs.
            AnimationHolder = _slotSceneProvider.SlotScene.FindById<ContainerNode>("animation_placeholder");
        }

        public override void Subscribe()
        {
            base.Subscribe();

            // Runs after base.Subscribe, and Unsubscribe detaches in the reverse order, so the
            // handler is removed before base teardown.
            _stateMachine.GetMakeRequest().Exited += OnEndMakeRequest;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetMakeRequest().Exited -= OnEndMakeRequest;

            base.Unsubscribe();
        }

        public override void Unload(LoadContext context)
        {
            base.Unload(context);

            // The null check makes Unload a no-op when no activator was ever built, and clearing
            // the field lets a later GetActionActivator create a fresh one.
            if (ActionActivator != null)
            {
                ActionActivator.Stop();
                ActionActivator = null;
            }
        }

        /// <summary>
        /// Empty hook for subclasses, called each time the make-request state is exited.
        /// </summary>
        protected virtual void OnEndMakeRequest()
        {
        }

        /// <summary>
        /// Example: the first call with action A creates an activator running A; a later call with
        /// B swaps in B on the same instance; a call with null returns the existing activator
        /// unchanged. A first call with null creates an activator with no action.
        /// </summary>
        protected ActionActivator GetActionActivator(AbstractAction action = null)
        {
            if (ActionActivator == null)
                ActionActivator = new ActionActivator(_framePulse, action);
            else if (action != null)
                ActionActivator.Action = action;

            return ActionActivator;
        }

        /// <summary>
        /// Default does nothing and ignores the awaiter.
        /// </summary>
        public virtual void Run(Awaiter<bool> awaiter = null)
        {
        }
    }

    public class Slot111CleanWinOnStartFreeSpinsComponent : Components.SlotComponent
    {
        private readonly TelmeRia.Slot.Footer.IFooterWithTotalWin _footer;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot111CleanWinOnStartFreeSpinsComponent(TelmeRia.Slot.Footer.IFooterWithTotalWin footer, IGameStateMachine<SpinResponse> stateMachine, IResponseProvider<SpinResponse> responseProvider)
        {
            _footer = footer;
            _stateMachine = stateMachine;
            _responseProvider = responseProvider;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            // Reacts when the free-spin state is exited, not when it is entered.
            _stateMachine.GetFreeSpin().Exited += OnBeginFreeSpins;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetFreeSpin().Exited -= OnBeginFreeSpins;

            base.Unsubscribe();
        }

        private void OnBeginFreeSpins()
        {
            // Resets only on the transition into free spins, for example Previous.FreeSpins.Count
            // 0 and Current 10. With no previous response, or when the previous response already
            // had free spins, the footer win is left as it is.
            if (this._responseProvider.Previous != null && this._responseProvider.Previous.FreeSpins.Count <= 0 &&
                _responseProvider.Current.FreeSpins.Count > 0)
            {
                _footer.SetWin(0, 0);
            }
        }

    }

    public class Slot111ExpandableWildOperations : Actions.ExpandableWilds.ExpandableWildOperations
    {
        private readonly IReelEngine _reelEngine;

        public Slot111ExpandableWildOperations(IReelEngine reelEngine)
        {
            _reelEngine = reelEngine;
        }

        /// <summary>
        /// Stops every listed wild animation and makes each of those reels fully visible again,
        /// undoing the hiding done when the wild began.
        /// </summary>
        public override AbstractIntervalAction GetStopWildAction(IReelAnimationActivator wildActivator, System.Collections.Generic.IEnumerable<ReelActivatorParameters> reelActivatorParameters)
        {
            return new FuncIntervalAction(() =>
            {
                foreach (var param in reelActivatorParameters)
                {
                    wildActivator.Stop(param.ReelNumber, param.IconPosition, param.IconIndex, param.AnimationNumber);
                    SetReelIconsVisibility(param.ReelNumber, true);
                }
            }, true);
        }

        /// <summary>
        /// Hides the single icon under the wild before starting it, so the wild animation is not
        /// drawn over the static icon.
        /// </summary>
        protected override AbstractIntervalAction ExpandableWildBeginAction(int reel, int wildPosition, int id, int line, IReelAnimationActivator wildActivator)
        {
            return new FuncIntervalAction(() =>
            {
                SetIconVisibility(reel, line, false);

                wildActivator.Start(reel, wildPosition, id, line);
            }, true);
        }

        private void SetIconVisibility(int reel, int line, bool isVisible)
        {
            _reelEngine.SetVisible(_reelEngine.GetStopedEntity(reel, line), isVisible);
        }

        private void SetReelIconsVisibility(int reel, bool isVisible)
        {
            // Walks positions 0 to ReelConfig.ReelCount-1 on the given reel and skips any position
            // for which GetStopedEntity returns null.
            for (int i = 0; i < _reelEngine.ReelConfig.ReelCount; i++)
            {
                Entity entity = _reelEngine.GetStopedEntity(reel, i);

                if (entity != null)
                {
                    _reelEngine.SetVisible(entity, isVisible);
                }
            }
        }
    }
}
