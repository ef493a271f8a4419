/*
 * User prompts for machine downloads: metered-connection consent, an in-progress notice and a
 * no-connection notice.
 */
using System.Threading.Tasks;

namespace Slots.Common.Machines
{
	public interface IMachinesDownloadMessageBoxService
	{
		Task<bool> CanDownloadOnMeteredConnection (int gameId);

		void ShowItsOnTheWay ();

		void ShowNoInternetConnection ();
	}
}
