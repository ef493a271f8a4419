/*
 * Turns video nodes off when a bonus starts and back on when the bonus is canceled or finished.
 * Initialize gathers every VideoSpriteNode in the slot scene, plus those inside icons 0 to 19 from
 * the icon model. The three message handlers then deinitialize or reinitialize both lists. Icon
 * videos are only touched while VideoFrame is null and Frame is 0.
 */
using System.Collections.Generic;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot.Components;
using Monosyne.Components;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot150
{
    internal class Slot150DeinitSlotVideosComponent : ListenerSlotComponent,
        IListener<OnBonus>,
        IListener<BonusCanceled>,
        IListener<BonusFinished>
    {
        /// <summary>
        /// Number of icon ids, counted from 0, that are scanned for videos; ids with no icon are
        /// skipped.
        /// </summary>
        private const int SlotAnimIconsCount = 20;
        private IReadOnlyList<VideoSpriteNode> _videos;
        /// <summary>
        /// Filled in Initialize and iterated by the handlers without a null check, so Initialize
        /// has to run before any bonus message.
        /// </summary>
        private List<VideoSpriteNode> _iconsVideos;

        public override void Initialize()
        {
            base.Initialize();

            _videos = MachineEnvironment.SlotScene.FindByType<VideoSpriteNode>();
            _iconsVideos = GetIconsVideos();
        }

        private List<VideoSpriteNode> GetIconsVideos()
        {
            var iconsVideos = new List<VideoSpriteNode>();
            var iconsModel = MachineEnvironment.IconModel;
            for (int i = 0; i < SlotAnimIconsCount; i++)
            {
                var icon = iconsModel.Icon(i, true);
                if (icon != null)
                {
                    var iconVideos = icon.FindByType<VideoSpriteNode>();
                    iconsVideos.AddRange(iconVideos);
                }
            }

            return iconsVideos;
        }

        public void Handle(BonusCanceled message)
        {
            InitializeVideos();
            InitializeIconsVideos();
        }
        
        public void Handle(BonusFinished message)
        {
            InitializeVideos();
            InitializeIconsVideos();
        }

        public void Handle(OnBonus message)
        {
            DeinitializeVideos();
            DeinitializeIconsVideos();
        }

        /// <summary>
        /// Does nothing if Initialize has not filled _videos.
        /// </summary>
        private void DeinitializeVideos()
        {
            if (_videos == null)
            {
                return;
            }

            foreach (var video in _videos)
            {
                var component = video as GameComponent;

                component.Visible = false;
                component.Active = false;
                component.Deinitialize();
            }
        }

        private void DeinitializeIconsVideos()
        {
            foreach (var video in _iconsVideos)
            {
                // Icon videos that already have a frame, or a non-zero Frame, are left running.
                if (video.VideoFrame == null && video.Frame == 0)
                {
                    var component = video as GameComponent;

                    component.Visible = false;
                    component.Active = false;
                    component.Deinitialize();
                }
            }
        }


        private void InitializeVideos()
        {
            if (_videos == null)
            {
                return;
            }

            foreach (var video in _videos)
            {
                // Only videos that were deinitialized earlier are restarted, and each is
                // initialized before it is made active and visible.
                if (!video.IsInitialized)
                {
                    video.Initialize();
                    video.Active = true;
                    video.Visible = true;
                }
            }
        }

        private void InitializeIconsVideos()
        {
            foreach (var video in _iconsVideos)
            {
                if (video.VideoFrame == null && video.Frame == 0 && !video.IsInitialized)
                {
                    video.Initialize();
                    video.Active = true;
                    video.Visible = true;
                }
            }
        }
    }
}
