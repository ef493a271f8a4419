/*
 * Contract for an in-app popup that collects an email address with a bool result. The view raises
 * text, save and close events, and save passes the entered string. The controller answers through
 * the error-message and close methods.
 */
using System;
using System.Threading;

namespace ZALVETIA.Common.UserInterface.Popups.InApp
{
    public interface IEmailRecordInAppPopup : IInAppPopup<bool>
    {
        event Action EmailTextChanged;
        event Action<string> SaveButtonClicked;
        event Action CloseButtonClicked;

        CancellationToken CancellationToken { get; }

        void PostInitialize(string backgroundImageUrl);
        void ErrorMsg_Show();
        void ErrorMsg_Hide();
        void ErrorType_General();
        void ErrorType_Empty();
        void ClosePopup();
    }
}
