/*
 * Contract for managing game machines by game id: checking download, update and pending state,
 * deleting games, prioritizing or updating a game through a message box service, and pausing or
 * resuming downloads. SpecialAssetsManager calls IsDownloadingActive and holds back its own
 * downloads while it returns true.
 */
using System.Threading.Tasks;
using Slots.Common.Lobby.Model.Games;

namespace Slots.Common.Machines
{
	public interface IMachineManager
	{
		bool CanDelete (int gameId);
		void DeleteGame (int gameId);
		float GetProgress (int gameSubTypeId);
		bool HasUpdate (int gameId);
		bool IsDownloaded (int gameId);
	    bool IsDownloadingActive();
		bool IsMachineManagementEnabled { get; }
	    void PauseDownload();
		Task PrioritizeGame (int gameId, IMachinesDownloadMessageBoxService messageBoxService);
	    void ResumeDownload();

	    void Run();

		void SetGoldenRoomEnabled (bool enabled);
		void SetMachineManagementEnabled (bool enabled);

		Task<bool> UpdateGame (int gameId, IMachinesDownloadMessageBoxService _machinesDownloadMessageBoxService);

		bool IsPending(int p);

		Task Reinit(GameType gameType);
        Task Initialize(GameType rootGame, int userLevel);
        void Reset();
	}
}
