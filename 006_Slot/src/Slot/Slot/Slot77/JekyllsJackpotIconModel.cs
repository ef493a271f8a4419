/*
 * An icon model that falls back to per-reel fast-cash nodes whenever the base model has no node
 * for an icon. The constructor looks up one static node and one animated node per reel, by the ids
 * icon_0_reel_i and anim_0_reel_i, and collects the animation actions of each animated node.
 */
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot77
{
    internal class JekyllsJackpotIconModel : RightIconModel
    {
        private readonly ControlNode[] _iconFastCash;
        private readonly ControlNode[] _animFastCash;

        public JekyllsJackpotIconModel(ContainerNode iconsScene, ContainerNode soundsScene,
            IGraphicsSlotParams slotParams, IIconNameConvention nameConvention) :
            base(iconsScene, soundsScene, nameConvention, new[] {slotParams.ResourceConvention.AnimationName})
        {
            _iconFastCash = new ControlNode[slotParams.ReelCount];
            _animFastCash = new ControlNode[slotParams.ReelCount];

            for (int i = 0; i < slotParams.ReelCount; i++)
            {
                _iconFastCash[i] = WrapIcon(iconsScene.FindById<AbstractNode>($"icon_0_reel_{i}"));
                _animFastCash[i] = WrapIcon(iconsScene.FindById<AbstractNode>($"anim_0_reel_{i}"));
                this.CollectActions(_animFastCash[i], slotParams.ResourceConvention.AnimationName);
            }
        }

        public override AbstractNode Icon(int iconIndex, bool animated, int reelIndex = 0)
        {
            // When the base returns null, the reel's own fast-cash node is returned whatever
            // iconIndex was asked for; reelIndex must be below ReelCount.
            var icon = base.Icon(iconIndex, animated, reelIndex) ??
                       (animated ? _animFastCash : _iconFastCash)[reelIndex];
            return icon;
        }

        public override SoundPlayerNode GetIconSound(int iconIndex)
        {
            // A missing icon sound falls back to icon 0's sound, which may itself be null.
            return base.GetIconSound(iconIndex) ?? base.GetIconSound(0);
        }
    }
}
