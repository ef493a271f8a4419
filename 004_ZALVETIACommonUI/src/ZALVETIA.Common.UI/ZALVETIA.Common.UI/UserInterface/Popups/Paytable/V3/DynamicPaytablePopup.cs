using ZALVETIA.Common.Model.DynamicAssets;
using ZALVETIA.Common.Slots;
using TelmeRia.Core.ReelNetAPI;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Meta.API;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Paytable.V3
{
    public abstract class DynamicPaytablePopup : PaytablePopup
    {
        protected DynamicPaytablePopup(ContainerNode node) : base(node)
        {
        }

        public abstract void PostInitialize(StartGameResponse startGame, SpinResponse spinResponse);
    }
}
