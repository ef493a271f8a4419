using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.LobbyService.Games;
using Slots.Common.API.Model.Rooms;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using ZALVETIA.Common.UI.UserInterface.Jackpot;
using ZALVETIA.Common.UI.UserInterface.Lobby.Items;
using ZALVETIA.Common.UserInterface.GameIconFactory;

namespace ZALVETIA.Common.UI.UserInterface.Lobby
{
    /// <summary>
    /// The lobby's screen, built on its scene: the games of the lobby (one icon each, named by the machine's resource
    /// name, in the games holder; a click or a long tap on it is the game's), the room it is in, its scroll offset,
    /// its music, and the holders that the lobby's panels fill (jackpot winners, MCA, advertising, special banners).
    /// It has the members of ILobbyScreen but the rooms manager (LobbyScreenRoomsManager): the rooms manager that
    /// builds the rooms' pages (IRoomsManager) is not in the build, nor is an implementation of it in the sources.
    /// </summary>
    [SceneResource("Lobby/Main/scene.object")]
    public class LobbyScreen : UiControl, IBackgroundSound, IScreen
    {
        private readonly List<ButtonNode> _gameIcons = new List<ButtonNode>();
        private ContainerNode _gamesHolder;
        private ContainerNode _bannersHolder;
        private SoundNode _music;

        public LobbyScreen(ContainerNode root) : base(root)
        {
        }

        public event Action<int, GameIconLocation> GameClicked;
        public event Action<int, GameIconLocation> GameLongTap;
        public event Action<LobbyGoldenRoomButtonUiControl> GoldenRoomClicked;
        public event Action<RoomName> XmasRoomClicked;
        public event Action<RoomName> OpenNewXmasRoomClicked;
        public event Action<RoomName> OpenOldXmasRoomClicked;
        public event Action OpenXmasChallengeCenterClicked;
        public event Action CurrentRoomChanged;
        public event Action OpenInfinityChallengeMap;
        public event Func<bool> OnBackRequested;

        public AbstractNode Node => this;

        public RoomName CurrentRoom { get; private set; }

        public float ScrollOffset { get; set; }

        // The scene has no featured, nor elite, machine's place.
        public bool FeaturedMachineSupported => false;

        public bool TallIconSupported { get; private set; }

        public bool EliteMachineSupported => false;

        public ContainerNode JackpotWinnersBgHolder { get; private set; }

        public ContainerNode McaHolder { get; private set; }

        public ContainerNode AdvertisingHolder { get; private set; }

        /// <summary>The machines the lobby shows, by their sub-game id, in the order shown.</summary>
        public IEnumerable<int> ShownGames => _gameIcons.Select(icon => (int)icon.Tag);

        protected override void InitializeComponents()
        {
            _gamesHolder = _sceneObject.FindById<ContainerNode>("gamesHolder");
            _bannersHolder = _sceneObject.FindById<ContainerNode>("specialBannersHolder");
            JackpotWinnersBgHolder = _sceneObject.FindById<ContainerNode>("jackpotWinnersBgHolder");
            McaHolder = _sceneObject.FindById<ContainerNode>("mcaHolder");
            AdvertisingHolder = _sceneObject.FindById<ContainerNode>("advertisingHolder");
            _music = _sceneObject.FindById<SoundNode>("lobbyMusic");
        }

        public Task Init(IJackpotStickerIconsController jackpotIconsStickerController = null, IList<AbstractNode> specialBanners = null)
        {
            // The jackpot stickers go on the rooms' icons, which the rooms manager builds (not in the sources).
            foreach (var banner in specialBanners ?? Enumerable.Empty<AbstractNode>())
            {
                _bannersHolder.AddChild(banner);
            }

            return Task.CompletedTask;
        }

        /// <summary>Shows the games, one icon each in the order of their index; the games shown before are dropped.</summary>
        public void ShowGames(IEnumerable<GameSubType> games)
        {
            foreach (var icon in _gameIcons)
            {
                _gamesHolder.RemoveChild(icon);
                icon.Dispose();
            }

            _gameIcons.Clear();
            foreach (var game in games.OrderBy(g => g.index))
            {
                var gameSubTypeId = game.gameSubTypeId;
                var icon = new ButtonNode { Id = game.ResourceName, Tag = gameSubTypeId };
                icon.Clicked += () => GameClicked?.Invoke(gameSubTypeId, GameIconLocation.Page);
                icon.LongClicked += () => GameLongTap?.Invoke(gameSubTypeId, GameIconLocation.Page);
                _gameIcons.Add(icon);
                _gamesHolder.AddChild(icon);
            }
        }

        public void EnterToRoom(RoomName roomName, bool usingTransitions = true)
        {
            if (CurrentRoom == roomName)
            {
                return;
            }

            CurrentRoom = roomName;
            CurrentRoomChanged?.Invoke();
        }

        public void ExitFromRoom(bool usingTransitions = true)
        {
            EnterToRoom(RoomName.Lobby, usingTransitions);
        }

        public void SetTallIconState(bool enabled)
        {
            TallIconSupported = enabled;
        }

        // The contests are at the lobby's start.
        public void ScrollToContests(bool withAnimation)
        {
            ScrollOffset = 0;
        }

        /// <summary>Scrolls to the game's icon: the offset is its place among the icons shown.</summary>
        public void ScrollToGame(int gameSubTypeId)
        {
            var index = _gameIcons.FindIndex(icon => (int)icon.Tag == gameSubTypeId);
            if (index >= 0)
            {
                ScrollOffset = index;
            }
        }

        public void Update(GameTime time)
        {
        }

        public void ChangeMusic(SoundNode music)
        {
            var playing = _music?.IsPlaying == true;
            _music?.Stop();
            _music = music;
            if (playing)
            {
                PlayMusic();
            }
        }

        public void PlayMusic()
        {
            if (_music == null)
            {
                return;
            }

            _music.Looping = true;
            _music.Play();
        }

        public void StopMusic()
        {
            _music?.Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _gameIcons.Clear();
            }

            base.Dispose(disposing);
        }
    }
}
