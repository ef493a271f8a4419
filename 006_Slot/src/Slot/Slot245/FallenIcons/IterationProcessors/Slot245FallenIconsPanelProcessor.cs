/*
 * Base for steps that drive the scene's highlight panel from an iteration's win multiplier.
 * Subclasses decide, through the integer overload, whether to show the panel, hide it or do both.
 * Iterations with no removed icons skip the panel entirely.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons.IterationProcessors
{
    public abstract class Slot245FallenIconsPanelProcessor : ISlot245FallenIconsIterationProcessor
    {
        private readonly ISlotSceneProvider _sceneProvider;
        /// <summary>
        /// Resolved on first access, so the scene must already contain the node by then.
        /// </summary>
        protected readonly Lazy<ControlNode> PrizePanel;

        public Slot245FallenIconsPanelProcessor(ISlotSceneProvider sceneProvider)
        {
            _sceneProvider = sceneProvider;
            PrizePanel = new Lazy<ControlNode>(() => _sceneProvider.SlotScene
                .FindById<ControlNode>("highlight"));
        }
        
        public Task ProcessAsync(Slot245FallenIconsItemModel iteration, CancellationToken token)
        {
            if (!iteration.FallenIcons.HasRemovedIcons)
            {
                return Task.CompletedTask;
            }

            return ProcessAsync(iteration.WinMultiplier, token);
        }

        protected abstract Task ProcessAsync(int multiplier, CancellationToken token);

        protected Task ShowPanelAsync(int multiplier, CancellationToken token)
        {
            // For multiplier 3 this posts show_x3, and the returned task is the awaited event
            // post.
            return PrizePanel.Value.PostStateMachineEventAsync($"show_x{multiplier}", token);
        }

        protected Task HidePanelAsync(int multiplier, CancellationToken token)
        {
            // Posted without waiting, unlike the show event, so the returned task is already
            // complete.
            PrizePanel.Value.PostStateMachineEvent($"hide_x{multiplier}");
            return Task.CompletedTask;
        }
    }
}
