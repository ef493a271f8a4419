using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Slot.Slot276.Progressive;

namespace TelmeRia.Slot.Slot.Slot276.Conditions
{
    /// <summary>
    /// The player's experience with slot 276's bets: the current bet has been played already (its progress, the keys
    /// on the gravestones, stands in the spin answers), so the start popup need not tell about the progressive.
    /// </summary>
    public class Slot276ExperienceConditionRegistrar : IConditionRegistrar
    {
        private const int ProgressCount = 5;

        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly GameFeatureManager _featureManager;
        private readonly Slot276ProgressDataProvider _progressDataProvider;

        public Slot276ExperienceConditionRegistrar(GameFeatureManager featureManager, Slot276ProgressDataProvider progressDataProvider,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
            _featureManager = featureManager;
            _progressDataProvider = progressDataProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            conditionProvider.RegisterCondition("IsAlreadyPlayedBet", new FuncCondition(IsAlreadyPlayedBet));
        }

        private bool IsAlreadyPlayedBet()
        {
            if (_responseProvider.Current == null)
            {
                return false;
            }

            var progress = _progressDataProvider.GetData();
            return Enumerable.Range(0, ProgressCount).Any(id => progress.GetCurrentProgressItemByBetById(_featureManager.BetId, id) != null);
        }
    }
}
