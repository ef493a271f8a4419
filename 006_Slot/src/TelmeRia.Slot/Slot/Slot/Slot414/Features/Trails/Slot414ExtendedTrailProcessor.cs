/*
 * Plays wild-icon trail animations on the extended grid and triggers the trail sound once any wild
 * appears. It addresses scene nodes whose ids carry an extended segment. The constructor reads the
 * respin and upgrade conditions, defers the sound lookup, then calls InitializeTrails.
 * InitializeTrails fills a dictionary of lazy node lookups for the left and right ray of every
 * wild-collection reel and line index. On each play, the wild positions come from GetWilIcons, and
 * each wild's ray direction follows the current or previous respin mode. GetTrailAction sends the
 * play event to every ray node it finds.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot367.Conditions;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using TelmeRia.Slot.Slot.Slot367.Features.Respins.Sticky;
using TelmeRia.Slot.Slot.Slot367.Model;
using TelmeRia.Slot.Slot.Slot414.Configs;
using Slots.Common.Utils.Machines;
using System;
using System.Collections.Generic;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot414.Features.Trails
{
    public class Slot414ExtendedTrailProcessor : ISlot414TrailProcessor
    {
        /// <summary>
        /// The free spins progression worker selects the processor whose value is true, and plays
        /// that one.
        /// </summary>
        public bool IsExtendedGrid { get; }

        private const string RightRay = "right_ray_extended_{0}_{1}";
        private const string LeftRay = "left_ray_extended_{0}_{1}";
        private const string TrailSoundId = "trail_sound";

        private readonly ISlotSceneProvider _slotScene;

        private readonly Slot367MainConfig _mainConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IResponseProvider<Slot367MaasSpinModel> _maasResponseProvider;
        private readonly IResponseProvider<Slot367MaasStartGameModel> _maasStartGameResponseProvider;
        private readonly ISlot367StickyIconProvider _stickyIconProvider;
        private readonly Slot414ExtendedConfig _extendedConfig;

        /// <summary>
        /// Replaced on every InitializeTrails call. Each node is looked up in the slot scene only
        /// when its ray first plays.
        /// </summary>
        private Dictionary<string, Lazy<ControlNode>> _trails;
        private readonly Lazy<SoundPlayerNode> _anticipationSound;

        private readonly IResponseCondition<SpinResponse> _reSpinCondition;
        private readonly ICondition _isReSpinUpgrade;

        public Slot414ExtendedTrailProcessor(
            bool isExtendedGrid,

            ISlotSceneProvider slotScene,

            Slot367MainConfig mainConfig,

            IResponseProvider<SpinResponse> responseProvider,
            IResponseProvider<Slot367MaasSpinModel> maasResponseProvider,
            IResponseProvider<Slot367MaasStartGameModel> maasStartGameResponseProvider,

            ISlot367StickyIconProvider stickyIconProvider,
            IConditionProvider conditionProvider, 
            Slot414ExtendedConfig extendedConfig
        ) {
            IsExtendedGrid = isExtendedGrid;

            _reSpinCondition = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsReSpins");
            _anticipationSound = new Lazy<SoundPlayerNode>(() => UtilsV3.GetSound(slotScene.SoundScene.FindById<ControlNode>(TrailSoundId)));
            _isReSpinUpgrade = conditionProvider.GetCondition<ICondition>(Slot367ConditionConstants.IsRespinUpgrade);

            _slotScene = slotScene;
            _mainConfig = mainConfig;
            _responseProvider = responseProvider;
            _maasResponseProvider = maasResponseProvider;
            _maasStartGameResponseProvider = maasStartGameResponseProvider;
            _stickyIconProvider = stickyIconProvider;
            _extendedConfig = extendedConfig;

            // Called after every field is assigned, because the lookups read _slotScene,
            // _mainConfig and _extendedConfig.
            InitializeTrails();
        }

        public void InitializeTrails()
        {
            _trails = new Dictionary<string, Lazy<ControlNode>>();

            foreach (var reelIndex in _extendedConfig.WildCollectionReels)
            {
                for (var lineIndex = 0; lineIndex < _mainConfig.ReelsHeight.Count; lineIndex++)
                {
                    var lefRayId = string.Format(LeftRay, reelIndex, lineIndex);
                    var rightRayId = string.Format(RightRay, reelIndex, lineIndex);

                    // The ids live inside the loop body, so each closure keeps its own id. The
                    // Lazy keeps whatever FindById returned first, null included.
                    _trails.Add(lefRayId, new Lazy<ControlNode>(() => _slotScene.SlotScene.FindById<ControlNode>(lefRayId)));
                    _trails.Add(rightRayId, new Lazy<ControlNode>(() => _slotScene.SlotScene.FindById<ControlNode>(rightRayId)));
                }
            }
        }
        
        /// <summary>
        /// Respin mode RightLion lights only left rays, and LeftLion lights only right rays. A
        /// respin upgrade takes its direction from the previous mode. Base play and other respins
        /// light both rays.
        /// </summary>
        public void PlayTrailAnimations()
        {
            var wilIcons = GetWilIcons();
            // Read before the loop, so the current spin model must exist even when no wild is
            // found.
            var respinMode = _maasResponseProvider.Current.RespinMode;
            var isReSpin = _reSpinCondition.IsSatisfied(_responseProvider.Current, _responseProvider.Previous);

            foreach (var icon in wilIcons)
            {
                if (isReSpin && respinMode == Slot367RespinMode.RightLion)
                {
                    GetTrailAction(string.Format(LeftRay, icon.Reel, icon.Line));
                }
                else if (isReSpin && respinMode == Slot367RespinMode.LeftLion)
                {
                    GetTrailAction(string.Format(RightRay, icon.Reel, icon.Line));
                }
                else if (isReSpin && _isReSpinUpgrade.IsSatisfied())
                {
                    // None remains when no earlier model exists, and then this wild gets no ray.
                    var prevRespinMode = Slot367RespinMode.None;

                    // The previous spin model is used first. The start game model is consulted
                    // only when there is no previous spin.
                    if (_maasResponseProvider.Previous != null)
                    {
                        prevRespinMode = _maasResponseProvider.Previous.RespinMode;
                    }
                    else if (_maasStartGameResponseProvider.Current != null)
                    {
                        prevRespinMode = _maasStartGameResponseProvider.Current.RespinMode;
                    }

                    if (prevRespinMode == Slot367RespinMode.RightLion)
                    {
                        GetTrailAction(string.Format(LeftRay, icon.Reel, icon.Line));
                    }
                    else if (prevRespinMode == Slot367RespinMode.LeftLion)
                    {
                        GetTrailAction(string.Format(RightRay, icon.Reel, icon.Line));
                    }
                }
                else
                {
                    GetTrailAction(string.Format(LeftRay, icon.Reel, icon.Line));
                    GetTrailAction(string.Format(RightRay, icon.Reel, icon.Line));
                }
            }

            // At most one sound per call, started whenever at least one wild exists, even if no
            // ray node matched.
            if (!wilIcons.IsNullOrEmpty())
            {
                _anticipationSound.Value.Play();
            }
        }

        private IList<IconIndex> GetWilIcons()
        {
            // Respins animate only the newly stuck icons. Other spins animate every WildIcons
            // position in the view reels.
            if (_reSpinCondition.IsSatisfied(_responseProvider.Current, _responseProvider.Previous))
            {
                return _stickyIconProvider.GetNewStickyIconsIndexes();
            }
            return _responseProvider.Current.ViewReels.Find(_mainConfig.Icons.WildIcons);
        }

        private void GetTrailAction(string id)
        {
            // Positions outside the built reels and lines are ignored, and a null node is ignored
            // by the null-conditional chain.
            if (_trails.TryGetValue(id, out var trail))
            {
                trail?.Value?.PostStateMachineEvent("play");
            }
        }
    }
}
