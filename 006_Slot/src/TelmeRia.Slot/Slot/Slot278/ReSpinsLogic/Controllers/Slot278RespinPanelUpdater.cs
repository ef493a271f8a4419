using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.Controllers
{
    /// <summary>
    /// Counts the respin panel's total re-spins up while the prize grid is collected: each gold icon that reaches the
    /// footer adds one (with the panel's update animation) up to the spin's total; on skip the panel shows the total at once.
    /// </summary>
    public class Slot278RespinPanelUpdater
    {
        private readonly Slot278RespinPanelController _panel;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private int _value;
        private int _target;

        public Slot278RespinPanelUpdater(Slot278RespinPanelController panel, IResponseProvider<SpinResponse> responseProvider)
        {
            _panel = panel;
            _responseProvider = responseProvider;
        }

        public void Start(int goldCount)
        {
            _target = _responseProvider.Current?.TotalReSpins ?? 0;
            _value = _target - goldCount;
        }

        public void Update()
        {
            if (_value >= _target)
            {
                return;
            }

            _value++;
            _panel.UpdateMaxCount(_value);
        }

        public void Actualize()
        {
            _value = _target;
            _panel.UpdateWithoutAnimation(_target);
        }
    }
}
