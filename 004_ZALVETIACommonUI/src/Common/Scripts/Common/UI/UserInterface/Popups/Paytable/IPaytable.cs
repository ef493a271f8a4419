/*
 * Paytable contract with an OnOpened event and a read-only TransformModel.
 */
using Monosyne.Models;
using System;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Paytable
{
    public interface IPaytable
    {
        event Action OnOpened;
        TransformModel TransformModelPaytable { get; }
    }
}
