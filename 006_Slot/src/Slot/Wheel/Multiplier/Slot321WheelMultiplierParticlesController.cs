/*
 * Creates, positions, animates and disposes the particle used when wheel multipliers are applied.
 * The holder and source nodes are looked up by configured ids on first use. Create must run before
 * AnimAsync and Dispose, because all three share the single _particle field.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot321.Config;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot321.Wheel.Multiplier
{
    public class Slot321WheelMultiplierParticlesController
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Lazy<ContainerNode> _particleHolder;
        private readonly Lazy<AbstractNode> _particleSource;
        
        private Slot321WheelMultiplierParticleUiControl _particle;

        public Slot321WheelMultiplierParticlesController(
            ISlotSceneProvider sceneProvider,
            Slot321WheelConfig wheelConfig,
            ISlotUiControlFactory controlFactory,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _controlFactory = controlFactory;
            _responseProvider = responseProvider;
            // Lazy defers the scene lookup until the first Create or Dispose, so the slot scene
            // need not exist when this object is constructed.
            _particleHolder = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>(wheelConfig.Holder));
            _particleSource = new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById<AbstractNode>(wheelConfig.MultiplierParticleSource));
        }

        public async Task<Slot321WheelMultiplierParticleUiControl> Create(CancellationToken token)
        {
            // Overwrites _particle, so a second Create before Dispose leaves the earlier control
            // still attached to the holder.
            _particle = await _controlFactory.CreateAndInitializeAsync<Slot321WheelMultiplierParticleUiControl>(token);
            _particleHolder.Value.AddChild(_particle);
            // Starts the particle at the configured source node's position.
            _particle.TransformModel.Position = _particleSource.Value.TransformModel.Position;
            return _particle;
        }

        public Task AnimAsync(Point position, CancellationToken token)
        {
            // Maps the point's X and Y to the single position index that ViewReels.GetPosition
            // returns for the current response, which then selects the show_ state.
            var positionOnReelIndex = _responseProvider.Current.ViewReels.GetPosition(position.X, position.Y);
            return _particle.ShowAsync(positionOnReelIndex, token);
        }

        public void Dispose()
        {
            // Removes the particle with Dispose mode, so the control cannot be reused after this
            // call.
            _particleHolder.Value.RemoveChild(_particle, ComponentRemoveMode.Dispose);
        }
    }
}
