/*
 * Contract for a collectibles package inbox item. It sets the album content type, package name and
 * message, user and sender names, a picture loaded from a URL, and a text or non-text template.
 */
using Monosyne.MVC;
using System;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls
{
    public interface ICollectiblesPackageUiControl : IInboxUiControl, IScrollItem, IDisposable
    {
        void SetButtonOpenPackageDisState(bool isCollect);

        void SetContentType(int albumId);

        void SetPackageName(string packageName);

        void SetPackageMessage(string message);

        void SetUserName(string name);

        void SetPackageSenderName(string name);

        void ReSubscribeButton();

        /// <summary>
        /// Returns a Task because the picture comes from a URL, so await it before relying on the
        /// picture.
        /// </summary>
        Task SetPackagePictureAsync(string imageUrl);

        void SetTemplateView(bool isText);
    }
}
