/*
 * Reacts to each reel stop of the engine. On the first and last reels it asks the top tapes
 * replacer to swap free spin top tapes. It also plays a landing sound for an anticipated icon when
 * the current spin's visible reels meet the landing rule. Sounds are looked up in the sound scene
 * lazily, one per anticipated icon, from the table Initialize builds, and Unsubscribe detaches the
 * reel stop handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot408.Configs;
using TelmeRia.Slot.Slot.Slot408.Icons;
using TelmeRia.Slot.Slot.Slot408.Model;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot408.Providers;
using Monosyne.Scene.V3;
using IResponseProvider = TelmeRia.Core.ReelNetAPI.IResponseProvider<TelmeRia.Slot.Slot.Slot408.Model.Slot408MaasSpinModel>;

namespace TelmeRia.Slot.Slot.Slot408.Landing
{
    public class Slot408JackpotLandingComponent : SlotComponent
    {
        /// <summary>
        /// Only these two reels trigger tape replacement and landing sounds.
        /// </summary>
        private const int FirstReelIndex = 0;
        private const int LastReelIndex = 4;
        
        /// <summary>
        /// Formatted with the icon id, e.g. icon 12 gives icon_landing_12_sound.
        /// </summary>
        private const string JackpotSoundId = "icon_landing_{0}_sound";

        private readonly ISlot408EngineProvider _engineProvider;
        private readonly Slot408IconsConfig _iconsConfig;
        private readonly IResponseProvider _responseProvider;
        private readonly ISlotSceneProvider _slotSceneProvider;
        
        private Dictionary<int, Lazy<SoundPlayerNode>> _jackpotLandingSoundById;
        private readonly Slot408TopTapesReplacer _topTapesReplacer;

        public Slot408JackpotLandingComponent(
            ISlot408EngineProvider engineProvider,
            Slot408IconsConfig iconsConfig,
            IResponseProvider responseProvider,
            ISlotSceneProvider slotSceneProvider,
            Slot408TopTapesReplacer topTapesReplacer)
        {
            _engineProvider = engineProvider;
            _iconsConfig = iconsConfig;
            _responseProvider = responseProvider;
            _slotSceneProvider = slotSceneProvider;
            _topTapesReplacer = topTapesReplacer;
        }

        public override void Initialize()
        {
            base.Initialize();

            _engineProvider.GetEngine().ReelStoped += OnReelStopped;
            
            _jackpotLandingSoundById = new Dictionary<int, Lazy<SoundPlayerNode>>();
            foreach (var icon in _iconsConfig.AnticipatedIcons)
            {
                var soundId = string.Format(JackpotSoundId, icon);
                // Add throws if AnticipatedIcons lists the same id twice. The scene lookup runs
                // only on the first Value access.
                _jackpotLandingSoundById.Add(icon, new Lazy<SoundPlayerNode>(() =>
                {
                    return _slotSceneProvider.SoundScene.FindById<AbstractNode>(soundId).ExtractSound();
                }));
            }
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();
            
            _engineProvider.GetEngine().ReelStoped -= OnReelStopped;
        }

        private void OnReelStopped(int reelIndex)
        {
            // Tape replacement runs on reels 0 and 4 whether or not a sound plays.
            if (reelIndex is FirstReelIndex or LastReelIndex)
            {
                _topTapesReplacer.ReplaceFreeSpinTopTapes(reelIndex);
            }
            
            PlayJackpotLandingSound(reelIndex);
        }

        private void PlayJackpotLandingSound(int reelIndex)
        {
            if (!IsAllowedToPlayJackpotSound(reelIndex))
            {
                return;
            }

            // Picks the first anticipated icon in reel order, which may differ from
            // AnticipatedIcons[0]. When none is present, FirstOrDefault yields 0 and the lookup
            // finds a sound only if 0 is itself an anticipated id.
            var jackpotIcon = _responseProvider.Current.ViewReels[reelIndex].FirstOrDefault(i => _iconsConfig.AnticipatedIcons.Contains(i));
            if (_jackpotLandingSoundById.TryGetValue(jackpotIcon, out var sound))
            {
                // Nothing plays if the extracted sound is null.
                sound.Value?.Play();
            }
        }

        /// <summary>
        /// Reels 1 to 3 never allow a sound, and reel 0 needs AnticipatedIcons[0] on it. Reel 4
        /// needs AnticipatedIcons[0] on reel 0 and any anticipated icon on reel 4, e.g. reel 0
        /// without AnticipatedIcons[0] silences reel 4 even when reel 4 shows one.
        /// </summary>
        private bool IsAllowedToPlayJackpotSound(int reelIndex)
        {
            switch (reelIndex)
            {
                case not FirstReelIndex and not LastReelIndex:
                    return false;
                case FirstReelIndex:
                {
                    var jackpotOnFirstReel = _responseProvider.Current.ViewReels[FirstReelIndex]
                        .Any(i => i == _iconsConfig.AnticipatedIcons[0]);
                    return jackpotOnFirstReel;
                }
            }

            var jackpotOnFirstReelForLastReel = _responseProvider.Current.ViewReels[FirstReelIndex]
                .Any(i => i == _iconsConfig.AnticipatedIcons[0]);
            var jackpotOnLastReel = _responseProvider.Current.ViewReels[LastReelIndex]
                .Any(i => _iconsConfig.AnticipatedIcons.Contains(i));
            return jackpotOnFirstReelForLastReel && jackpotOnLastReel;
        }
    }
}
