/*
 * Autofac module that adds Slot363 jackpot registrations on top of the Slot286 ones. It registers
 * the common social jackpot panel module and two panel items, SocialGrand and SocialMajor, which
 * share one resource name, label type and title. It also registers the social jackpot node ids and
 * the mapping from jackpot type to integration id, both per lifetime scope.
 */
using Autofac;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using TelmeRia.Slot.Slot.Slot286.Modules;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot363.Jackpot
{
    public class Slot363JackpotModule : Slot286JackpotModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Base registrations come first. Autofac uses the last registration of a service as
            // its default, so the configs below override any the base registers for the same
            // services.
            base.Load(builder);

            builder.RegisterModule<SocialJackpotPanelCommonModule>();
            builder.RegisterModule(new SocialJackpotPanelItemCasinoModule(NamedJackpot.SocialGrand, "Slot363MegaJackpot",
                JackpotItemStructureType.MultipleLabels, "Carnival Spectacular Social Jackpot"));
            builder.RegisterModule(new SocialJackpotPanelItemCasinoModule(NamedJackpot.SocialMajor, "Slot363MegaJackpot",
                JackpotItemStructureType.MultipleLabels, "Carnival Spectacular Social Jackpot"));
            builder.Register(c => new SocialJackpotIntegrationStructureConfig
                {
                    RootNodeId = "social_jp",
                    PlayerNameTextNodeId = "player_name_txt"
                }).As<ISocialJackpotIntegrationStructureConfig>()
                .InstancePerLifetimeScope();

            // Each jackpot type gets a distinct integer from 0 to 5; a type missing from this map
            // has no integration id.
            builder.Register(c => new JackpotTypeToIntegrationMappingConfig
                {
                    TypeToIdMapping = new Dictionary<NamedJackpot, int>
                    {
                        {NamedJackpot.Mini, 0},
                        {NamedJackpot.Minor, 1},
                        {NamedJackpot.Major, 2},
                        {NamedJackpot.Grand, 3},
                        {NamedJackpot.SocialGrand, 4},
                        {NamedJackpot.SocialMajor, 5},
                    }
                })
                .As<IJackpotTypeToIntegrationMappingConfig>().InstancePerLifetimeScope();
        }
    }
}
