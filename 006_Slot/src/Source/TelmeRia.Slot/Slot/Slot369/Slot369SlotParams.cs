using TelmeRia.Core.Lines;
using TelmeRia.Slot.Factory.Components;
using TelmeRia.Slot.Factory.Creator;
using TelmeRia.Slot.Ref;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotFStopPlugin.View;
using TelmeRia.Slot.Sounds;
using TelmeRia.Slot.Wheel;
using TelmeRia.Slot.Win.Settings;
using IPA.Machines.SlotRequester.Events;
using IPA.Machines.SlotRequester.SlotRequester;
using Monosyne.Scene;
using Monosyne.Scene.Common;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Slot.Slot79.Params;
using Slots.Common.Machines.Resources;
using Slots.Common.Machines.Settings;
using Slots.Common.Machines.SlotComponents;
using Slots.Common.Machines.SlotComponents.CounterContinueBalance;
using Slots.Common.Machines.SlotComponents.InternetIndicator;
using Slots.Common.Machines.Sounds;
using Monosyne.Scene.V3.Iso;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.BaseGame.Pay.PayPerClick.Config;
using TelmeRia.Core.Lines.DepthSorted;
using Monosyne.Tools.DiagnosticsExtensions;
using TelmeRia.Core.BaseGame.Pay.PayPerClick;
using TelmeRia.Slot.Pay.GamePayTipView;
using TelmeRia.Slot.Ref.InternetIndicator;
using TelmeRia.Slot.Win.Deprecated;
using IPA.Machines.Api.InitBuilder;
using Monosyne.Iso.RenderQueue;
using TelmeRia.Core.Lines.EndingCoordinatesNWays;
using Slots.Common.Machines.Sound;
using TelmeRia.Slot.Scenario;
using TelmeRia.Core.Lines.StartingCoordinatesNWays;
using TelmeRia.Core.Lines.EndingCoordinates;
using CommonResourceFactory = Slots.Common.Machines.Resources.ResourceFactory;
using TelmeRia.Slot.Factory.Config;
using TelmeRia.Slot.ComponentsConfigs;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Math;
using TelmeRia.Slot.ResourcesRefs;
using Slots.Common.Machines.SlotComponents.InsufficientFunds;
using TelmeRia.Slot.Scenario.Pay;
using IPA.Infrastructure.BaseModule.Core.Service;
using IPA.Machines.Api.Service;
using TelmeRia.Slot.Factory;
using Autofac;
using TelmeRia.Slot.Common.GraphicsInfrastructure;
using TelmeRia.Slot.Slot.Slot369.Services;
using TelmeRia.Slot.Slot.SlotReplay;
using TelmeRia.Slot.Slot.Slot369.Api.Strategies;
using TelmeRia.Slot.Slot.Slot369.Api.Resolver;
using TelmeRia.Slot.Slot.Slot369.Api.Installer;
using TelmeRia.Slot.Slot.Slot369.MathConfig;
using TelmeRia.Slot.Slot.SlotReplay.Component;
using TelmeRia.Slot.Slot.SlotReplay.Infrastructure;
using TelmeRia.Slot.Slot.SlotReplay.Api;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Service;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Api.Strategies;
using TelmeRia.Slot.Slot.Slot369.Services.DefaultWorkers;
using IPA.Machines.SlotRequester.RequestsCommandFactory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Events;
using TelmeRia.Slot.Slot.Slot69.UnresolvedRequests;
using Slots.Common.Machines.SlotComponents.UnresolvedRequests;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Slot.Slot80.WinFade;
using TelmeRia.Slot.Components.WinMessenger;
using TelmeRia.Shared.Slot.Runner.Fsm;
using TelmeRia.Core.BaseGame.GameStates;
using TelmeRia.Slot.Actions.Async;
using TelmeRia.Core.BaseGame.ActionModelMetadata;
using TelmeRia.Core.Serialization;
using TelmeRia.Shared.Slot.WorkersInfra.Fsm;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Slot.Actions.Scale;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot80.Mocker;
using Monosyne.EW;
using Slot369.Api.Database.Storage;
using TelmeRia.Slot.Slot.Slot369.Api.Model;
using TelmeRia.Slot.Components;
using Slots.Common.Machines.SlotComponents.WinLines;
using Newtonsoft.Json;
using JsonSerializer = Newtonsoft.Json.JsonSerializer;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.Start.GameRules;
using TelmeRia.Slot.Slot.Slot369.Animations;
using TelmeRia.Slot.Slot.Slot369.Wheel.Wheel;
using TelmeRia.Slot.Slot.Slot369.Wheel.Character;
using TelmeRia.Slot.Slot.Slot369.Wheel.Container;
using TelmeRia.Slot.Slot.Slot369.Wheel.Title;
using TelmeRia.Slot.Slot.Slot369.Settings;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.MiniGame;
using Core.Utils;
using TelmeRia.Slot.Slot.Slot370.ErrorHandling;
using TelmeRia.Shared.Slot.WorkersInfra.Fsm.Factories;
using TelmeRia.Slot.Slot.Slot69;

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
            return new SeparatedResourceNameConvention();
        }

        public override ILineModel CreateLineModel(ContainerNode scene, IResourceFactory resourceFactory)
        {
            _lineModelProvider = new Slot79NWaysLineModelProvider(_polylineSheetLoader, _currentSlotIdStorage);
            return _lineModelProvider.Create(scene, resourceFactory, ResourceConvention);
        }
    }
}
