/*
 * Builds two tables that map game modes to sound names when the object is constructed. When the
 * init-game state is first entered, it looks up each named node in the slot scene and stores that
 * node's sound on the entry. MusicByMode covers the base game, free spin and respin modes.
 * SuperFsMusicByMode covers only the four free spin modes, with separate sound names. Both lists
 * exist from construction, but their Sound values are set only after init game is entered, so
 * callers must not read Sound before then.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using Monosyne.Fsm;
using Monosyne.Scene.Common.Sounds;
using Monosyne.Scene.Common.Sounds.Pool;
using Monosyne.Scene.V3;
using Slots.Common.Utils.Machines;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot280.Music
{
    internal class Slot280GameMusicConfiguration
    {
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IGameStateMachine<SpinResponse> _stm;

        public IReadOnlyList<Slot280GameMusicInfo> MusicByMode { get; }
        public IReadOnlyList<Slot280GameMusicInfo> SuperFsMusicByMode { get; }

        public Slot280GameMusicConfiguration(ISlotSceneProvider sceneProvider, IGameStateMachine<SpinResponse> stm)
        {
            _sceneProvider = sceneProvider;
            _stm = stm;

            // Only subscribes here; the scene lookups wait for OnInitGame, when the slot scene is
            // expected to be loaded.
            _stm.GetInitGame().Entered += OnInitGame;
            MusicByMode = GetMusicConfiguration();
            SuperFsMusicByMode = GetSuperFsMusicConfiguration();
        }

        private void OnInitGame()
        {
            // Unsubscribing before resolving means the sounds are looked up only on the first
            // entry into init game, even if the state is entered again.
            _stm.GetInitGame().Entered -= OnInitGame;
            ProcessConfigurations();
        }

        /// <summary>
        /// Each entry is a separate info object, so ReSpinsMode2 and ReSpinsMode2GiantReel share
        /// the name "respin_bg_1" but each gets its own Sound assigned from the same node.
        /// </summary>
        private List<Slot280GameMusicInfo> GetMusicConfiguration()
            => new List<Slot280GameMusicInfo>
            {
                new Slot280GameMusicInfo(Slot280GameMode.BaseGameMixedMode, "base_game_0"),
                new Slot280GameMusicInfo(Slot280GameMode.BaseGameMode1, "base_game_1"),
                new Slot280GameMusicInfo(Slot280GameMode.BaseGameMode2, "base_game_2"),
                new Slot280GameMusicInfo(Slot280GameMode.BaseGameMode3, "base_game_3"),
                new Slot280GameMusicInfo(Slot280GameMode.BaseGameMode4, "base_game_4"),
                new Slot280GameMusicInfo(Slot280GameMode.FreeSpinsMode1, "free_spins_0"),
                new Slot280GameMusicInfo(Slot280GameMode.FreeSpinsMode2, "free_spins_1"),
                new Slot280GameMusicInfo(Slot280GameMode.FreeSpinsMode3, "free_spins_2"),
                new Slot280GameMusicInfo(Slot280GameMode.FreeSpinsMode4, "free_spins_3"),
                new Slot280GameMusicInfo(Slot280GameMode.ReSpinsMode1, "respin_bg_0"),
                new Slot280GameMusicInfo(Slot280GameMode.ReSpinsMode2, "respin_bg_1"),
                new Slot280GameMusicInfo(Slot280GameMode.ReSpinsMode2GiantReel, "respin_bg_1"),
                new Slot280GameMusicInfo(Slot280GameMode.ReSpinsMode3, "respin_bg_2"),
                new Slot280GameMusicInfo(Slot280GameMode.ReSpinsMode4, "respin_bg_3")
            };

        /// <summary>
        /// Holds only FreeSpinsMode1 to FreeSpinsMode4, so a lookup in this list for any other mode
        /// finds no entry.
        /// </summary>
        private List<Slot280GameMusicInfo> GetSuperFsMusicConfiguration()
            => new List<Slot280GameMusicInfo>
            {
                new Slot280GameMusicInfo(Slot280GameMode.FreeSpinsMode1, "super_free_spins_0"),
                new Slot280GameMusicInfo(Slot280GameMode.FreeSpinsMode2, "super_free_spins_1"),
                new Slot280GameMusicInfo(Slot280GameMode.FreeSpinsMode3, "super_free_spins_2"),
                new Slot280GameMusicInfo(Slot280GameMode.FreeSpinsMode4, "super_free_spins_3"),
            };

        private void ProcessConfigurations()
        {
            // Every SoundName in both lists must match a node id in the slot scene, because the
            // FindById result is used directly to get the sound.
            foreach (Slot280GameMusicInfo musicInfo in MusicByMode)
                musicInfo.Sound = _sceneProvider.SlotScene.FindById<AbstractNode>(musicInfo.SoundName).GetSound();

            foreach (Slot280GameMusicInfo musicInfo in SuperFsMusicByMode)
                musicInfo.Sound = _sceneProvider.SlotScene.FindById<AbstractNode>(musicInfo.SoundName).GetSound();
        }
    }
}
