/*
 * Each With method returns an IGenericPopup, so the title, text lines, buttons and other options
 * can be chained in one expression. HasNoChoices is exposed as a read-only flag.
 */
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UserInterface.Popups
{
    /// <summary>
    /// Represents a general-purpose dialog
    /// </summary>
    public interface IGenericPopup : IPopupV3<bool>
    {
        IGenericPopup WithTitle(string title);

        IGenericPopup WithText(params string[] lines);
        
        IGenericPopup WithButtons(params string[] buttons);

        IGenericPopup WithoutCloseButton();

        IGenericPopup WithoutButtons();

        IGenericPopup WithSpecialSupport();

        bool HasNoChoices { get; }  
    }
}
