/*
 * Registers the split-popup end structure, marked Obsolete. SplitedPopupsReSpinsEndController
 * serves IReSpinsEndPopupController once per lifetime scope.
 * SplitedPopupsReSpinsEndPopupController is registered as itself and ExternallyOwned, so Autofac
 * does not dispose it. No closing type is chosen.
 */
using Autofac;
using TelmeRia.Shared.Popups.ReSpins.Structures.SplitedPopups.End;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Popups.ReSpins.Controllers.SplitedPopups;
using System;

namespace TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SplitedPopups
{
    [Obsolete("Use SingleStructure re spin popups instead for new machines")]
    public class SplitedPopupsReSpinsEndPopupModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<SplitedPopupsReSpinsEndController>().As<IReSpinsEndPopupController>().InstancePerLifetimeScope();
            builder.RegisterType<SplitedPopupsReSpinsEndPopupController>().ExternallyOwned();
        }
    }
}
