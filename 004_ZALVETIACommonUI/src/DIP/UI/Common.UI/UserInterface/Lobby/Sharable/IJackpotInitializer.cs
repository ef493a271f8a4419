/*
 * Sets a jackpot pool, identified by name, to a prize given as a double.
 */
using ZALVETIA.Common.UI.Model.Jackpot;

namespace ZALVETIA.Common.UI.UserInterface.Lobby
{
	public interface IJackpotInitializer
	{
		void SetJackpotPool(JackpotPoolName poolName, double prize);
	}
}
