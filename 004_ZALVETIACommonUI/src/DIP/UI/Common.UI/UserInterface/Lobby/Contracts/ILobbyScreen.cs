/*
 * Contract for the lobby screen. It enters and leaves rooms, reports which optional icon features
 * it supports, and raises click events for games, golden rooms and Xmas rooms. It also exposes
 * scroll control and holder nodes for jackpot winners, Mca and advertising. Init is asynchronous
 * and its jackpot controller and banner list both default to null, so callers can omit them but
 * should await the task before using the screen.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.Model.Jackpot;
using ZALVETIA.Common.UI.Model.Rooms;
using ZALVETIA.Common.UI.UserInterface.Jackpot;
using ZALVETIA.Common.UI.UserInterface.Lobby.Items;
using ZALVETIA.Common.UserInterface.GameIconFactory;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Rooms;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.Lobby
{
	public interface ILobbyScreen : IBackgroundSound
	{
		/// <summary>
		/// usingTransitions defaults to true, and C# compiles that default into each call site, so
		/// callers that omit it are only affected by a new default once they are rebuilt.
		/// </summary>
		void EnterToRoom(RoomName roomName, bool usingTransitions = true);

		void ExitFromRoom(bool usingTransitions = true);
		
		bool FeaturedMachineSupported { get; }
		bool TallIconSupported { get; }
		bool EliteMachineSupported { get; }

		void SetTallIconState(bool enabled);

		event Action<int, GameIconLocation> GameClicked;
		event Action<int, GameIconLocation> GameLongTap;
		event Action<LobbyGoldenRoomButtonUiControl> GoldenRoomClicked;
		event Action<RoomName> XmasRoomClicked;
		event Action<RoomName> OpenNewXmasRoomClicked;
		event Action<RoomName> OpenOldXmasRoomClicked;
		event Action OpenXmasChallengeCenterClicked;
		event Action CurrentRoomChanged;
		event Action OpenInfinityChallengeMap;
		Task Init(IJackpotStickerIconsController jackpotIconsStickerController = null, IList<AbstractNode> specialBanners = null);
		
		RoomName CurrentRoom { get; }
		/// <summary>
		/// Because this is a Func&lt;bool&gt;, invoking it with several subscribers returns only
		/// the last handler's result, and the other handlers' answers are lost.
		/// </summary>
		event Func<bool> OnBackRequested;
		float ScrollOffset { get; set; }
		void ScrollToContests(bool withAnimation);
		void Update(GameTime time);
        ContainerNode JackpotWinnersBgHolder { get; }
        ContainerNode McaHolder { get; }
		ContainerNode AdvertisingHolder { get; }
		Model.Rooms.IRoomsManager LobbyScreenRoomsManager { get; }

		void ScrollToGame(int gameSubTypeId);
		void ChangeMusic(SoundNode music);
	}

	/// <summary>
	/// Size of lobby slot icons, small or tall.
	/// </summary>
	public enum LobbySlotIconsType
	{
		Small,
		Tall
	}
}
