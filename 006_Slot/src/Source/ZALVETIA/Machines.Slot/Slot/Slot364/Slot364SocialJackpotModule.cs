/*
 * Autofac module that wires the Slot364 social jackpot panel. It pulls in the shared jackpot and
 * social jackpot panel modules, adds the slot-specific panel item, and then registers four config
 * objects. Each config is built by its lambda when first resolved and kept as one instance per
 * lifetime scope, so every scope gets its own copy.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Counting.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using NamedJackpot = TelmeRia.Shared.Slot.Components.Jackpot.NamedJackpot;

namespace TelmeRia.Slot.Slot.Slot364
{
    public class Slot364SocialJackpotModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<JackpotPanelCommonModule>();
            builder.RegisterModule<SocialJackpotPanelCommonModule>();
            // Virtual hook called between the common modules and the configs, so a subclass can
            // register different panel items while keeping the same configs.
            RegisterSlotSpecificModules(builder);
            builder.Register(c => new SocialJackpotIntegrationStructureConfig()
            {
                RootNodeId = "social_jp",
                PlayerNameTextNodeId = "player_name_txt"
            }).As<ISocialJackpotIntegrationStructureConfig>().InstancePerLifetimeScope();
            builder.Register(c => new JackpotCommonCountingConfig()
            {
                JackpotDigitsBufferSize = 50,
                JackpotShiftDuration = 250
            }).As<IJackpotCommonCountingConfig>().InstancePerLifetimeScope();
            // Only NamedJackpot.NonCashing is mapped, to integration id 0; no other jackpot type
            // has an entry.
            builder.Register(c => new JackpotTypeToIntegrationMappingConfig()
            {
                TypeToIdMapping = new Dictionary<NamedJackpot, int> { { NamedJackpot.NonCashing, 0 } },
            }).As<IJackpotTypeToIntegrationMappingConfig>().InstancePerLifetimeScope();
            // A single panel keyed "Default", whose element pattern uses the same "social_jp" id
            // as RootNodeId above.
            builder.Register(c => new JackpotPanelNodesCommonStructureConfig()
            {
                Panels = new Dictionary<string, JackpotPanelStructureSubConfig>()
                {
                    {
                        "Default",
                        new JackpotPanelStructureSubConfig()
                        {
                            RootJackpotPanel = "jackpot_panel",
                            JackpotElementPattern = "social_jp"
                        }
                    }
                }
            }).As<IJackpotPanelNodesCommonStructureConfig>().InstancePerLifetimeScope();
        }

        protected virtual void RegisterSlotSpecificModules(ContainerBuilder builder)
        {
            // Registers one panel item for NonCashing with the "Slot364MegaJackpot" id, the
            // SimpleWithPlayer structure type and the "Social Jackpot" string.
            builder.RegisterModule(new SocialJackpotPanelItemCasinoModule(
                NamedJackpot.NonCashing,
                "Slot364MegaJackpot",
                JackpotItemStructureType.SimpleWithPlayer,
                "Social Jackpot"));
        }
    }
}
