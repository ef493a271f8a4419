/*
 * Shared helpers for Slot 231 random features: they build icon descriptors placed on the reel
 * grid, send state events to animated icons, and play a per-icon landing sound. Subclasses supply
 * the sounds scene, icon model and reel config through the constructor and call the helpers while
 * they build their feature animations.
 */
using TelmeRia.Core.Sounds;
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Slot.Slot.Slot231.Features
{
    public abstract class Slot231RandomFeatureBase
    {
        private readonly ContainerNode _soundsScene;
        private readonly IIconModel _iconModel;
        private readonly IReelsConfig _reelConfig;

        protected Slot231RandomFeatureBase(ContainerNode soundsScene,
            IIconModel iconModel, IReelsConfig reelConfig)
        {
            _soundsScene = soundsScene;
            _iconModel = iconModel;
            _reelConfig = reelConfig;
        }
        
        /// <summary>
        /// Combines the icon id, the icon looked up from the model (animated or static, depending
        /// on anim) and its grid position into one IconsInfo.
        /// </summary>
        protected IconsInfo CreateIconInfo(int iconId, int reel, int line, bool anim = false)
        {
            return new IconsInfo
            {
                Id = iconId,
                Icon = _iconModel.Icon(iconId, anim),
                Position = PositionOnReel(reel, line)
            };
        }

        protected void SetAnimState(int iconId, string state)
        {
            // The event goes to the first child of the animated icon variant, so that icon must
            // have at least one child.
            _iconModel.Icon(iconId, true).Children[0].PostStateMachineEvent(state);
        }

        protected Vector2D PositionOnReel(int reelIndex, int lineIndex)
        {
            return new Vector2D(_reelConfig.SymbolSize.X * reelIndex, _reelConfig.SymbolSize.Y * lineIndex);
        }

        protected void PlayLandingForIcon(int iconId)
        {
            // The sound node id is built from the icon id, so icon 5 looks up
            // "icon_landing_5_sound" in the sounds scene.
            var landingReelSoundName = $"icon_landing_{iconId}_sound";
            TelmeRia.Shared.Utils.PlaySound(_soundsScene.FindById<AbstractNode>(landingReelSoundName)
                .ExtractSound());
        }
    }
}
