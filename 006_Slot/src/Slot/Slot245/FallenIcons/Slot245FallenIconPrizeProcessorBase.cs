/*
 * Base for prize processors that collect a fallen icon's prize. The public entry casts the icon to
 * the Slot245 type and hands it to the subclass, which can use the helpers to fly a particle to
 * the footer and to raise the footer total. The particle node is shared by every call on the
 * instance. It is lifted out of its scene parent into the footer's win holder for the flight and
 * put back afterwards. Because the saved parent is a single field, each flight should finish
 * before the next starts.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.Components.FallenIcons;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Utils.Tweeners;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons
{
    public abstract class Slot245FallenIconPrizeProcessorBase : IFallenIconPrizeProcessor
    {
        /// <summary>
        /// Prize types this processor accepts; CanProcessType is a plain membership test on this
        /// list.
        /// </summary>
        protected readonly IList<int> PrizeTypes;
        protected readonly IFramePulse FramePulse;
        protected readonly ISpinStopFooter Footer;
        protected readonly ISlotSceneProvider SceneProvider;
        protected readonly IReelEngine ReelEngine;
        protected readonly IFooterFreeSpinsTotalWinController TotalWinController;

        private ControlNode _particle;
        private ContainerNode _particleParent;

        /// <summary>
        /// Looked up by id on first use and then cached in the field.
        /// </summary>
        private ControlNode Particle => _particle ?? (_particle = SceneProvider.SlotScene.FindById<ControlNode>("particle"));

        public Slot245FallenIconPrizeProcessorBase(
            IList<int> prizeTypes,
            IFramePulse framePulse,
            ISpinStopFooter footer,
            ISlotSceneProvider sceneProvider,
            IReelEngine reelEngine,
            IFooterFreeSpinsTotalWinController totalWinController)
        {
            PrizeTypes = prizeTypes;
            FramePulse = framePulse;
            Footer = footer;
            SceneProvider = sceneProvider;
            ReelEngine = reelEngine;
            TotalWinController = totalWinController;
        }

        public bool CanProcessType(int prizeType)
        {
            return PrizeTypes.Contains(prizeType);
        }

        public Task ProcessAsync(IFallenIcon icon, CancellationToken token)
        {
            return ProcessAsync((ISlot245FallenIcon) icon, token);
        }

        protected abstract Task ProcessAsync(ISlot245FallenIcon icon, CancellationToken token);

        protected async Task MoveToFooterAsync(IFallenIcon icon, CancellationToken token)
        {
            // The icon's prize display is reset and the particle is switched to the matching look
            // before it leaves, e.g. particle_2 for prize type 2.
            icon.CollectPrize();
            SetParticleState(icon.PrizeType);

            MoveToFooter();

            // Taken after the particle has been moved under the win holder, then shifted by the
            // engine's icon middle offset.
            var position = Particle.GetPositionRelativeTo(icon.Node);
            position += ReelEngine.GetIconMiddlePositionOffset();
            Particle.TransformModel.Position = position;

            // Flies the particle to the win holder with duration 500 and a quartic ease-in, so it
            // starts slowly and speeds up.
            var action = new MoveToObject(Particle, Footer.SlotFooter.WinHolder)
                .WithDuration(500)
                .WithInterpolateFunction(Vector2D.LinearInterpolationDelegate)
                .WithTimeFunction(t => Quart.EaseIn(t, 0, 1));
            
            await FramePulse.StartActionAsync(action, token);
            token.ThrowIfCancellationRequested();
            
            // On cancellation the throw above skips both steps, so the particle stays in the win
            // holder in its prize look.
            ReturnToParent(token);
            HideParticle();
        }

        protected Task SetTotalWinAsync(long iconTotalWin, CancellationToken token)
        {
            // Animates the footer total from its current value to current plus the icon's win,
            // e.g. 1000 plus 250 gives 1250. It then waits 1000 on the frame pulse timer.
            TotalWinController.StartDigitAnimation(TotalWinController.CurrentTotalWin + iconTotalWin);
            return GameTimer.Wait(1000, FramePulse, token);
        }

        private void SetParticleState(int prizeType)
        {
            Particle.PostStateMachineEvent($"particle_{prizeType}");
        }

        private void HideParticle()
        {
            Particle.PostStateMachineEvent("default");
        }

        private void MoveToFooter()
        {
            _particleParent = (ContainerNode) Particle.Parent;
            _particleParent.RemoveChild(Particle);
            Footer.SlotFooter.WinHolder.AddChild(Particle);
        }

        private void ReturnToParent(CancellationToken token)
        {
            // Skipped when cancelled or when the footer is gone, leaving the particle where it is.
            if (token.IsCancellationRequested || Footer == null || Footer.IsDisposed || Footer.SlotFooter == null)
            {
                return;
            }
            
            Footer.SlotFooter.WinHolder.RemoveChild(Particle);
            _particleParent?.AddChild(Particle);
        }
    }
}
