/*
 * Autofac module that wires the shared social jackpot panel item together with the casino-service
 * bonus provider. It adds one registration of its own and passes all four constructor values
 * unchanged to SocialJackpotPanelItemModule.
 */
using Autofac;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module
{
    public class SocialJackpotPanelItemCasinoModule : global::Autofac.Module
    {
        private readonly NamedJackpot _jackpotType;
        private readonly string _socialJackpotDependencyConstant;
        private readonly JackpotItemStructureType _itemStructureType;
        private readonly string _socialJackpotInstanceIds;

        /// <summary>
        /// The values are only stored here; Load reads them once, when it builds the shared module.
        /// </summary>
        public SocialJackpotPanelItemCasinoModule(NamedJackpot jackpotType, string socialJackpotDependencyConstant, JackpotItemStructureType itemStructureType, string socialJackpotInstanceIds)
        {
	        _jackpotType = jackpotType;
	        _socialJackpotDependencyConstant = socialJackpotDependencyConstant;
	        _itemStructureType = itemStructureType;
	        _socialJackpotInstanceIds = socialJackpotInstanceIds;
        }

        protected override void Load(ContainerBuilder builder)
        {
	        // SocialJackpotPanelItemModule's own registrations include no
	        // ISocialJackpotBonusProvider, so this is where that service comes from, with one
	        // instance per lifetime scope.
	        builder.RegisterType<SocialJackpotCasinoServiceBonusProvider>().As<ISocialJackpotBonusProvider>().InstancePerLifetimeScope();

	        builder.RegisterModule(new SocialJackpotPanelItemModule(_jackpotType, _socialJackpotDependencyConstant, _itemStructureType, _socialJackpotInstanceIds));
        }
    }
}
