/*
 * Extends the Slot178 respin sticky-icon handling to a separate bonus reel engine. Initialize must
 * run first. It resolves that engine and adds two icon layers beside its icon holder, one for
 * static sticky icons and one drawn above it for animations. Sticky icons are split by reel: reels
 * 0–4 stay with the base handling, and reel 5 is remapped to column 0 of the bonus engine. Both
 * sticking entry points run the base and bonus work together through Task.WhenAll.
 * _stuckBonusIcons records what is already stuck so that later responses add only new icons, and
 * UnStickIcons clears the layers and that record.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot178.Animation;
using TelmeRia.Slot.Slot.Slot178.Denomination;
using TelmeRia.Slot.Slot.Slot178;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot219.ReSpin
{
    internal class Slot219ReSpinStickyIconComponent : Slot178ReSpinStickyIconComponent
    {
        private readonly int _bonusEngineIndex;

        /// <summary>
        /// Assigned in Initialize. The null! initialisers only hold until then.
        /// </summary>
        private ReelEngine _bonusReelEngine = null!;

        private ReelsEngine.ReelsSceneObjects.IReelsIconsObject _stickyBonusIconsScene = null!;

        private ReelsEngine.ReelsSceneObjects.IReelsIconsObject _stickyBonusAnimationIconsScene = null!;

        /// <summary>
        /// Grows across successive responses and is emptied only by UnStickIcons.
        /// </summary>
        private readonly List<IconIndex> _stuckBonusIcons = new List<IconIndex>();

        public Slot219ReSpinStickyIconComponent(
            IActivityReSpinDetector activityReSpinDetector,
            Slot178DenominationPanelComponent denominationPanel,
            Slot178SoundComponent soundComponent,
            int animEngineIndex,
            int bonusEngineIndex,
            int duplicateIconIndexInterval,
            params int[] staticEngineIndexes) 
            : base(activityReSpinDetector, denominationPanel, soundComponent, animEngineIndex, duplicateIconIndexInterval, staticEngineIndexes)
        {
            _bonusEngineIndex = bonusEngineIndex;
        }

        public override void Initialize()
        {
            base.Initialize();
            _bonusReelEngine = MultiEnviroment.MultiReelEngines.ReelEngines[_bonusEngineIndex];

            var slotScene = MachineEnvironment.SlotScene;
            var iconsHolderContainerPath = MultiEnviroment.MultiSlotParams.Params[_bonusEngineIndex].ResourceConvention.IconsHolderName;
            _stickyBonusIconsScene = new IconsNode(((GameEnvironment)MachineEnvironment).Game);
            _stickyBonusAnimationIconsScene = new IconsNode(((GameEnvironment)MachineEnvironment).Game);
            // The holder name is a format template filled in with the bonus engine index.
            var iconsSceneRoot = slotScene.FindById<Monosyne.Scene.V3.AbstractNode>(string.Format(iconsHolderContainerPath, _bonusEngineIndex));
            // The new layers become siblings of the holder inside its parent. The cast throws if
            // that parent is not a ContainerNode.
            var iconsSceneRootContainer = (Monosyne.Scene.V3.ContainerNode)iconsSceneRoot.Parent;

            iconsSceneRootContainer.AddChild(_stickyBonusIconsScene.Node);
            iconsSceneRootContainer.AddChild(_stickyBonusAnimationIconsScene.Node);

            // The static layer takes the holder's draw order and position so stuck icons line up
            // with the reel cells.
            _stickyBonusIconsScene.Node.DrawOrder = iconsSceneRoot.DrawOrder;
            _stickyBonusIconsScene.Node.TransformModel.Position = iconsSceneRoot.TransformModel.Position;

            // Ten draw-order steps above the holder keep animated icons over the static sticky
            // layer.
            _stickyBonusAnimationIconsScene.Node.DrawOrder = iconsSceneRoot.DrawOrder + 10;
            _stickyBonusAnimationIconsScene.Node.TransformModel.Position = iconsSceneRoot.TransformModel.Position;
        }

        protected override Task StickIconsOnGameStart()
        {
            return Task.WhenAll(
                base.StickIconsOnGameStart(),
                StickBonusIconsAsync());
        }

        public override Task StickIconsAsync()
        {
            return Task.WhenAll(
                base.StickIconsAsync(),
                StickBonusIconsAsync());
        }

        public Task StickBonusIconsAsync()
        {
            // The stage is read from LastResponse, while the icons below come from
            // CurrentResponse.
            var allowedByStage = Slot219Constants.GameStagesToActivateBonusReel.Contains(LastResponse.GameStage);
            // Bonus icons are stuck if either the denomination is high or the stage is listed.
            // They are skipped only when both tests fail.
            if (!DenominationPanel.IsHighDenomination() && !allowedByStage)
            {
                return Task.CompletedTask;
            }

            // Except drops icons already recorded, by IconIndex equality, and also removes
            // duplicates. Drawable 28 is never stuck on the bonus reel.
            var newStickyIcons = GetBonusStickyIcons(CurrentResponse)
                .Except(_stuckBonusIcons)
                .Where(x => x.DrawableIndex != 28)
                .ToList();
            if (!newStickyIcons.Any())
            {
                return Task.CompletedTask;
            }

            // Icons are recorded before the stick animation finishes, so a second call during it
            // will not stick them again.
            _stuckBonusIcons.AddRange(newStickyIcons);
            return StickNewIconsAsync(
                _bonusReelEngine,
                _stickyBonusIconsScene,
                _stickyBonusAnimationIconsScene,
                newStickyIcons,
                ActionLauncher);
        }

        protected override IList<IconIndex> GetStickyIcons(SpinResponse spinResponse)
        {
            // Keeps only reels 0–4 for base sticking. Reel 5 is handled by the bonus path.
            return base.GetStickyIcons(spinResponse)
                .Where(x => x.Reel < 5)
                .ToList();
        }

        private IList<IconIndex> GetBonusStickyIcons(SpinResponse spinResponse)
        {
            return spinResponse
                .FromStickyIndexes()
                .Where(x => x.Reel == 5 && x.DrawableIndex != 46)
                .Select(x => new IconIndex(x.Reel-5, x.Line, x.DrawableIndex, x.IsAnimated))
                .ToList();
        }

        /// <summary>
        /// Animates one already remapped bonus icon on the bonus animation layer, returning
        /// whatever AnimateSingleIcon returns.
        /// </summary>
        public AbstractIntervalAction? AnimateSingleBonusIcon(IconIndex iconIndex)
        {
            return AnimateSingleIcon(
                _bonusReelEngine,
                _stickyBonusAnimationIconsScene,
                iconIndex);
        }

        public override void UnStickIcons()
        {
            base.UnStickIcons();
            // Base unsticking always runs. Bonus cleanup happens only when at least one bonus icon
            // was stuck.
            if (!_stuckBonusIcons.Any())
            {
                return;
            }
            _stickyBonusIconsScene.DrawableIcons.Clear();
            _stickyBonusIconsScene.Node.Hidden = true;
            _stickyBonusAnimationIconsScene.DrawableIcons.Clear();
            _stickyBonusAnimationIconsScene.Node.Hidden = true;
            // Stops animations and removes sticky entities on the bonus engine as well, before the
            // record is cleared so the next respin starts empty.
            _bonusReelEngine.StopAllAnimations();
            _bonusReelEngine.EntitiesEngine.RemoveAllStickyIconEntities();
            _stuckBonusIcons.Clear();
        }
    }
}
