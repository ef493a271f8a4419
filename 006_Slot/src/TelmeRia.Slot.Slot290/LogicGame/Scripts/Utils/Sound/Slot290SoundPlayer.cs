/*
 * Plays the sound extracted from the provider's node, fetching the node from the provider again on
 * each PlaySound call.
 */
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Slot.Slot290.Utils.Node;

namespace TelmeRia.Slot.Slot.Slot290.Utils.Sound
{
    public class Slot290SoundPlayer : ISlot290SoundPlayer
    {
        private readonly ISlot290NodeSceneProvider _nodeProvider;

        public Slot290SoundPlayer(ISlot290NodeSceneProvider nodeProvider)
        {
            _nodeProvider = nodeProvider;
        }

        public void PlaySound()
        {
	        Shared.Utils.PlaySound(_nodeProvider.GetNode().ExtractSound());
        }
    }
}
