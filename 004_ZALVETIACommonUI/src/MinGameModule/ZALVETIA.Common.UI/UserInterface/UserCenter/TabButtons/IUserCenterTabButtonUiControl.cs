/*
 * Tab button contract: a Clicked event plus switches among ready, loading, locked and maintenance
 * states.
 */
using System;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.TabButtons
{
    public interface IUserCenterTabButtonUiControl
    {
        event Action Clicked;

        void SetStateReady();

        void SetStateLoading();

        void SetStateLocked();

        void SetStateMaintenance();
    }
}
