/*
 * Bonus inbox item contract covering coins, trimmed name, avatar holder state, a collect-enabled
 * flag and an avatar picture load that returns bool.
 */
using Monosyne.MVC;
using System;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls.LanriroBonus
{
    public interface ILanriroBonusUiControl : IInboxUiControl, IScrollItem, IDisposable
    {
        bool CollectButtonEnabled { get; set; }

        /// <summary>
        /// Fully qualified with global:: to reach InboxAvatarHolderState in another namespace
        /// without a using directive.
        /// </summary>
        void SetAvaHolderState(global::ZALVETIA.Common.UserInterface.UserCenter.Inbox.InboxAvatarHolderState value);
        void SetCoins(double value);
        void SetTrimmedNameText(string value);

        Task<bool> SetAvaHolderPictureAsync(string url);
    }
}
