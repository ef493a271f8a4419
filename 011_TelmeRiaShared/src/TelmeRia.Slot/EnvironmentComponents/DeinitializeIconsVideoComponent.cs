/*
 * On deinitialize, it disposes the sounds scene and then removes video sprite nodes from the slot
 * scene. It does the same for the first _videoIconsCount animated icons of the icon model, and
 * only then runs the base deinitialize. Only videos that have no current frame and sit at frame 0
 * are removed, and the rest stay in place.
 */
using TelmeRia.Slot.Components;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using Slots.Common.Utils;

namespace TelmeRia.Slot.EnvironmentComponents
{
    class DeinitializeIconsVideoComponent : EnvironmentComponent
    {
        private readonly int _videoIconsCount;

        public DeinitializeIconsVideoComponent(int videoIconsCount) {
            _videoIconsCount = videoIconsCount;
        }

        public override void Deinitialize() {
            MachineEnvironment.SoundsScene.RemoveFromParentAndDispose();
            DeinitSlotVideos();
            DeinitilizeIconVideos();
            base.Deinitialize();
        }

        private void DeinitSlotVideos() {
            var slotVideos = MachineEnvironment.SlotScene.FindByType<VideoSpriteNode>();
            DisposeVideos(slotVideos);
        }

        private void DeinitilizeIconVideos() {
            var iconModel = MachineEnvironment.IconModel;
            for (int i = 0; i < _videoIconsCount; i++) {
                // Asks for the animated variant of icon i. A null result skips that index.
                var icons = iconModel.Icon(i, true);
                if (icons != null) {
                    var videoSprites = icons.FindByType<VideoSpriteNode>();
                    DisposeVideos(videoSprites);
                }
            }
        }

        private void DisposeVideos(IReadOnlyList<VideoSpriteNode> videos) {
            foreach (var video in videos) {
                // The node is hidden and deactivated before it leaves the tree and is disposed.
                if (video.VideoFrame == null && video.Frame == 0) {
                    video.Visible = false;
                    video.Active = false;
                    video.RemoveFromParentAndDispose();
                }
            }
        }
    }
}
