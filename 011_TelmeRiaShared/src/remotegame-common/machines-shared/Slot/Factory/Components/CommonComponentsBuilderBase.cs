/*
 * Defines what a slot's component builder provides: building its components and feature manager,
 * and handing out its request dto configuration, provider factory, provider registrar and slot
 * parameters. Subclasses must supply the abstract members. The virtual ones default to a new
 * NetAPIProviderFactory, CommonProviderRegistrar or DefaultGraphicsSlotParams, a no-op custom game
 * config and a null Maas start.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Factory.Components;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using System;

namespace TelmeRia.Shared.Slot.Factory.Components
{
    public abstract class CommonComponentsBuilderBase : ICommonComponentsBuilder, IDisposable
    {
        /// <summary>
        /// Only subclasses can set this, and it stays null until one of them assigns it.
        /// </summary>
        public FooterComponent FooterComponent { get; protected set; }
        public abstract void BuildComponents();

        public abstract GameFeatureManager BuildFeatureManager(StartGameResponse startGame);

        public abstract IMaasRequestDtoConfiguration GetRequestDtoConfiguration();

        /// <summary>The start of a Maas slot (its "start" route); null where the slot has no Maas routes (it starts through the SpinFacade).</summary>
        public virtual System.Threading.Tasks.Task<Slots.Common.API.Model.Machine.StartGameResponse> StartMaasGameAsync(System.Threading.CancellationToken token) => null;

        public virtual IProviderFactory BuildResponseProviderFactory() => new NetAPIProviderFactory();
        public virtual IProviderRegistrar BuildProviderRegistrar() => new CommonProviderRegistrar();
        public virtual IGraphicsSlotParams GetSlotParameters() => new  DefaultGraphicsSlotParams();
        public virtual void BuildCustomGameConfig(int subGameId) {}

        public abstract ISlotComponent[] GetComponents();
        public abstract void Dispose();
    }
}
