using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UserInterface.Popups
{
    /// <summary>
    /// A popup with a hidden special-support item: a click on it sends the game's logs to support.
    /// The popup names its item in <see cref="SubscribeOnSendLogItemClick"/>.
    /// </summary>
    public abstract class SpecialSupportPopup<T> : PopupV3Layout<T>
    {
        private readonly ILogSenderWithPopup _logSender;

        protected SpecialSupportPopup(ContainerNode node, ILogSenderWithPopup logSender) : base(node)
        {
            _logSender = logSender;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            SubscribeOnSendLogItemClick();
        }

        protected abstract void SubscribeOnSendLogItemClick();

        protected async void OnSendLogItemClick()
        {
            await _logSender.SendLogsWithPopupAsync();
        }
    }
}
