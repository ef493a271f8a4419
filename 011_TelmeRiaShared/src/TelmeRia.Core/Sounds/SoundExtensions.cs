using Monosyne.Scene.V3;

namespace TelmeRia.Core.Sounds
{
    /// <summary>Sound helpers for scene nodes.</summary>
    public static class SoundExtensions
    {
        /// <summary>The sound player of a sound-scene node: the node itself, or the first sound player under it.</summary>
        public static SoundPlayerNode ExtractSound(AbstractNode node)
        {
            return node.ExtractSound();
        }
    }
}
