/*
 * Registers the change-bet process controller, confirmation component and popup controller with
 * Autofac, giving each a mini-map controller or tile-map data provider picked by registration
 * name, so one interface can resolve to a different implementation for each consumer.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Shared.TileMapInfra.MiniMap;

namespace TelmeRia.Slot.Slot.Slot310.Modules
{
    public class Slot310ChangeBetConfirmationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<Slot310ChangeBetProcessController>()
                .WithParameter(
                    ResolvedParameter.ForNamed<IMiniMapController>(Controllers.ResetMiniMap)
                ).InstancePerLifetimeScope();

            builder.RegisterType<Slot310ChangeBetConfirmationComponent>()
                .WithParameter(
                    ResolvedParameter.ForNamed<ITileMapDataProvider>(Providers.WithNotWalkingTiles)
                ).InstancePerLifetimeScope();

            // With no instance scope set, each resolve creates a new popup controller, and
            // ExternallyOwned leaves its disposal to the code that resolved it rather than to the
            // container.
            builder.RegisterType<Slot310ChangeBetPopupController>()
                .WithParameter(
                    ResolvedParameter.ForNamed<IMiniMapController>(Controllers.MiniMapWithAutoScroll)
                ).ExternallyOwned();
        }

        private static class Controllers
        {
            public const string MiniMapWithAutoScroll = "MiniMapWithAutoScroll";
            public const string ResetMiniMap = "ResetMiniMap";
        }

        private static class Providers
        {
            public const string WithWalkingTiles    = "WithWalkingTiles";
            public const string WithNotWalkingTiles = "WithNotWalkingTiles";
        }
    }
}
