using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UserInterface.Popups.FacebookReward
{
    /// <summary>
    /// The coins animation of a reward popup: the animation node goes through its coins states (coins0, coins1, ...)
    /// one after the other; when the last has played the reward is added to the user's coins and the popup is told.
    /// </summary>
    public class CoinsAnimator
    {
        private const int CoinsStatesCount = 12;

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("CoinsAnimator");

        public async Task AnimateAsync(ControlNode animObject, long bonus, Slots.Common.GameSession gameSession, Action completed)
        {
            try
            {
                for (var i = 0; i < CoinsStatesCount; i++)
                {
                    await animObject.PostStateMachineEventAsync("coins" + i);
                }
            }
            catch (Exception e)
            {
                Log.Error("Coins animation failed", e);
            }

            gameSession.AddToCoins(bonus);
            completed?.Invoke();
        }
    }
}
