/*
 * Exposes one parameterless Clicked event, so handlers learn that a click happened but receive no
 * data with it.
 */
using System;

namespace ZALVETIA.Common.UI.UserInterface.Pet.MainMenu
{
    public interface IPetMainMenuButton
    {
        event Action Clicked;
    }
}
