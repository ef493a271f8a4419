using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot268.Jackpot
{
    /// <summary>
    /// The jackpots' nodes (one for each of the given jackpot ids): a jackpot shows its progress as the state
    /// "progress_{n}", and "filled" when it is won. The state names are a guess.
    /// </summary>
    public class Slot268JackpotsUiController
    {
        private readonly IEnumerable<int> _jackpotIds;
        private readonly Slot268JackpotUiControllerFactory _factory;
        private Dictionary<int, ControlNode> _jackpots;

        public Slot268JackpotsUiController(IEnumerable<int> jackpotIds, Slot268JackpotUiControllerFactory factory)
        {
            _jackpotIds = jackpotIds;
            _factory = factory;
        }

        public void SetProgress(int jackpotId, int progress, bool isFilled)
        {
            _jackpots = _jackpots ?? _jackpotIds.ToDictionary(id => id, id => _factory.Create(id));
            if (_jackpots.TryGetValue(jackpotId, out var jackpot))
            {
                jackpot?.PostStateMachineEvent(isFilled ? "filled" : "progress_" + progress);
            }
        }
    }
}
