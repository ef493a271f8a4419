/*
 * Contract for a bonus inbox item with a message. It shows coins on the button, trimmed name text,
 * avatar holder state and a read-write collect-enabled flag.
 */
using ZALVETIA.Common.UserInterface.UserCenter.Inbox;
using Monosyne.MVC;
using System;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls.LanriroBonus
{
    public interface ILanriroBonusWithMessageUiControl : IInboxUiControl, IScrollItem, IDisposable
    {
        bool CollectButtonEnabled { get; set; }

        void SetAvaHolderState(InboxAvatarHolderState value);

        void SetCoinsAtButton(double value);

        void SetMessage(string value);

        void SetTrimmedNameText(string value);


        /// <summary>
        /// Loads the avatar picture from a URL and completes with a bool result.
        /// </summary>
        Task<bool> SetAvaHolderPictureAsync(string url);
    }
}
