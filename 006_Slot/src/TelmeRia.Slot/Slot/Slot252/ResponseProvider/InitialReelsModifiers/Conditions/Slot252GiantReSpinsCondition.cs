using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot252.ResponseProvider.InitialReelsModifiers.Conditions
{
    /// <summary>Slot 252 is in its giant respins (the respins at the giant respins game stage).</summary>
    public class Slot252GiantReSpinsCondition : ICondition<SpinResponse>
    {
        private readonly int _giantRespinsGameStage;

        public Slot252GiantReSpinsCondition(int giantRespinsGameStage)
        {
            _giantRespinsGameStage = giantRespinsGameStage;
        }

        public bool IsSatisfied(SpinResponse response)
        {
            return response.ReSpinCount > 0 &&
                   response.GameStage == _giantRespinsGameStage;
        }
    }
}
