/*
 * Maps icon tags to sound player nodes; Collect replaces any node already held for a tag.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.WinAnimation
{
    public class Slot356ScatterSoundNodeProvider
    {
        private readonly IDictionary<string, SoundPlayerNode> _soundPlayerByIconTag = new Dictionary<string, SoundPlayerNode>();

        public void Collect(string tag, SoundPlayerNode soundPlayerNode)
        {
            _soundPlayerByIconTag[tag] = soundPlayerNode;
        }

        /// <summary>
        /// On a missing tag the out value is null, which callers check instead of a return value.
        /// </summary>
        public void TryGetSoundPlayerNode(string tag, out SoundPlayerNode soundPlayerNode)
        {
            _soundPlayerByIconTag.TryGetValue(tag, out soundPlayerNode);
        }
    }
}
