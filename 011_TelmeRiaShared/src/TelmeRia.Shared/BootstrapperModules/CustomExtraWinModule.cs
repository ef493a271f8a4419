using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ExtraWin.Controllers;
using TelmeRia.Shared.Popups.ExtraWin.Controllers.Show;
using TelmeRia.Shared.Popups.ExtraWin.Controllers.Popup;
using ZALVETIA.Common.UI.UserInterface.Popups.ExtraWin.BigWin;
using ZALVETIA.Common.UI.UserInterface.Popups.ExtraWin.MegaWin;
using ZALVETIA.Common.UI.UserInterface.Popups.ExtraWin.SuperWin;

namespace TelmeRia.Shared.BootstrapperModules
{
    /// <summary>
    /// The extra win celebrations of a machine with its own big, mega and super win popups (the Custom*WinPopup
    /// scenes of the slot): the extra win controller, and one popup controller per extra win type.
    /// </summary>
    public class CustomExtraWinModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<ExtraWinController>()
                .As<IExtraWinController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<CustomBigWinPopupController>()
                .WithParameter(TypedParameter.From(ExtraWinType.BigWin))
                .As<IExtraWinPopupController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<CustomMegaWinPopupController>()
                .WithParameter(TypedParameter.From(ExtraWinType.MegaWin))
                .As<IExtraWinPopupController>()
                .InstancePerLifetimeScope();

            builder.RegisterModule<CustomSuperWinModule>();

            // the controllers of the popups that those open through the machine popup manager
            builder.RegisterType<ShowCustomExtraWinPopupController<CustomBigWinPopup>>();
            builder.RegisterType<ShowCustomExtraWinPopupController<CustomMegaWinPopup>>();
        }
    }
}
