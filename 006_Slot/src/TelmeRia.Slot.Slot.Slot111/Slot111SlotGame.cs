/*
 * Holds the slot game class and its random multiplier feature. The feature applies when a spin
 * result has surprise type 6, a positive random multiplier and a positive win. In that case the
 * game suppresses its usual win message and the multiplier component plays its own sequence
 * instead. A multiplier object appears over the reels and a copy flies to the footer's win text.
 * The footer win then counts up from the unmultiplied amount to the final amount, and a Win event
 * is sent. The component decides after each request whether the feature is active, runs it once
 * from Run outside free spins, and restores the objects on game init when the restored result
 * still carries a multiplier.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Shared.ServiceFacade;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using Monosyne.Ext;
using ReelsEngine;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot111
{
    public class Slot111SlotGame : SlotCommon.GraphicsSlotGame
    {
        public Slot111SlotGame(
            Monosyne.Game slotsGame,
            Slots.Common.Slot.IGameService gameService,
            IGameSession gameSession,
            IEventAggregator eventAggregator,
            IDispatcher dispatcher,
            ISlotResourceAggregator slotUiControlFactory,
            IMachineServiceFacade serviceFacade,
            Core.ReelNetAPI.IProviderFactory providerFactory,
            TelmeRia.Shared.ServiceFacade.IMachineRequestProviderFactory requestProviderFactory,
            ReplaceWithCommonClasses.GameInfo gameInfo,
            Core.BaseGame.BaseReelsGame reelsGame,
            ISlotRequestFacade requestFacade,
            ICommonComponentsBuilder componentBuilder,
            Slots.Common.Screen.IUiControlFactory uiFactory,
            Slots.Common.Screen.ScreenManager screenManager
        ) : base(slotsGame,
            gameService,
            gameSession,
            eventAggregator,
            dispatcher,
            slotUiControlFactory,
            serviceFacade,
            providerFactory,
            requestProviderFactory, 
            gameInfo, 
            reelsGame,
            requestFacade,
            componentBuilder, 
            uiFactory, 
            screenManager
        )
        { }

        protected override void SendWinMessage(long count, double freeSpinsAmount)
        {
            SpinResult spinResult = ResponseWrapper.SpinResult;
            // The base message is skipped when free spins remain or the random multiplier is
            // active. In the second case the Win event comes from the multiplier component's
            // balance step instead.
            bool isRandomMultiplierActive = spinResult.surpriseType == 6 &&
                                            spinResult.randomEventMultiplier > 0 &&
                                            spinResult.winAmount > 0;
            
            if (spinResult.freeSpins <= 0 && !isRandomMultiplierActive)
            {
                base.SendWinMessage(count, freeSpinsAmount);
            }
        }
    }

    internal class Slot111RandomMultiplierComponent : Slot111BaseComponent
    {
        /// <summary>
        /// Wait before the flying copy appears; it runs in parallel with the multiplier's "show"
        /// animation.
        /// </summary>
        private const int AppearDelay = 6500;
        /// <summary>
        /// Duration in milliseconds of the flight to the footer win text.
        /// </summary>
        private const int FlyTime = 500;

        private readonly TelmeRia.Slot.Footer.FooterComponent _footer;
        
        private Slots.Common.Machines.Resources.IResourceFactory _resourceFactory;
        /// <summary>
        /// _multiplierObject sits under AnimationHolder. _flyObjectSource is its "multi_place"
        /// child, the point where the flying copy starts. _flyObject is added to the footer root.
        /// </summary>
        private Monosyne.Scene.V3.ControlNode _multiplierObject;
        private Monosyne.Scene.V3.AbstractNode _flyObjectSource;
        private Monosyne.Scene.V3.ControlNode _flyObject;
        private Monosyne.Vector2D _slotScale;
        /// <summary>
        /// Set per request by OnEndMakeRequest and cleared by Run, so the sequence plays at most
        /// once per result.
        /// </summary>
        private bool _isRandomMultiplierActive;
        public Slot111RandomMultiplierComponent(TelmeRia.Core.IReelEngine reelEngine, 
            ReelsEngine.IIconModel iconModel, 
            Monosyne.IFramePulse framePulse, 
            Scene.ISlotSceneProvider slotSceneProvider, 
            TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse>
                stateMachine, 
            SlotStateListenerComponent stateListener,
            TelmeRia.Slot.Footer.FooterComponent footer
        ) : base(reelEngine,
            iconModel,
            framePulse,
            slotSceneProvider,
            stateMachine,
            stateListener)
        {
            _footer = footer;
        }

        public override void Load(SlotCommon.LoadContext context)
        {
            base.Load(context);
            _resourceFactory = context.ResourceFactory;
            // The scene's scale, later copied onto the fly object when it appears.
            _slotScale = context.Scene.TransformModel.Scale;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Lets SlotStarted restore the multiplier objects when the game initializes.
            _stateMachine.GetInitGame().Entered += SlotStarted;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetInitGame().Entered -= SlotStarted;
            base.Unsubscribe();
        }

        protected override void OnEndMakeRequest()
        {
            // Uses the same condition as Slot111SlotGame.SendWinMessage, so a zero win means no
            // sequence even when a multiplier is present.
            if (SpinResult.surpriseType == 6 && SpinResult.randomEventMultiplier > 0 && SpinResult.winAmount > 0)
            {
                _isRandomMultiplierActive = true;
            }
            else
            {
                _isRandomMultiplierActive = false;
            }
        }

        private void CreateRandomMultiplier(long multiplier, string stateName)
        {
            _multiplierObject = _resourceFactory.Load<Monosyne.Scene.V3.AbstractNode>("slot/random.object") as Monosyne.Scene.V3.ControlNode;
            // If loading does not yield a ControlNode, nothing is added and _flyObjectSource keeps
            // its previous value.
            if (_multiplierObject == null) return;
        
            AnimationHolder.AddChild(_multiplierObject);
            _multiplierObject.TransformModel.Position = Monosyne.Vector2D.Zero;
            // Every node with id "multiplier" gets the text; for example, a multiplier of 3 shows
            // "X3".
            _multiplierObject.FindAllById<Monosyne.Scene.V3.BitmapTextNode>("multiplier").ForEach(x => x.TextRenderer.Text = "X" + multiplier);
            _multiplierObject.PostStateMachineEvent(stateName);
            _flyObjectSource = _multiplierObject.FindById<Monosyne.Scene.V3.AbstractNode>("multi_place");
        }
        
        private void CreateFlyObject(long multiplier, string stateName)
        {
            _flyObject = _resourceFactory.Load<Monosyne.Scene.V3.AbstractNode>("slot/multiplier_fly.object") as Monosyne.Scene.V3.ControlNode;
            if (_flyObject == null) return;
        
            _flyObject.FindAllById<Monosyne.Scene.V3.BitmapTextNode>("multiplier").ForEach(x => x.TextRenderer.Text = "X" + multiplier);
            _flyObject.PostStateMachineEvent(stateName);
            // Added to the footer root rather than AnimationHolder, so its position is expressed
            // in footer space.
            _footer.Footer.SlotFooter.RootComponent.AddChild(_flyObject);
        }

        private void RemoveRandomMultiplier()
        {
            if (_multiplierObject != null)
            {
                // Each object is disposed on removal and its field cleared, so the null guards
                // elsewhere see no object.
                AnimationHolder.RemoveChild(_multiplierObject, Monosyne.Components.ComponentRemoveMode.Dispose);
                _multiplierObject = null;
            }

            _flyObjectSource = null;
        }

        private void RemoveFlyObject()
        {
            if (_flyObject != null)
            {
                _footer.Footer.SlotFooter.RootComponent.RemoveChild(_flyObject, Monosyne.Components.ComponentRemoveMode.Dispose);
                _flyObject = null;
            }
        }

        private void SlotStarted()
        {
            // Unlike OnEndMakeRequest there is no win check here. A restored result with a
            // multiplier shows the multiplier idle and the flying copy in "appear" straight away.
            if (SpinResult.surpriseType == 6 && SpinResult.randomEventMultiplier > 0)
            {
                CreateRandomMultiplier(SpinResult.randomEventMultiplier, "idle");
                CreateFlyObject(SpinResult.randomEventMultiplier, "appear");
            }
        }

        private Monosyne.Actions.Interval.AbstractIntervalAction GetShowRandomMultiplierAnimation()
        {
            // Returns a zero-length empty action when the object has no state machine, so the
            // sequence in CreateAnimationActions can still run through.
            if (_multiplierObject?.StateMachine == null) return new Monosyne.Actions.Interval.EmptyIntervalAction(0);
            var showAnimation = _multiplierObject.GetAnimation("show");
            // Both branches run in parallel, so the fly object's appearance begins AppearDelay
            // after the show animation starts.
            var delayedAnimation = new Monosyne.Actions.Interval.SequenceInterval(
                new Monosyne.Actions.Interval.EmptyIntervalAction(AppearDelay),
                GetShowFlyObjectAnimation()
            );
            return new Monosyne.Actions.Interval.ParallelInterval(showAnimation, delayedAnimation);
        }

        private Monosyne.Actions.Interval.AbstractIntervalAction GetIdleRandomMultiplierAnimation()
        {
            if (_multiplierObject?.StateMachine == null) return new Monosyne.Actions.Interval.EmptyIntervalAction(0);
            // Posting "idle" inside an action means the multiplier goes idle only when the
            // sequence reaches this step.
            return new Monosyne.Actions.FuncIntervalAction(() => {
                    _multiplierObject.PostStateMachineEvent("idle");
                }, 
                true
            );
        }
    
        private Monosyne.Actions.Interval.AbstractIntervalAction GetHideRandomMultiplierAnimation()
        {
            return _multiplierObject.GetAnimation("hide");
        }

        private Monosyne.Actions.Interval.AbstractIntervalAction GetShowFlyObjectAnimation()
        {
            if (_flyObject == null || _flyObjectSource == null) return new Monosyne.Actions.Interval.EmptyIntervalAction(0);
            // Draw order, scale and position are set when the action runs, so the start point is
            // wherever "multi_place" is at that moment. Its world position is converted into the
            // footer root's local space because the fly object lives there.
            var setPositionAction = new Monosyne.Actions.FuncIntervalAction(() => {
                _flyObject.DrawOrder = 100;
                _flyObject.TransformModel.Scale = _slotScale;
                _flyObject.TransformModel.Position = _footer.Footer.SlotFooter.RootComponent.CalculateWorldToLocal(_flyObjectSource.TransformModel.WorldTransform.Position);
            }, true);
            var showFlyObjectAnimation = _flyObject.GetAnimation("appear");
            return new Monosyne.Actions.Interval.SequenceInterval(setPositionAction, showFlyObjectAnimation);
        }
    
        private Monosyne.Actions.Interval.AbstractIntervalAction GetFlyFlyObjectAnimation()
        {
            if (_flyObject?.StateMachine == null || _footer.Footer.SlotFooter.WinText == null) return new Monosyne.Actions.Interval.EmptyIntervalAction(0);
            // Moves the fly object to the win text over FlyTime using linear interpolation a + (b
            // - a) * c, which is halfway at c = 0.5. "fly" is posted as the move begins and
            // "default" when it ends.
            var flyAction = new Monosyne.Ext.Actions.Move.MoveToObject(_flyObject, _footer.Footer.SlotFooter.WinText) { DurationInMilliseconds = FlyTime }
                .WithInterpolateFunction((a, b, c) => a + (b - a) * c);
            flyAction.Beginning += () =>_flyObject.PostStateMachineEvent("fly");
            flyAction.Done += () => _flyObject.PostStateMachineEvent("default");
            return flyAction;
        }

        private Monosyne.Actions.Interval.AbstractIntervalAction GetFooterEffectAnimation()
        {
            return Slots.Common.Utils.AbstractNodeExtensions.GetAnimation(_footer.Footer.SlotFooter.WinText, "anim");
        }

        private Monosyne.Actions.Interval.AbstractIntervalAction GetBalanceUpdateAnimation(SpinResult spinResult)
        {
            // Counts the footer win from the unmultiplied amount to the final win over 1000,
            // rounding each value for SetWin. For example, a win of 600 with multiplier 3 counts
            // from 200 up to 600.
            var winTextAnimation = new Monosyne.Actions.Interval.InterpolateIntervalAction<double>()
                .WithParameters(1000, spinResult.winAmount / spinResult.randomEventMultiplier,
                    spinResult.winAmount, Monosyne
                        .Utils.MathHelper.LinearInterpolation);
            winTextAnimation.ValueChange += x => _footer.Footer.SetWin((long) Math.Round(x), 0);
            // Zeroed while the sequence is being built, after the start value above has been
            // computed. Afterwards, checks of randomEventMultiplier > 0 on this result object no
            // longer see the feature.
            spinResult.randomEventMultiplier = 0;
            // The Win event is its own action, running alongside the counter and the footer win
            // text's "anim" animation.
            var winMessageAction = new Monosyne.Actions.FuncIntervalAction(() => MachineEnvironment.EventAggregator.SendMessageAsync(new TelmeRia.Shared.Slot.Events.SlotEvents.Win(spinResult.winAmount, 0)), true);
            return new Monosyne.Actions.Interval.ParallelInterval(winTextAnimation, winMessageAction,
                GetFooterEffectAnimation());
        }
    
        private Monosyne.Actions.Interval.AbstractIntervalAction GetRemoveRandomMultiplierAnimation()
        {
            return new Monosyne.Actions.FuncIntervalAction(() => RemoveRandomMultiplier(), true);
        }

        private Monosyne.Actions.Interval.AbstractIntervalAction GetRemoveFlyObjectAnimation()
        {
            return new Monosyne.Actions.FuncIntervalAction(() => RemoveFlyObject(), true);
        }
    
        private Monosyne.Actions.Interval.AbstractIntervalAction CreateAnimationActions(SpinResult spinResult)
        {
            // Old objects are removed first so a new run does not stack them; both are then
            // recreated in "default".
            RemoveRandomMultiplier();
            RemoveFlyObject();
            CreateRandomMultiplier(spinResult.randomEventMultiplier, "default");
            CreateFlyObject(spinResult.randomEventMultiplier, "default");

            // Order of steps: show, idle, fly, count the win, hide, then remove the multiplier and
            // the fly object.
            return new Monosyne.Actions.Interval.SequenceInterval(new List<Monosyne.Actions.Interval.AbstractIntervalAction>
            {
                GetShowRandomMultiplierAnimation(),
                GetIdleRandomMultiplierAnimation(),
                GetFlyFlyObjectAnimation(),
                GetBalanceUpdateAnimation(spinResult),
                GetHideRandomMultiplierAnimation(),
                GetRemoveRandomMultiplierAnimation(),
                GetRemoveFlyObjectAnimation()
            });
        }

        public override void Run(TelmeRia.Core.Awaiter<bool> awaiter = null)
        {
            // Runs only once per active result and never during free spins; the flag is cleared
            // before the null check on SpinResult.
            if (!_isRandomMultiplierActive || IsFreeSpins) return;
            _isRandomMultiplierActive = false;
            if (SpinResult == null) return;
            
            var animationAction = CreateAnimationActions(SpinResult);
            if (animationAction == null) return;

            // The footer stays busy and the awaiter holds a reference until the sequence's Done
            // first fires. The footer then returns to idle stop and the awaiter is released.
            _footer.Footer.ToBusyStop();
            awaiter.AddRef();

            // Any action the activator is already running is stopped before the new sequence
            // starts.
            GetActionActivator().Stop();
            GetActionActivator(animationAction).Start();

            Monosyne.Ext.Utils.EventUtils.SubscribeFireOnceEvent(a => animationAction.Done += a, a => animationAction.Done -= a, () =>
            {
                _footer.Footer.ToIdleStop();
                awaiter.Release();
            });
        }
    }
}
