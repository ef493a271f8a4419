/*
 * Loads this machine's sound players once and plays them by Slot178SoundType. Initialize finds ten
 * nodes by id in the sounds scene and stores the extracted players in a dictionary. PlaySound
 * looks a player up there, so it works only after Initialize has run.
 */
using System.Collections.Generic;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot178.CashIcons;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot178
{
    class Slot178SoundComponent : SlotComponent
    {
        /// <summary>
        /// One player per sound type. Asking PlaySound for a type that was never added throws
        /// KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<Slot178SoundType, SoundPlayerNode> _sounds = new Dictionary<Slot178SoundType, SoundPlayerNode>();

        public override void Initialize()
        {
            base.Initialize();
            // Calling Initialize a second time throws, because Dictionary.Add rejects keys that
            // are already present.
            InitializeSounds(MachineEnvironment.SoundsScene);
        }

        private void InitializeSounds(ContainerNode soundSceneObject)
        {
            _sounds.Add(Slot178SoundType.Icon33, soundSceneObject.FindById<AbstractNode>("icon_transition_33_sound").ExtractSound());
            _sounds.Add(Slot178SoundType.MightyCashTrigger, soundSceneObject.FindById<AbstractNode>("icon_mighty_cash_trigger").ExtractSound());
            _sounds.Add(Slot178SoundType.MightyCashWin, soundSceneObject.FindById<AbstractNode>("icon_mighty_cash_win").ExtractSound());
            _sounds.Add(Slot178SoundType.JackpotCoinsMini, soundSceneObject.FindById<AbstractNode>("icon_jp_coins_mini").ExtractSound());
            _sounds.Add(Slot178SoundType.JackpotCoinsMinor, soundSceneObject.FindById<AbstractNode>("icon_jp_coins_minor").ExtractSound());
            _sounds.Add(Slot178SoundType.JackpotCoinsMajor, soundSceneObject.FindById<AbstractNode>("icon_jp_coins_major").ExtractSound());
            _sounds.Add(Slot178SoundType.JackpotCoinsSuper, soundSceneObject.FindById<AbstractNode>("icon_jp_coins_super").ExtractSound());
            _sounds.Add(Slot178SoundType.JackpotCoinsGrand, soundSceneObject.FindById<AbstractNode>("icon_jp_coins_grand").ExtractSound());
            _sounds.Add(Slot178SoundType.CoinsFly, soundSceneObject.FindById<AbstractNode>("respin_coins_fly").ExtractSound());
            _sounds.Add(Slot178SoundType.MightyCashLanding, soundSceneObject.FindById<AbstractNode>("icon_mighty_cash_landing").ExtractSound());
        }

        public void PlaySound(Slot178SoundType soundType)
        {
            Utils.PlaySound(_sounds[soundType]);
        }
    }
}
