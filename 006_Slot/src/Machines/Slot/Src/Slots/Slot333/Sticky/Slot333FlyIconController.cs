/*
 * Extends the sticky fly-icon controller so that flying particles start from the sticky chip at
 * the given position and play this game's fly-particle sound. When no chip exists at a position,
 * the fly control's own world position is used as the start. The sound is requested with a token
 * from this class's own cancellation source.
 */
using System.Threading;
using TelmeRia.Shared;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot326.Respin;
using TelmeRia.Slot.Slot.Slot326.Sticky;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot333.Sticky
{
    public class Slot333FlyIconController : Slot326FlyIconController
    {
        private readonly Slot333GameMusicController _musicController;
        /// <summary>
        /// Taken from _disposeTokenSource in the constructor and passed to every fly-particle play
        /// request.
        /// </summary>
        private readonly CancellationToken _cancelationToken;
        private readonly CancellationTokenSource _disposeTokenSource = new CancellationTokenSource();

        public Slot333FlyIconController(
          IFramePulse framePulse,
          ISpinStopFooter footer,
          ISlotUiControlFactory factory,
          ISlotSceneProvider slotSceneProvider,
          ISlot326StickyUiControl stickyControl,
          ISlot326ReSpinPanelController panel,
          Slot333GameMusicController musicController) 
            : base(framePulse, footer, factory, slotSceneProvider, stickyControl, panel)
        {
            this._musicController = musicController;
            this._cancelationToken = this._disposeTokenSource.Token;
        }

        protected override Vector2D GetSpawnLocation(int position)
        {
            // GetItem returns null when no chip sits at that position, which selects the fallback
            // below.
            ContainerNode containerNode = this.StickyControl.GetItem(position);
            if (containerNode == null)
                return ((AbstractNode)this.FlyControl).TransformModel.WorldTransform.Position;
            // The chip's position is expressed relative to the fly control, so the particle starts
            // on top of the chip.
            return Utils.GetPositionRelativeTo((AbstractNode)this.FlyControl, (AbstractNode)containerNode);
        }

        /// <summary>
        /// The base method is void, so the play task is awaited here and not returned to the
        /// caller.
        /// </summary>
        protected override async void PlayMusic() => await this._musicController.PlayFlyParticleMusic(this._cancelationToken);
    }
}
