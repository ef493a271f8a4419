/*
 * Registers the split-popup start structure, marked Obsolete. SplitedPopupsReSpinsStartController
 * serves IReSpinsStartPopupController once per lifetime scope.
 * SplitedPopupsReSpinsStartPopupController is registered as itself and ExternallyOwned, so Autofac
 * does not dispose it. No closing type is chosen.
 */
using Autofac;
using TelmeRia.Shared.Popups.ReSpins.Structures.SplitedPopups.Start;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Popups.ReSpins.Controllers.SplitedPopups;
using System;

namespace TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SplitedPopups
{
    [Obsolete("Use SingleStructure re spin popups instead for new machines")]
    public class SplitedPopupsReSpinsStartPopupModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<SplitedPopupsReSpinsStartController>().As<IReSpinsStartPopupController>().InstancePerLifetimeScope();
            builder.RegisterType<SplitedPopupsReSpinsStartPopupController>().ExternallyOwned();
        }
    }
}
