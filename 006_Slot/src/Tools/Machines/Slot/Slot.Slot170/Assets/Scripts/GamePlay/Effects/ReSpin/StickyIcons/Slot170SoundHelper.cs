using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot170
{
    /// <summary>The sounds of Slot170's respins: an icon of the quick hit or of the fast cash landing on the reels.</summary>
    internal enum ReSpinSoundType
    {
        QuickHitLanding,
        FastCashLanding
    }

    /// <summary>Plays Slot170's respin sounds, each a node of the machine's sounds scene (the ids are guesses).</summary>
    internal class Slot170SoundHelper
    {
        private static readonly Dictionary<ReSpinSoundType, string> SoundIds = new Dictionary<ReSpinSoundType, string>
        {
            { ReSpinSoundType.QuickHitLanding, "quick_hit_landing" },
            { ReSpinSoundType.FastCashLanding, "fast_cash_landing" }
        };

        private readonly ContainerNode _soundsScene;

        public Slot170SoundHelper(ContainerNode soundsScene)
        {
            _soundsScene = soundsScene;
        }

        public void PlaySound(ReSpinSoundType soundType)
        {
            _soundsScene?.FindById<AbstractNode>(SoundIds[soundType])?.ExtractSound().Play();
        }
    }
}
