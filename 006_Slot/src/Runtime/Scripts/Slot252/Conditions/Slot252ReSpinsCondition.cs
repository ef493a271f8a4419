/*
 * Matches spin responses that still have respins left and are not in the giant respins stage. That
 * stage number is passed in at construction and compared with GameStage on every check.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot252.ResponseProvider.InitialReelsModifiers.Conditions
{
    public class Slot252ReSpinsCondition : ICondition<SpinResponse>
    {
        private readonly int _giantRespinsGameStage;

        public Slot252ReSpinsCondition(int giantRespinsGameStage)
        {
            _giantRespinsGameStage = giantRespinsGameStage;
        }

        public bool IsSatisfied(SpinResponse response)
        {
            return response.ReSpinCount > 0 &&
                   response.GameStage != _giantRespinsGameStage;
        }
    }
}
