using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot270.ScatterGame;

namespace TelmeRia.Slot.Slot.Slot270.Transitions
{
    /// <summary>What the scatter state of slot 270 plays: its scatter pick game, until the player's pick is shown.</summary>
    public class Slot270ScatterActionProvider
    {
        private readonly Slot270ScatterGameController _scatterGameController;

        public Slot270ScatterActionProvider(Slot270ScatterGameController scatterGameController)
        {
            _scatterGameController = scatterGameController;
        }

        public Task GetScatterActionsAsync(CancellationToken token)
        {
            return _scatterGameController.PlayAsync(token);
        }
    }
}
