/*
 * Plays the wild-multiplier animation for slot 138. Run reads the activated icons from the explode
 * helper and flies one particle from each icon's cell to a fly point. It then writes the product
 * multiplier into the explosion text, places the explosion at a fixed point and plays its explode
 * state. In free spins the explosion returns to its default state; otherwise it is moved into the
 * footer win holder, flown there and returned to its original parent. Load must run before
 * Initialize, which searches the scene Load added, and Run needs the nodes and positions that
 * Initialize caches.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using ReelsEngine.Entities.Extensions;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot138
{
    internal class Slot138FlyWildMultiplierComponent :
        SlotComponent, IRunnerComponent
    {
        /// <summary>
        /// State machine event posted to the explosion node once the particles have arrived.
        /// </summary>
        private const string ExplodeState = "explode";

        /// <summary>
        /// Subtracted from each icon's DrawableIndex in GetMultiplierValue, so a drawable index of
        /// 3 contributes a factor of 2.
        /// </summary>
        private const int WildMultiplierCorrection = 1;

        private readonly Slot138ExplodeAnimationHelper _explodeAnimationHelper;

        /// <summary>
        /// Created in Initialize on the game frame pulse and the machine cancellation token, and
        /// disposed in Deinitialize.
        /// </summary>
        private ActionLauncher _actionLauncher;

        private ContainerNode _multiplierScene;
        private ControlNode _particlesDestinationPoint;
        /// <summary>
        /// Particles found by the "fly_{0}" pattern; Run uses icon i with particle i, so it needs
        /// at least as many particles as activated icons.
        /// </summary>
        private ControlNode[] _particles;
        private ControlNode _explosion;
        private BitmapTextNode _explosionTextNode;

        /// <summary>
        /// These three values are read once in Initialize and reused on every Run.
        /// </summary>
        private Vector2D _explodingPosition;
        private Vector2D _iconsHolderPosition;
        private Vector2D _symbolSize;

        public Slot138FlyWildMultiplierComponent(Slot138ExplodeAnimationHelper explodeAnimationHelper)
        {
            _explodeAnimationHelper = explodeAnimationHelper;
        }

        /// <summary>
        /// Loading adds the multiplier scene to the slot scene, which Initialize then searches for
        /// particles and the explosion node.
        /// </summary>
        public override void Load(LoadContext context)
        {
            base.Load(context);

            LoadMultiplierScene();
        }

        public override void Initialize()
        {
            base.Initialize();

            _actionLauncher = new ActionLauncher(MachineEnvironment.GameScene.Game.FramePulse, MachineEnvironment.CancellationTokenSource);
            _particlesDestinationPoint = MachineEnvironment.SlotScene.FindById<ControlNode>("fly_point");
            _particles = _multiplierScene.FindAllByPattern("fly_{0}").Cast<ControlNode>().ToArray();
            _explosion = _multiplierScene.FindById<ControlNode>("explosion");
            _explosionTextNode = _explosion.FindById<BitmapTextNode>("multiplayer_txt");
            _explodingPosition = MachineEnvironment.SlotScene.FindById<ControlNode>("explosion_point")
                .TransformModel.WorldTransform.Position;
            _iconsHolderPosition = MachineEnvironment.SlotScene.FindById<ControlNode>("icons_holder")
                .TransformModel.WorldTransform.Position;
            _symbolSize = MachineEnvironment.ReelEngine.ReelConfig.SymbolSize;
        }

        /// <summary>
        /// async void, so the caller cannot await it; instead the awaiter's reference count keeps
        /// the caller waiting until Release runs after the actions finish.
        /// </summary>
        public async void Run(Awaiter<bool> awaiter)
        {
            IList<IconIndex> icons = _explodeAnimationHelper.GetIcons();

            // With no activated icons, or after cancellation, it returns before AddRef, so the
            // awaiter is never held.
            if (!icons.Any() || MachineEnvironment.CancellationTokenSource.IsCancellationRequested)
            {
                return;
            }

            awaiter.AddRef();

            var actions = new List<AbstractIntervalAction>();

            var particleActions = new List<AbstractIntervalAction>();
            for (var i = 0; i < icons.Count; ++i)
            {
                var index = i;

                particleActions.Add(GetFlyParticleAction(_particles[index], icons[index]));
            }

            // All particles fly at the same time, and the sequence resumes only after the slowest
            // one arrives, followed by a 100 ms pause.
            actions.Add(new ParallelInterval(particleActions));
            actions.Add(new EmptyIntervalAction(100));

            // The text is built when this action runs, from the same icons list captured above,
            // e.g. drawable indexes 3 and 4 show "x6".
            actions.Add(new FuncIntervalAction(
                () => { _explosionTextNode.TextRenderer.Text = $"x{GetMultiplierValue(icons)}"; })
                {ExecuteInIdle = true});

            actions.Add(new FuncIntervalAction(() =>
                {
                    // Converts the cached world explosion point into the parent's local space, so
                    // the node is placed there on each Run whatever its last position was.
                    _explosion.TransformModel.Position = _explosion.Parent.CalculateWorldToLocal(_explodingPosition);
                })
                {ExecuteInIdle = true});

            actions.Add(_explosion.PostStateMachineEventAndWait(ExplodeState));

            // In free spins the explosion stays in place, holds for 300 ms and is reset to
            // "default"; in other spins it flies to the footer.
            if (MachineEnvironment.SlotState.IsFreespins)
            {
                actions.Add(new EmptyIntervalAction(300));
                actions.Add(_explosion.PostStateMachineEventAndWait("default"));
            }
            else
            {
                // The original parent and draw order are captured now, so the last action can put
                // the node back after its flight.
                var footerWinHolder = MachineEnvironment.Footer.SlotFooter.WinHolder;
                var originalHolder = (ContainerNode) _explosion.Parent;
                var originalDrawOrder = _explosion.DrawOrder;
                actions.Add(new FuncIntervalAction(() =>
                    {
                        // The world position is read before detaching, then converted into the win
                        // holder's space, so the node does not jump when reparented.
                        var worldPosition = _explosion.TransformModel.WorldTransform.Position;
                        _explosion.DrawOrder = 10;
                        originalHolder.RemoveChild(_explosion);
                        footerWinHolder.AddChild(_explosion);
                        _explosion.TransformModel.Position = footerWinHolder.CalculateWorldToLocal(worldPosition);
                    }) {ExecuteInIdle = true});

                // The "fly" state and the move run in parallel, and the move lasts as long as the
                // "fly" state so both end together.
                actions.Add(new ParallelInterval(
                        new FuncIntervalAction(() => _explosion.PostStateMachineEventAsync("fly")) {ExecuteInIdle = true},
                        new MoveToObject(_explosion, footerWinHolder)
                        {
                            DurationInMilliseconds = _explosion.GetStateActionDuration("fly")
                        }.WithInterpolateFunction(Vector2D.LinearInterpolation)
                    )
                );

                // Puts the explosion back under its original parent with its original draw order;
                // the next Run sets its position again before exploding.
                actions.Add(new FuncIntervalAction(() =>
                    {
                        footerWinHolder.RemoveChild(_explosion);
                        originalHolder.AddChild(_explosion);
                        _explosion.DrawOrder = originalDrawOrder;
                    })
                    {ExecuteInIdle = true});
            }

            // Runs the actions in list order and resumes only when all have finished or the
            // launcher stops.
            await _actionLauncher.StartActionsAsync(actions);

            awaiter.Release();
        }

        /// <summary>
        /// Multiplies together each icon's drawable index minus one, starting from 1: indexes 3, 3
        /// and 4 give 2 × 2 × 3 = 12, and an empty collection gives 1.
        /// </summary>
        private int GetMultiplierValue(ICollection<IconIndex> icons)
        {
            var multiplierValue = 1;

            foreach (var iconIndex in icons)
            {
                multiplierValue *= iconIndex.DrawableIndex - WildMultiplierCorrection;
            }

            return multiplierValue;
        }

        /// <summary>
        /// Builds one particle's path: jump to the centre of the icon's cell, post "show", then
        /// move straight to the shared destination over the length of the "show" state.
        /// </summary>
        private AbstractIntervalAction GetFlyParticleAction(ControlNode particle, IconIndex iconIndex)
        {
            return new SeriesAction(
                new FuncIntervalAction(() => { particle.TransformModel.Position = particle.Parent.CalculateWorldToLocal(GetWorldIconPosition(iconIndex)); }) { ExecuteInIdle = true},
                new FuncIntervalAction(() => particle.PostStateMachineEvent("show")) {ExecuteInIdle = true},
                new MoveToObject(particle, _particlesDestinationPoint)
                {
                    DurationInMilliseconds = particle.GetStateActionDuration("show")
                }.WithInterpolateFunction(Vector2D.LinearInterpolation)
            );
        }

        private void LoadMultiplierScene()
        {
            _multiplierScene = MachineEnvironment.ResourceFactory.Load<ContainerNode>("slot/multiplayer.object");
            MachineEnvironment.SlotScene.AddChild(_multiplierScene);
        }

        private Vector2D GetWorldIconPosition(IconIndex iconIndex)
        {
            return _iconsHolderPosition
                + new Vector2D(iconIndex.Reel * _symbolSize.X, iconIndex.Line * _symbolSize.Y)
                + Vector2D.Divide(_symbolSize, 2);
        }

        /// <summary>
        /// Disposes the launcher created in Initialize; the null check covers a component that was
        /// never initialized.
        /// </summary>
        public override void Deinitialize()
        {
            _actionLauncher?.Dispose();
            base.Deinitialize();
        }

        public override void Dispose()
        {
            // Clearing the field after disposal leaves later Dispose calls with nothing to dispose
            // again.
            _multiplierScene?.Dispose();
            _multiplierScene = null;
            base.Dispose();
        }
    }
}
