/*
 * Vault promocode inbox item contract covering the count of identical promocodes, a ushort
 * percent, a trimmed name, a timer from a TimeSpan, apply-button disabling, a background node and
 * bounds.
 */
using System;
using Monosyne.MVC;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls.Promocodes
{
    public interface IVaultPromocodeUiControl : IInboxUiControl, IScrollItem, IDisposable
    {
        void SetAmountIdenticalPromocodeCount(int count);

        void SetPercentVaultPromocodeValue(ushort value);

        void SetTrimmedPromocodeVaultName(string name);

        void SetVaultPromocodeTimerValue(TimeSpan timeSpan);

        void DisableApplyButton();

        void SetBackground(AbstractNode abstractNode);

        /// <summary>
        /// Fully qualified because the Monosyne namespace itself is not imported here.
        /// </summary>
        Monosyne.Rectangle Bounds { get; }
    }
}
