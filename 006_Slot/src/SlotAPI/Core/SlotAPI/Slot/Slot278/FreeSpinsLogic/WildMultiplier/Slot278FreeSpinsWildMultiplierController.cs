/*
 * Manages one reel's multiplier panel. It creates a UI control through the factory and attaches it
 * to the scene container whose id ends with the reel id. It then sets the value that the data
 * provider returns for that reel. Update recreates the control when none exists or the previous
 * one was disposed, so it can run before show. Hide only detaches the control from the container
 * and does not clear the field.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.WildMultiplier
{
    public class Slot278FreeSpinsWildMultiplierController : ISlot278FreeSpinsWildMultiplierController
    {
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly ISlot278WildMultiplierDataProvider _dataProvider;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly int _reelId;

        private readonly Lazy<ContainerNode> _container;
        private Slot278WildMultiplierUiControl _multiplier;

        public Slot278FreeSpinsWildMultiplierController(ISlotSceneProvider sceneProvider,
                                                        ISlot278WildMultiplierDataProvider dataProvider,
                                                        ISlotUiControlFactory controlFactory,
                                                        int reelId)
        {
            _sceneProvider = sceneProvider;
            _dataProvider = dataProvider;
            _controlFactory = controlFactory;
            _reelId = reelId;

            // Lazy defers the scene lookup until first use. For example, reel 2 resolves
            // "multiplier_panel_holder_2", so the scene is not searched while the controller is
            // being built.
            _container = new Lazy<ContainerNode>(() => sceneProvider.SlotScene
                                                                    .FindById<ContainerNode>($"multiplier_panel_holder_{_reelId}"));
        }

        public async Task ShowMultiplierAsync(CancellationToken token)
        {
            // Show always creates a new control, even when one exists. The update that follows
            // then finds it created and only sets the value.
            await CreateMultiplierAsync(token);
            await UpdateMultiplierAsync(token);
        }

        public async Task UpdateMultiplierAsync(CancellationToken token)
        {
            if (!IsMultiplierCreated())
            {
                await CreateMultiplierAsync(token);
            }

            await _multiplier.SetMultiplierAsync(_dataProvider.GetMultiplier(_reelId), token);
        }

        private async Task CreateMultiplierAsync(CancellationToken token)
        {
            _multiplier = await _controlFactory.CreateAndInitializeAsync<Slot278WildMultiplierUiControl>(token);
            _multiplier.ThrowCanceledIfNull();
            _container.Value.AddChild(_multiplier);
        }

        public void HideMultiplier()
        {
            _container.Value.RemoveChild(_multiplier);
        }

        private bool IsMultiplierCreated()
        {
            return _multiplier != null && !_multiplier.IsDisposed;
        }
    }
}
