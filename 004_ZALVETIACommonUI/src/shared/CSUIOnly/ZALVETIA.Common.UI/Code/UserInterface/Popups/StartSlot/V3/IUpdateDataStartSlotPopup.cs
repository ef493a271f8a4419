/*
 * Contract for passing a spin response to the start popup. It is marked Obsolete, so each use
 * raises a compiler warning.
 */
using System;
using TelmeRia.Core.ReelNetAPI;
using JetBrains.Annotations;

namespace ZALVETIA.Common.UI.UserInterface.Popups.StartSlot.V3
{
    [Obsolete("Don't use this")]
    public interface IUpdateDataStartSlotPopup
    {
        /// <summary>
        /// NotNull is a JetBrains analysis annotation and adds no null check at run time.
        /// </summary>
        void SetSpinResponse([NotNull] SpinResponse response);
    }
}
