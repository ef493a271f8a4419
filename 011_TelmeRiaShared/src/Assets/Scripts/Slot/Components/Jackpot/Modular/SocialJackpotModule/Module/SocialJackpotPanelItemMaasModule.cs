/*
 * Autofac module that wires the shared social jackpot panel item together with the Maas-service
 * bonus provider. It passes the jackpot type, dependency key, item structure type and instance ids
 * unchanged to SocialJackpotPanelItemModule. The three-argument constructor fixes the structure
 * type to Counting and passes the tier string on as the instance ids.
 */
using Autofac;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module
{
    public class SocialJackpotPanelItemMaasModule : global::Autofac.Module
    {
        private readonly NamedJackpot _jackpotType;
        private readonly string _socialJackpotDependencyConstant;
        private readonly JackpotItemStructureType _itemStructureType;
        private readonly string _socialJackpotInstanceIds;

        /// <summary>
        /// The values are only stored here; Load reads them once, when it builds the shared module.
        /// </summary>
        public SocialJackpotPanelItemMaasModule(NamedJackpot jackpotType, string socialJackpotDependencyConstant, JackpotItemStructureType itemStructureType, string socialJackpotInstanceIds)
        {
	        _jackpotType = jackpotType;
	        _socialJackpotDependencyConstant = socialJackpotDependencyConstant;
	        _itemStructureType = itemStructureType;
	        _socialJackpotInstanceIds = socialJackpotInstanceIds;
        }

        /// <summary>Another version's form: the social jackpot's tier names its instances; the item counts its amount.</summary>
        public SocialJackpotPanelItemMaasModule(NamedJackpot jackpotType, string socialJackpotDependencyConstant, string socialTier)
            : this(jackpotType, socialJackpotDependencyConstant, JackpotItemStructureType.Counting, socialTier)
        {
        }

        protected override void Load(ContainerBuilder builder)
        {
	        // The only difference from the casino module is this ISocialJackpotBonusProvider
	        // implementation. SocialJackpotPanelItemModule registers none of its own, so the
	        // choice made here is the one in effect.
	        builder.RegisterType<SocialJackpotMaasServiceBonusProvider>().As<ISocialJackpotBonusProvider>().InstancePerLifetimeScope();

	        builder.RegisterModule(new SocialJackpotPanelItemModule(_jackpotType, _socialJackpotDependencyConstant, _itemStructureType, _socialJackpotInstanceIds));
        }
    }
}
