using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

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

        /// <summary>Lays a touch widget over an item that takes no touches itself (a text line), and returns it.</summary>
        protected WidgetNode AddTouchHook(AbstractNode item)
        {
            var hook = new WidgetNode(Game) { Id = item.Id + "TouchHook", TouchableArea = item.CalculateBounds() };
            AddChild(hook);
            return hook;
        }

        protected async void OnSendLogItemClick()
        {
            await _logSender.SendLogsWithPopupAsync();
        }
    }
}
