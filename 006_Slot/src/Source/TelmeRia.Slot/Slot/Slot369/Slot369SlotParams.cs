/*
 * Sets the slot parameters for this machine on top of DefaultGraphicsSlotParams. The constructor
 * stores the polyline sheet loader and slot id storage, then sets an iso footer, turns on the
 * global provider factory and sets the line count to 3. The overrides choose a separated resource
 * naming convention and build the line model through Slot79's N-ways line model provider. That
 * provider is fed with the two stored services and the inherited ResourceConvention.
 */
using TelmeRia.Core.Lines;
using TelmeRia.Slot.Factory.Components;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Wheel;
using Monosyne.Scene;
using Monosyne.Scene.Common;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Slot.Slot79.Params;
using Slots.Common.Machines.Resources;
using Monosyne.Scene.V3.Iso;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Tools.DiagnosticsExtensions;
using Monosyne.Iso.RenderQueue;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.PolylineSheetInfra.Loader;
using TelmeRia.Slot.Factory;
using Autofac;
using TelmeRia.Slot.Slot.Slot369.Services;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Core.Sounds;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Slot.Actions.Scale;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne.EW;
using TelmeRia.Slot.Slot.Slot369.Api.Model;
using TelmeRia.Slot.Components;
using Newtonsoft.Json;
using JsonSerializer = Newtonsoft.Json.JsonSerializer;
using TelmeRia.Slot.Slot.Slot369.Animations;
using TelmeRia.Slot.Slot.Slot369.Wheel.Wheel;
using TelmeRia.Slot.Slot.Slot369.Wheel.Character;
using TelmeRia.Slot.Slot.Slot369.Wheel.Container;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.MiniGame;
using Core.Utils;
using TelmeRia.Slot.Slot.Slot370.ErrorHandling;

namespace TelmeRia.Slot.Slot.Slot369
{
    public class Slot369SlotParams : DefaultGraphicsSlotParams
    {
        private readonly PolylineSheetLoader _polylineSheetLoader;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;

        public Slot369SlotParams(
            PolylineSheetLoader polylineSheetLoader,
            ICurrentSlotIdStorage currentSlotIdStorage)
        {
            _polylineSheetLoader = polylineSheetLoader;
            _currentSlotIdStorage = currentSlotIdStorage;

            FooterType = FooterType.Iso;
            UseGlobalProviderFactory = true;
            LineCount = 3;
        }

        public override IResourceNameConvention CreateResourceConvention()
        {
            // Each call returns a new convention instance.
            return new SeparatedResourceNameConvention();
        }

        public override ILineModel CreateLineModel(ContainerNode scene, IResourceFactory resourceFactory)
        {
            // Each call replaces the provider held in the inherited _lineModelProvider field. A
            // new provider is built every time the line model is created.
            _lineModelProvider = new Slot79NWaysLineModelProvider(_polylineSheetLoader, _currentSlotIdStorage);
            return _lineModelProvider.Create(scene, resourceFactory, ResourceConvention);
        }
    }
}
