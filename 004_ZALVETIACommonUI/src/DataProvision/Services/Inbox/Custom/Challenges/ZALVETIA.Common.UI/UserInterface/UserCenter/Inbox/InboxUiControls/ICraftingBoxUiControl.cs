/*
 * Contract for a crafting box inbox item. It sets the box name and message, user and sender names,
 * a picture loaded from a URL, a benefit icon and a text or non-text template.
 */
using Monosyne.MVC;
using Monosyne.Scene.V3;
using System;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls
{
    public interface ICraftingBoxUiControl : IInboxUiControl, IScrollItem, IDisposable
    {
        void SetButtonState(bool isCollect);

        void SetCraftingBoxMessage(string message);

        void SetUserName(string name);

        void SetCraftingBoxSenderName(string name);

        void ReSubscribeButton();

        Task SetCraftingBoxPictureAsync(string imageUrl);

        /// <summary>
        /// Accepts any AbstractNode as the benefit icon.
        /// </summary>
        void SetBenefitIcon(AbstractNode icon);

        void SetTemplateView(bool isText);

        void SetBoxName(string name);
    }
}
