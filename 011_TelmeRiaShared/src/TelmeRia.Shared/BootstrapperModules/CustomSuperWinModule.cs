using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ExtraWin.Controllers.Show;
using TelmeRia.Shared.Popups.ExtraWin.Controllers.Popup;
using ZALVETIA.Common.UI.UserInterface.Popups.ExtraWin.SuperWin;

namespace TelmeRia.Shared.BootstrapperModules
{
    /// <summary>
    /// The super win celebration of a machine with its own super win popup (the CustomSuperWinPopup scene of the
    /// slot): its popup controller, and the controller of the popup it opens. CustomExtraWinModule loads it; a
    /// machine may also name it beside CustomExtraWinModule (the extra win controller takes the first controller of
    /// a win type).
    /// </summary>
    public class CustomSuperWinModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<CustomSuperWinPopupController>()
                .WithParameter(TypedParameter.From(ExtraWinType.SZ_SUPERWIN))
                .As<IExtraWinPopupController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ShowCustomExtraWinPopupController<CustomSuperWinPopup>>();
        }
    }
}
