/*
 * Drives the game 178 footer. During respins it keeps the spin button in busy states instead of
 * the usual stop handling, and it plays the total-win effect. On Initialize, the glow and
 * flying-coins nodes are moved from the slot scene into the footer's win holder and hidden. On the
 * first Slot178WinEffectEvent those nodes are positioned once for the screen's aspect ratio. Each
 * event then runs the coin flight alongside a sequence that shows the glow, writes the win amount
 * and plays the glow state for the win type. Deinitialize stops that activator and disposes both
 * nodes.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;
using Slots.Common.Utils;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Controls;
using Monosyne.Ext;
using Monosyne.Extensions;
using Monosyne.Models;
using Monosyne.Scene.V3;
using AspectRatio = Slots.Common.Screen.AspectRatio;

namespace TelmeRia.Slot.Slot.Slot178
{
    internal class Slot178FooterComponent : FooterWithTotalWinComponent, IListener<Slot178WinEffectEvent>
    {
        /// <summary>
        /// Length of the wait before the win amount is written; the glow is switched on at the
        /// start of this wait.
        /// </summary>
        public const int DurationGlow = 333;
        /// <summary>
        /// Reference screen aspect ratio. Dividing the device ratio by it gives the scale factor,
        /// which is 1 on a 1.775 screen.
        /// </summary>
        private const float RatioIndex = 1.775f;
        private const float ScaleiPadRatio = 1.12f;
        private const string WinFrameGlow = "total_win_glow";
        private const string WinFlyCoins = "flying_coins";
        private readonly IActivityReSpinDetector _reSpinDetector;
        private readonly DeviceScreen _deviceScreen;

        private ContainerNode _winHolder;
        private ControlNode _winGlowObject;
        private ControlNode _winFlyingObject;
        private ActionActivator _flyingObjActivator;
        /// <summary>
        /// Set after the first win effect, so the position and scale of the effect nodes are
        /// adjusted only once.
        /// </summary>
        private bool _isPositionCorrected;

        public Slot178FooterComponent(IActivityReSpinDetector reSpinDetector,
            IEventAggregator eventAggregator,
            IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams,
            DeviceScreen deviceScreen)
            : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker,
                skinableUnitKeeper, slotParams)
        {
            _reSpinDetector = reSpinDetector;
            _deviceScreen = deviceScreen;
        }

        public override void Initialize()
        {
            base.Initialize();
            _winGlowObject = MachineEnvironment.SlotScene.FindById<ControlNode>(WinFrameGlow);
            _winFlyingObject = MachineEnvironment.SlotScene.FindById<ControlNode>(WinFlyCoins);
            _winHolder = _footer.SlotFooter.WinHolder;
            _flyingObjActivator = new ActionActivator(MachineEnvironment.Game.FramePulse);
            MoveObjectToFooter(_winFlyingObject);
            MoveObjectToFooter(_winGlowObject);
        }

        public override void Deinitialize()
        {
            _flyingObjActivator.Stop();
            _flyingObjActivator = null;
            _winHolder.RemoveChild(_winFlyingObject, ComponentRemoveMode.Dispose);
            _winHolder.RemoveChild(_winGlowObject, ComponentRemoveMode.Dispose);
            base.Deinitialize();
        }

        public override void Handle(Stop message)
        {
            var current = GameStateMachine.Stop.CurrentResponse;
            var previous = GameStateMachine.Stop.PreviousResponse;
            // Falls back to normal stop handling when no respin round is active, or when the
            // footer is not yet in respin mode and the detector reports a full slot.
            if (!_reSpinDetector.IsActive(null, current, previous) ||
                (!_footer.IsReSpins && ((Slot178ReSpinsActivityEngineDetector) _reSpinDetector).IsFullSlot(current)))
            {
                base.Handle(message);
                return;
            }

            // Between respins, the footer enters respin mode and shows a busy spin instead of
            // returning to idle.
            if (!_reSpinDetector.IsLastReSpin(current, previous))
            {
                _footer.SetReSpinMode(true);
                _footer.ToBusySpin();
                return;
            }

            // The last respin leaves respin mode before the normal stop handling runs.
            _footer.SetReSpinMode(false);
            base.Handle(message);
        }

        public override void Handle(Decelerate message)
        {
            var current = GameStateMachine.Stop.CurrentResponse;
            var previous = GameStateMachine.Stop.PreviousResponse;
            // Normal deceleration runs only when neither the previous nor the current response has
            // respins left; otherwise the footer shows a busy stop. Both responses are read from
            // the Stop state.
            if (previous.ReSpinCount == 0 && current.ReSpinCount == 0)
            {
                base.Handle(message);
                return;
            }

            _footer.ToBusyStop();
        }

        /// <summary>
        /// Unlinks rather than disposes, so the node survives the move. It is then hidden and
        /// deinitialised until an effect needs it.
        /// </summary>
        private void MoveObjectToFooter(ControlNode movingObject)
        {
            (movingObject.Parent as ContainerNode).RemoveChild(movingObject, ComponentRemoveMode.Unlink);
            _winHolder.AddChild(movingObject);
            Slot178Helper.DeactivateObject(movingObject);
        }

        public void Handle(Slot178WinEffectEvent message)
        {
            if (Footer.IsDisposed)
            {
                return;
            }

            // Example: a screen ratio of 2.13 gives an index of 1.2, so the coins sit 0.6 symbol
            // widths along X, converted into holder space, and outside 4:3 their X scale is
            // multiplied by 1.2.
            if (!_isPositionCorrected)
            {
                float aspectRatioIndex = _deviceScreen.ScreenAspectRatio / RatioIndex;
                var flyingOffset = new Vector2D(
                    MachineEnvironment.ReelConfig.SymbolSize.X * aspectRatioIndex * .5f, 0);
                _winFlyingObject.TransformModel.Position =
                    _winHolder.TransformModel.InvertTransformVector(ref flyingOffset);
                // On 4:3 scenes, the X scale is raised by 1.12 and the Y scale is divided by the
                // index instead.
                _winFlyingObject.TransformModel.Scale = _deviceScreen.SceneAspectRatio == AspectRatio.Aspect4X3
                    ? new Vector2D(_winFlyingObject.TransformModel.Scale.X * ScaleiPadRatio,
                        _winFlyingObject.TransformModel.Scale.Y / aspectRatioIndex)
                    : new Vector2D(_winFlyingObject.TransformModel.Scale.X * aspectRatioIndex,
                        _winFlyingObject.TransformModel.Scale.Y);
                _winGlowObject.TransformModel.Position = new Vector2D();
                _isPositionCorrected = true;
            }

            // Stopping first cancels an unfinished effect, so a new win replaces it.
            _flyingObjActivator.Stop();
            // The coin flight and the glow sequence start together. The glow turns on immediately,
            // the win amount is set after DurationGlow, then the glow plays the state named by the
            // lowercased win type and is hidden when it finishes.
            _flyingObjActivator.Action = new ParallelInterval(GetFlyAnimationAction(message),
                new SequenceInterval(
                    new ParallelInterval(new EmptyIntervalAction(DurationGlow),
                        new FuncIntervalAction(() => Slot178Helper.ActivateObject(_winGlowObject))),
                    new FuncIntervalAction(() => Footer.SetWin(message.WinAmount)),
                    _winGlowObject.PostStateMachineEventAndWait(message.WinType.ToString().ToLower()),
                    new FuncIntervalAction(() => Slot178Helper.DeactivateObject(_winGlowObject))));
            _flyingObjActivator.Start();
        }

        /// <summary>
        /// Picks the flight state fly_{Index}. If the flying node has no such state, a zero-length
        /// action is returned, so only the glow sequence plays.
        /// </summary>
        private AbstractIntervalAction GetFlyAnimationAction(Slot178WinEffectEvent message)
        {
            string id = $"fly_{message.Index}";
            if (_winFlyingObject.StateMachine.FindStateById(id) is null)
            {
                return new EmptyIntervalAction(0);
            }

            return new SequenceInterval(
                new FuncIntervalAction(() => Slot178Helper.ActivateObject(_winFlyingObject)),
                _winFlyingObject.PostStateMachineEventAndWait(id),
                new FuncIntervalAction(() => Slot178Helper.DeactivateObject(_winFlyingObject)));
        }
    }
}
