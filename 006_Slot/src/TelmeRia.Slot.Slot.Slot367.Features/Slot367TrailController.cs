/*
 * Plays ray animations from wild or newly sticky icons toward the lions, and plays a trail sound
 * when any icon qualifies. The constructor prebuilds a lookup of left and right ray nodes for
 * reels 1 to 3 and for each line index taken from the configured reel heights. Each node is
 * resolved from the scene on first use. PlayTrailAnimations selects the icons, then decides which
 * rays to start for each icon from the respin state and the respin mode of the current, previous
 * or start-game response.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot367.Conditions;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using TelmeRia.Slot.Slot.Slot367.Features.Respins.Sticky;
using TelmeRia.Slot.Slot.Slot367.Model;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils.Machines;
using System;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot367.Features
{
    public class Slot367TrailController
    {
        private const string RightRay = @"right_ray_{0}_{1}";
        private const string LeftRay = @"left_ray_{0}_{1}";

        /// <summary>
        /// Rays exist only for reels 1 to 3 inclusive. Icons on other reels have no entry, and
        /// GetTrailAction skips them.
        /// </summary>
        private const int MinReel = 1;
        private const int MaxReel = 3;

        private const string TrailSoundId = @"trail_sound";
        private Dictionary<string, Lazy<ControlNode>> _trails;
        private readonly ISlotSceneProvider _slotScene;

        private readonly Slot367MainConfig _mainConfig;

        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly IResponseProvider<Slot367MaasSpinModel> _maasResponseProvider;
        private readonly IResponseProvider<Slot367MaasStartGameModel> _maasStartGameResponseProvider;
        private readonly Lazy<SoundPlayerNode> _anticipationSound;
        private readonly ISlot367StickyIconProvider _stickyIconProvider;

        private readonly IResponseCondition<SpinResponse> _reSpinCondition;

        private ICondition _isRespinUpgrade;
        public Slot367TrailController(
            ISlotSceneProvider slotScene,
            Slot367MainConfig mainConfig,
            IResponseProvider<SpinResponse> responseProvider,
            ISlot367StickyIconProvider stickyIconProvider,
            IConditionProvider conditionProvider,
            IResponseProvider<Slot367MaasSpinModel> maasResponseProvider,
            IResponseProvider<Slot367MaasStartGameModel> maasStartGameResponseProvider)
        {
            _slotScene = slotScene;
            _mainConfig = mainConfig;
            _responseProvider = responseProvider;
            _stickyIconProvider = stickyIconProvider;
            _maasResponseProvider = maasResponseProvider;
            _maasStartGameResponseProvider = maasStartGameResponseProvider;
            _reSpinCondition = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>(@"IsReSpins");
            _anticipationSound = new Lazy<SoundPlayerNode>(() => _slotScene.SoundScene.FindById<ControlNode>(TrailSoundId).GetSound());
            _isRespinUpgrade = conditionProvider.GetCondition<ICondition>(Slot367ConditionConstants.IsRespinUpgrade);
            InitializeTrails();
        }

        private void InitializeTrails()
        {
            _trails = new Dictionary<string, Lazy<ControlNode>>();

            const int elements = MaxReel;

            for (var i = MinReel; i <= elements; ++i)
            {
                for (int s = 0; s < _mainConfig.ReelsHeight.Count; s++)
                {
                    var lefRayId = string.Format(LeftRay, i, s);
                    var rightRayId = string.Format(RightRay, i, s);

                    // Each lambda captures the id built in its own iteration, so every entry
                    // resolves its own node.
                    _trails.Add(lefRayId, new Lazy<ControlNode>(() => _slotScene.SlotScene.FindById<ControlNode>(lefRayId)));
                    _trails.Add(rightRayId, new Lazy<ControlNode>(() => _slotScene.SlotScene.FindById<ControlNode>(rightRayId)));
                }
            }
        }

        public void PlayTrailAnimations()
        {
            var wilIcons = GetWilIcons();
            var mode = _maasResponseProvider.Current.RespinMode;
            // The respin test checks both the current and previous spin responses. It is evaluated
            // once for all icons.
            var isRespin = _reSpinCondition.IsSatisfied(_responseProvider.Current, _responseProvider.Previous);
            foreach (var iconPoint in wilIcons)
            {
                // In respins only the ray toward the opposite side plays: RightLion mode plays the
                // left ray, and LeftLion mode plays the right ray.
                if (isRespin && mode == Slot367RespinMode.RightLion)
                {
                    GetTrailAction(string.Format(LeftRay, iconPoint.Reel, iconPoint.Line));
                }
                else if (isRespin && mode == Slot367RespinMode.LeftLion)
                {
                    GetTrailAction(string.Format(RightRay, iconPoint.Reel, iconPoint.Line));
                }
                else if (isRespin && _isRespinUpgrade.IsSatisfied())
                {
                    var result = Slot367RespinMode.None;
                    if (_maasResponseProvider.Previous != null)
                    {
                        result = _maasResponseProvider.Previous.RespinMode;
                    }
                    else if (_maasStartGameResponseProvider.Current != null)
                    {
                        result = _maasStartGameResponseProvider.Current.RespinMode;
                    }

                    if (result == Slot367RespinMode.RightLion)
                    {
                        GetTrailAction(string.Format(LeftRay, iconPoint.Reel, iconPoint.Line));
                    }
                    else if (result == Slot367RespinMode.LeftLion)
                    {
                        GetTrailAction(string.Format(RightRay, iconPoint.Reel, iconPoint.Line));
                    }
                }
                else
                {
                    GetTrailAction(string.Format(LeftRay, iconPoint.Reel, iconPoint.Line));
                    GetTrailAction(string.Format(RightRay, iconPoint.Reel, iconPoint.Line));
                }
            }

            if (!wilIcons.IsNullOrEmpty())
            {
                // The sound plays once per call, not once per icon.
                _anticipationSound.Value.Play();
            }
        }

        private IList<IconIndex> GetWilIcons()
        {
            // During respins only icons that just became sticky get rays, so earlier sticky icons
            // do not replay theirs. Otherwise, every wild on the view qualifies.
            var isRespin = _reSpinCondition.IsSatisfied(_responseProvider.Current, _responseProvider.Previous);
            if (isRespin)
            {
                return _stickyIconProvider.GetNewStickyIconsIndexes();
            }

            return _responseProvider.Current.ViewReels.Find(_mainConfig.Icons.WildIcons);
        }

        private void GetTrailAction(string id)
        {
            // Ids without an entry and nodes missing from the scene are ignored.
            if (_trails.TryGetValue(id, out var value) && (value.Value != null))
            {
                value.Value.PostStateMachineEvent(@"play");
            }
        }
    }
}
