namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller
{
    using Slots.Common.Utils;
    using TelmeRia.Shared.Slot.Components.Jackpot;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.ControlHolder;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Value;

    /// <summary>
    /// The panel item of a social jackpot: its amount counts as the social jackpot's ticker moves it (each value the
    /// value observer gives is shown at once); an update of the panel shows the last one.
    /// </summary>
    public class SocialJackpotFakeCountingJackpotItemController : IJackpotItemController
    {
        private readonly IJackpotControlProvider _jackpotControlProvider;
        private long _amount;

        public NamedJackpot JackpotType { get; }

        public SocialJackpotFakeCountingJackpotItemController(ISocialJackpotValueObserver valueObserver, IJackpotControlProvider jackpotControlProvider, NamedJackpot jackpotType)
        {
            _jackpotControlProvider = jackpotControlProvider;
            JackpotType = jackpotType;
            valueObserver.ValueUpdate += OnValueUpdate;
        }

        public void Update()
        {
            if (_jackpotControlProvider.JackpotControls == null)
            {
                return;
            }

            _jackpotControlProvider.GetControlsByType(JackpotType).ForEach(i => i.SetAmount(_amount));
        }

        private void OnValueUpdate(long amount)
        {
            _amount = amount;
            Update();
        }
    }
}
