/*
 * Keeps an index into a list of sound nodes and plays or stops the sound at that index, which can
 * be advanced with wraparound or reset.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Footer
{
    public class MultiplierSoundComponent
    {
        private int _currentSound = 0;

        public IList<SoundPlayerNode> MultiplierSounds { get; }

        public MultiplierSoundComponent(IList<SoundPlayerNode> multiplierSounds)
        {
            MultiplierSounds = multiplierSounds;
            ResetToFirstSound();
        }
        
        public void PlayCurrentSound()
        {
            // The bounds check makes playing a no-op when the list is empty.
            if (_currentSound < MultiplierSounds.Count)
            {
                MultiplierSounds[_currentSound].Play();
            }
        }

        public void StopCurrentSound()
        {
            if (_currentSound < MultiplierSounds.Count)
            {
                MultiplierSounds[_currentSound].Stop();
            }
        }

        public void GoToNextSound()
        {
            // Wraps at the end. With 3 sounds the index goes 0, 1, 2, 0. With an empty list, Count
            // - 1 is -1, so the index stays at 0.
            _currentSound = _currentSound < MultiplierSounds.Count - 1 ? _currentSound + 1 : 0;
        }

        public void ResetToFirstSound()
        {
            _currentSound = 0;
        }
    }
}
