/*
 * Disposable purchase benefit that switches between small and big icon sizing and hands out a
 * ContainerNode through ExtractContainer.
 */
using System;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
    public interface IPurchaseBenefit : IDisposable
    {
        void SizeStatesContainer_SmallIcon();
        void SizeStatesContainer_BigIcon();
        ContainerNode ExtractContainer();
    }
}
