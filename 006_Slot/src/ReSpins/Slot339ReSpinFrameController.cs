/*
 * Chooses which re-spin background the frame shows from two giant-position conditions read from
 * the condition provider.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins
{
    internal class Slot339ReSpinFrameController
    {
        private readonly Slot339ReSpinFrame _frame;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ICondition _isLeftReSpin;
        private readonly ICondition _isRightReSpin;

        public Slot339ReSpinFrameController(Slot339ReSpinFrame frame, IConditionProvider conditionProvider, IResponseProvider<SpinResponse> responseProvider)
        {
            _frame = frame;
            _responseProvider = responseProvider;
            _isLeftReSpin = conditionProvider.GetCondition<ICondition>("IsReSpinWithGiantLeft");
            _isRightReSpin = conditionProvider.GetCondition<ICondition>("IsReSpinWithGiantRight");
        }

        public void SetReSpinBackgroundFrame()
        {
            // Left is checked first, so when both conditions hold the left frame is used; when
            // neither holds, the regular frame is set.
            if (_isLeftReSpin.IsSatisfied())
            {
                _frame.SetLeftReSpinFrame();
                return;
            }

            if (_isRightReSpin.IsSatisfied())
            {
                _frame.SetRightReSpinFrame();
                return;
            }
            
            _frame.SetRegularReSpinFrame();
        }
    }
}
