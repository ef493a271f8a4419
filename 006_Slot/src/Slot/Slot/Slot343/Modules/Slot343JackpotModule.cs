using System.Collections.Generic;
using Autofac;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Counting.Props;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using TelmeRia.Slot.Slot.Slot290.Jackpot;
using TelmeRia.Slot.Slot.Slot290.Jackpot.Component;
using TelmeRia.Slot.Slot.Slot343.Jackpot;
using Monosyne.Ext;
namespace TelmeRia.Slot.Slot.Slot343.Modules;

/// <summary>
/// Autofac module that wires the slot's jackpot panel. It registers four server-fed panel items and
/// a social jackpot item. It supplies configs for scene node ids, type-to-id maps and digit
/// kerning, and it registers the prize-pool, win-listener and win-animation components. Each config
/// and component is one instance per lifetime scope. Subclasses can swap only the social item by
/// overriding RegisterSocialJackpotSpecificModule.
/// </summary>
public class Slot343JackpotModule : Module
{
    protected override void Load(ContainerBuilder builder)
    {
        // The shared panel module is registered before the per-jackpot item modules that are added
        // to it.
        builder.RegisterModule<JackpotPanelCommonModule>();

        // The four regular jackpots are configured identically, with server data, the default
        // structure and the Min update behaviour, and differ only in their named jackpot.
        builder.RegisterModule(new JackpotPanelItemModule(
            NamedJackpot.Minor, 
            JackpotDataSource.Server,
            JackpotItemStructureType.Default, 
            JackpotUpdateBehavior.Min));
        builder.RegisterModule(new JackpotPanelItemModule(
            NamedJackpot.Major, 
            JackpotDataSource.Server,
            JackpotItemStructureType.Default, 
            JackpotUpdateBehavior.Min));
        builder.RegisterModule(new JackpotPanelItemModule(
            NamedJackpot.Mega, 
            JackpotDataSource.Server,
            JackpotItemStructureType.Default, 
            JackpotUpdateBehavior.Min));
        builder.RegisterModule(new JackpotPanelItemModule(
            NamedJackpot.Grand,
            JackpotDataSource.Server,
            JackpotItemStructureType.Default, 
            JackpotUpdateBehavior.Min));

        builder.RegisterModule<SocialJackpotExternalBonusSlotScopeModule>();
        builder.RegisterModule<SocialJackpotPanelCommonModule>();
        // These node ids name the social jackpot root and its player-name text node in the scene.
        builder.Register(c => new SocialJackpotIntegrationStructureConfig { RootNodeId = "social_jackpot", PlayerNameTextNodeId = "player_name_txt" })
            .As<ISocialJackpotIntegrationStructureConfig>().InstancePerLifetimeScope();
        // This goes through the virtual hook so that a derived module can replace the social item.
        RegisterSocialJackpotSpecificModule(builder);

        // The single "Default" panel roots at the "jackpot" node and locates each element by
        // formatting "jackpot_{0}".
        builder.Register(c => new JackpotPanelNodesCommonStructureConfig
        {
            Panels = new Dictionary<string, JackpotPanelStructureSubConfig>
            {
                {
                    "Default", new JackpotPanelStructureSubConfig
                    {
                        RootJackpotPanel = "jackpot",
                        JackpotElementPattern = "jackpot_{0}",
                    }
                }
            }
        }).As<IJackpotPanelNodesCommonStructureConfig>().InstancePerLifetimeScope();

        // These values are what Slot343JackpotWinAnimationComponent matches against message id
        // plus one, so a message id of 0 through 4 maps to Minor through Social.
        builder.Register(c => new JackpotTypeToIdMappingConfig
        {
            TypeToIdMapping = new Dictionary<NamedJackpot, int>
            {
                { NamedJackpot.Minor, 1 },
                { NamedJackpot.Major, 2 },
                { NamedJackpot.Mega, 3 },
                { NamedJackpot.Grand, 4 },
                { NamedJackpot.Social, 5 },
            }
        }).As<IJackpotTypeToIdMappingConfig>().InstancePerLifetimeScope();

        // The integration map has the same numbers, so a named jackpot resolves to the id it was
        // found under. Changing either map alone changes which panel item animates.
        builder.Register(c => new JackpotTypeToIntegrationMappingConfig
        {
            TypeToIdMapping = new Dictionary<NamedJackpot, int>
            {
                { NamedJackpot.Minor, 1 },
                { NamedJackpot.Major, 2 },
                { NamedJackpot.Mega, 3 },
                { NamedJackpot.Grand, 4 },
                { NamedJackpot.Social, 5 },
            }
        }).As<IJackpotTypeToIntegrationMappingConfig>().InstancePerLifetimeScope();

        // A kerning of 1 is applied to the jackpot digit cells by default.
        builder.Register(c => new JackpotCellsPropsProviderConfig
        {
            DefaultKerning = 1f
        }).As<IJackpotCellsPropsProviderConfig>().InstancePerLifetimeScope();
        
        builder.RegisterType<Slot290JackpotPrizePoolController>().InstancePerLifetimeScope();
        builder.RegisterType<Slot290JackpotWinListenerComponent>().InstancePerLifetimeScope();
        // The animation component is resolved per scope and starts handling wins only after
        // Subscribe is called.
        builder.RegisterType<Slot343JackpotWinAnimationComponent>().InstancePerLifetimeScope();
    }

    protected virtual void RegisterSocialJackpotSpecificModule(ContainerBuilder builder)
    {
        // This registers the Social jackpot under the "Slot343SuperJackpot" key, using the default
        // structure and a display name.
        builder.RegisterModule(new SocialJackpotPanelItemCasinoModule(NamedJackpot.Social,"Slot343SuperJackpot",JackpotItemStructureType.Default, "Progression Wheel jackpot"));
    }
}
