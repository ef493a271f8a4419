using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Slot.Slot125.Jackpot;
using TelmeRia.Slot.SlotCommon.Slot125.Config;

namespace TelmeRia.Slot.Slot.Slot273.Jackpot
{
    /// <summary>
    /// 273's jackpot panel: 125's counting jackpots on the progressives the modules name, counted on the total bet of
    /// the feature bet manager (the bet with its feature bet multiplier).
    /// </summary>
    internal class Slot273JackpotComponent : Slot125JackpotComponent
    {
        private readonly FeatureBetFeatureManager _featureBetManager;

        public Slot273JackpotComponent(IList<int> jackpotProgressiveIds, IJackpotConfig slotConfig,
            IGameStateMachine<SpinResponse> stateMachine, FeatureBetFeatureManager featureBetManager)
            : base(jackpotProgressiveIds, slotConfig, stateMachine)
        {
            _featureBetManager = featureBetManager;
        }

        protected override double GetBet()
        {
            return _featureBetManager.TotalFeatureValue;
        }
    }
}
