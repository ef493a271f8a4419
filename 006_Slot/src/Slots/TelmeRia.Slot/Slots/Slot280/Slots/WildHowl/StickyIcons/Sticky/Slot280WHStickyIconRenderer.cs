/*
 * Keeps sticky icons for one reel engine. Each landing id listed in StickyIconsIds is drawn as a
 * background icon with the icon on top, in its own IconsNode, and recorded so the same cell is not
 * drawn twice. PreStickIcons seeds the icons from a whole grid, and reel stops add more only while
 * IsActive is set. PlayWinAnimationAsync plays the win animation on the background icon, and
 * UnStickIcons resets that icon's state machine and clears every stuck icon.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Sticky;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.ReelsSceneObjects;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot280.Slots.WildHowl.StickyIcons.Sticky
{
    internal class Slot280WHStickyIconRenderer : ISlot280StickyIconRenderer
    {
        private readonly IFramePulse _framePulse;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly Slot280WHStickyIconRendererDto _stickyDto;
        private readonly IIconModel _iconModel;
        private readonly IReelEngine _reelEngine;
        private readonly SoundPlayerNode _landingSound;
        /// <summary>
        /// Protected so subclasses overriding PlayWinAnimationAsync can play the same sound.
        /// </summary>
        protected readonly SoundPlayerNode _winSound;
        private readonly IReelsIconsObject _stickyIconNode;

        /// <summary>
        /// Stuck cells; StickIcon's Contains check decides duplicates by IconIndex equality.
        /// </summary>
        private readonly List<IconIndex> _stickedIcons = new List<IconIndex>();

        /// <summary>
        /// The renderer is identified by its background icon id.
        /// </summary>
        public int Id => _stickyDto.BgIconId;
        
        /// <summary>
        /// Gates only OnReelStopped; PreStickIcons sticks icons whatever this flag is.
        /// </summary>
        public bool IsActive { get; set; }

        public bool HasStickedIcons => _stickedIcons.Count > 0;

        public Slot280WHStickyIconRenderer(IFramePulse framePulse, IMultiReelEngine multiReelEngine,
            IMultiIconModel multiIconModel, ISlotSceneProvider sceneProvider,
            IMultiEngineSlotParams slotParams, IMultiEngineResponseHolder responseHolder,
            Slot280WHStickyIconRendererDto stickyDto)
        {
            _framePulse = framePulse;
            _responseHolder = responseHolder;
            _stickyDto = stickyDto;
            _reelEngine = multiReelEngine.ReelEngines[_stickyDto.EngineIndex];
            _iconModel = multiIconModel.IconModels[_stickyDto.EngineIndex];
            // Unlike the frame renderer, both sound names are looked up without an empty check.
            _landingSound = UtilsV3.GetSound(sceneProvider.SoundScene.FindById<AbstractNode>(_stickyDto.LandingSoundName));
            _winSound = UtilsV3.GetSound(sceneProvider.SoundScene.FindById<AbstractNode>(_stickyDto.WinSoundName));
            var iconsHolderName = slotParams.Params[_stickyDto.EngineIndex].ResourceConvention.IconsHolderName;
            var iconsHolder = sceneProvider.SlotScene.FindById<ContainerNode>(string.Format(iconsHolderName, _stickyDto.EngineIndex));
            var iconsObject = new IconsNode(sceneProvider.SlotScene.Game);
            iconsObject.Initialize();
            iconsHolder.AddChild(iconsObject);
            _stickyIconNode = iconsObject;
            _reelEngine.ReelStoped += OnReelStopped;
        }

        /// <summary>
        /// The outer list holds the reels and each inner list holds the ids from top line down. No
        /// landing sound plays here.
        /// </summary>
        public void PreStickIcons(List<List<int>> viewReels)
        {
            for (var reelIndex = 0; reelIndex < viewReels.Count; reelIndex++)
            {
                var reel = viewReels[reelIndex];
                for (var lineIndex = 0; lineIndex < reel.Count; lineIndex++)
                {
                    var iconId = reel[lineIndex];
                    StickIcon(reelIndex, lineIndex, iconId);
                }
            }
        }

        private void OnReelStopped(int reelIndex)
        {
            if (!IsActive)
            {
                return;
            }
            // The count before and after the scan decides the sound, e.g. 2 before and 3 after
            // plays it once, and an unchanged count stays silent.
            var stickIconsCount = _stickedIcons.Count;
            var reel = _responseHolder.SubViewReels[_stickyDto.EngineIndex][reelIndex];
            for (var lineIndex = 0; lineIndex < reel.Count; lineIndex++)
            {
                var iconId = reel[lineIndex];
                StickIcon(reelIndex, lineIndex, iconId);
            }
            if (_stickedIcons.Count > stickIconsCount)
            {
                Utils.PlaySound(_landingSound);
            }
        }

        private void StickIcon(int reelIndex, int lineIndex, int iconId)
        {
            if (!_stickyDto.StickyIconsIds.Contains(iconId))
                return;
            // Built with the flag true, matching every other IconIndex this renderer records.
            var iconIndex = new IconIndex(reelIndex, lineIndex, iconId, true);
            if (_stickedIcons.Contains(iconIndex))
                return;
            var iconNode = GetBgIcon();
            var stickyIconNode = GetStickyIcon(iconId);
            // The sticky icon's DrawOrder is set one above the background icon's, so it draws on
            // top at the same position.
            stickyIconNode.DrawOrder = iconNode.DrawOrder + 1;
            var coords = _reelEngine.GetIconPositionOnReels(reelIndex, lineIndex);
            // Two entries share one position: the background icon first, then the landed icon.
            _stickyIconNode.DrawableIcons.Add(new IconsInfo { Icon = iconNode, Id = _stickyDto.BgIconId, Position = coords});
            _stickyIconNode.DrawableIcons.Add(new IconsInfo { Icon = stickyIconNode, Id = iconId, Position = coords});
            _stickedIcons.Add(iconIndex);
        }

        protected AbstractNode GetBgIcon()
        {
            return _iconModel.Icon(_stickyDto.BgIconId);
        }

        /// <summary>
        /// Virtual so subclasses can supply a different node; the default asks the icon model for
        /// the id with the second argument true.
        /// </summary>
        protected virtual AbstractNode GetStickyIcon(int iconId)
        {
            return _iconModel.Icon(iconId, true);
        }

        /// <summary>
        /// Restarts the background icon's first child state machine and posts "default" to it, then
        /// forgets every stuck cell and drawn icon so the next round starts empty.
        /// </summary>
        public void UnStickIcons()
        {
            var iconNode = GetBgIcon();
            iconNode.Children.First().RestartStateMachine();
            iconNode.Children.First().PostStateMachineEvent("default");
            _stickedIcons.Clear();
            _stickyIconNode.DrawableIcons.Clear();
        }

        /// <summary>
        /// Plays the win sound, then runs the "win" animation of the background icon's first child;
        /// the task ends when that animation does.
        /// </summary>
        public virtual Task PlayWinAnimationAsync(CancellationToken token)
        {
            Utils.PlaySound(_winSound);
            var winAnimation = GetBgIcon().Children.First().GetAnimation("win");
            return _framePulse.StartActionSafeAsync(winAnimation, token);
        }
        
        public void Dispose()
        {
            _reelEngine.ReelStoped -= OnReelStopped;
        }
    }
}
