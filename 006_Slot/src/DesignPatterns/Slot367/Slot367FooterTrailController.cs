/*
 * Animates two ray trails and a splash into the footer's win holder during a respin. The respin
 * mode picks which trails run, by checking the left and right conditions. Each node used is
 * detached from its scene parent and added to the holder, and its parent and local position are
 * recorded. Then the trails move and play while the splash moves and, after a delay, plays "win"
 * and then "hide". In a finally block, every node found under the holder is put back with its
 * recorded position, whether the animation finished or was cancelled.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot367.Conditions;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;
using Slots.Common.DeviceInfo;
using Slots.Common.Helpers;
using TelmeRia.Core.Conditions;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot367.Features.Respins.Winbox
{
    public class Slot367FooterTrailController
    {
    	private const string RayFooterLeftId = @"ray_footer_left";
        private const string RayFooterRightId = @"ray_footer_right";
        private const string FooterSplashId = @"footer_splash";
        /// <summary>
        /// Delay passed to GameTimer.Wait before the splash state events are posted.
        /// </summary>
        private const int SplashDelay = 400;
        public Slot367FooterTrailController(ISpinStopFooter footer, ISlotSceneProvider slotScene, IFramePulse framePulse, IConditionProvider conditionProvider, ILantavexDeviceInfo deviceInfo)
        {
            _footer = footer;
            _framePulse = framePulse;
            _leftFooterTrail = new Lazy<ControlNode>(() => slotScene.SlotScene.FindById<ControlNode>(RayFooterLeftId));
            _rightFooterTrail = new Lazy<ControlNode>(() => slotScene.SlotScene.FindById<ControlNode>(RayFooterRightId));
            _footerSplash = new Lazy<ControlNode>(() => slotScene.SlotScene.FindById<ControlNode>(FooterSplashId));
            _isLeftRespin = conditionProvider.GetCondition<ICondition<Slot367RespinMode>>(Slot367ConditionConstants.IsLeftRespinMode);
            _isRightRespin = conditionProvider.GetCondition<ICondition<Slot367RespinMode>>(Slot367ConditionConstants.IsRightRespinMode);
            // On a 480x320 resource size, these smaller target coordinates replace the defaults
            // set on the fields below.
            if (deviceInfo.ResourcesSize is { Width: 480, Height: 320 })
            {
                TrailLeftX = -140;
                TrailRightX = -165;
                TrailY = -200;

                SplashY = -10;
                SplashX = 65;
            }
        }
        private const int TrailMoveDuration = 800;
        private const int SplashMoveDuration = 100;
        
        /// <summary>
        /// Null when the footer or its SlotFooter is missing, which turns the reparenting steps
        /// below into no-ops.
        /// </summary>
        private ControlNode? FooterHolder => _footer?.SlotFooter?.WinHolder;
        
        private readonly ISpinStopFooter _footer;
        private readonly Lazy<ControlNode> _leftFooterTrail;
        private readonly Lazy<ControlNode> _rightFooterTrail;
        private readonly Lazy<ControlNode> _footerSplash;
        /// <summary>
        /// One field shared by all three nodes, so it ends up holding the parent of the node moved
        /// last, and RemoveFromFooter adds every node back to that parent.
        /// </summary>
        private ContainerNode? _originalParent;
        private Vector2D _originalLeftPosition;
        private Vector2D _originalRightPosition;
        private Vector2D _splashOriginalPosition;
        private readonly IFramePulse _framePulse;
        private ICondition<Slot367RespinMode> _isLeftRespin;
        private ICondition<Slot367RespinMode> _isRightRespin;

        private int TrailLeftX = -380;
        private int TrailRightX = -430;
        private int TrailY = -500;
        private int SplashX = 45;
        private int SplashY = -60;

        /// <summary>
        /// Returns an already completed task, without touching any node, when the token is already
        /// cancelled or the footer is missing or disposed.
        /// </summary>
        public Task PlayTrailsAsync(Slot367RespinMode respinMode, CancellationToken token)
        {
            if (token.IsCancellationRequested || _footer?.SlotFooter == null || _footer.IsDisposed)
            {
                return Task.CompletedTask;
            }
            return PlayTrailsByRespinModeAsync(respinMode, token);
        }
        
        /// <summary>
        /// The position is passed by ref so that each node stores its own local position in its own
        /// field. Nothing happens when the node's parent is not a ContainerNode, and the stored
        /// position then keeps its previous value. The position given to the holder comes from the
        /// node's world transform, converted into the holder's local space.
        /// </summary>
        private void MoveToFooter(ControlNode node, ref Vector2D originalPosition)
        {
            if (node.Parent is ContainerNode parent)
            {
                _originalParent = parent;
                originalPosition = node.TransformModel.Position;
                parent.RemoveChild(node);

                if (FooterHolder != null)
                {
                    var worldPosition = node.TransformModel.WorldTransform.Position;
                    FooterHolder.AddChild(node);
                    node.TransformModel.Position = FooterHolder.CalculateWorldToLocal(worldPosition);
                }
            }
        }

        private async Task PlayTrailsByRespinModeAsync(Slot367RespinMode respinMode, CancellationToken token)
        {
            // Zero-length placeholder actions, so the WhenAll below always starts four tasks even
            // when a side's trail is not used in this mode.
            var trailLeftAction = (AbstractAction)new EmptyIntervalAction(0);
            var trailRightAction = (AbstractAction)new EmptyIntervalAction(0);
            if (_isLeftRespin.IsSatisfied(respinMode))
            {
                MoveToFooter(_leftFooterTrail.Value, ref _originalLeftPosition);
				trailLeftAction = new ParallelInterval(_leftFooterTrail.Value.PostStateMachineEventAndWait("play"),
					new MoveToPosition(_leftFooterTrail.Value, new Vector2D(TrailLeftX, TrailY))
                        .WithDuration(TrailMoveDuration)
                        .WithInterpolateFunction(Vector2D.LinearInterpolationDelegate));
            }
            if (_isRightRespin.IsSatisfied(respinMode))
            {
                MoveToFooter(_rightFooterTrail.Value, ref _originalRightPosition);
                trailRightAction = new ParallelInterval(_rightFooterTrail.Value.PostStateMachineEventAndWait("play"),
                    new MoveToPosition(_rightFooterTrail.Value, new Vector2D(TrailRightX, TrailY))
                        .WithDuration(TrailMoveDuration)
                        .WithInterpolateFunction(Vector2D.LinearInterpolationDelegate));
            }
            
            // The splash is moved for every respin mode, whether or not any trail plays.
            MoveToFooter(_footerSplash.Value, ref _splashOriginalPosition);
            try
            {
                var footerSplashAction = new MoveToPosition(_footerSplash.Value, new Vector2D(SplashX, SplashY))
                    .WithDuration(SplashMoveDuration)
                    .WithInterpolateFunction(Vector2D.LinearInterpolationDelegate);

				// All four tasks run at the same time. A cancellation ends the await, and the
				// empty catch swallows it so that the finally block can restore the nodes.
				await Task.WhenAll(
                    _framePulse.StartActionAsync(trailLeftAction, token),
                    _framePulse.StartActionAsync(trailRightAction, token),
                    _framePulse.StartActionAsync(footerSplashAction, token),
                    ShowFooterSplashAsync(token).WithCancellation(token)
                );
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Trails that were not moved in this mode are not under the holder, so
                // RemoveFromFooter skips them.
                RemoveFromFooter(_leftFooterTrail.Value, _originalLeftPosition);
                RemoveFromFooter(_rightFooterTrail.Value, _originalRightPosition);
                RemoveFromFooter(_footerSplash.Value, _splashOriginalPosition);
            }
        }

        private async Task ShowFooterSplashAsync(CancellationToken token)
        {
            // The wait, "win" and "hide" run one after another, so the splash appears only after
            // SplashDelay and hides only after its win state completes.
            await GameTimer.Wait(SplashDelay, _framePulse, token);
            await _footerSplash.Value.PostStateMachineEventAsync("win", token).WithCancellation(token);
            await _footerSplash.Value.PostStateMachineEventAsync("hide", token).WithCancellation(token);
        }

        private void RemoveFromFooter(ControlNode node, Vector2D position)
        {            
            // Acts only on nodes that are currently children of the holder, so calling it twice or
            // for a node that never moved does nothing.
            if (node.Parent != null && FooterHolder != null && FooterHolder.Children.Contains(node))
            {
                FooterHolder.RemoveChild(node);

                if (_originalParent != null)
                {
                    _originalParent.AddChild(node);
                    node.TransformModel.Position = position;
                }
            }
        }
    }
}
