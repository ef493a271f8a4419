/*
 * Abstract paytable popup whose subclasses must load themselves from a StartGameResponse and a
 * SpinResponse after construction.
 */
using TelmeRia.Core.ReelNetAPI;
using Monosyne;
using Monosyne.Scene.V3;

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
