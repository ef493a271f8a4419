/*
 * Plays the win animation on the jackpot panel element for a given jackpot type. The type is
 * mapped to an id through the jackpot config, and the element named "jackpot_" plus that id is
 * looked up under the "jackpot_panel" node. That element is sent a "default" event and then a
 * "win" event, and the returned task follows the "win" animation.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot390.Config;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot390.Jackpots
{
    public class Slot390JackpotPanelController
    {
        private Dictionary<NamedJackpot, Lazy<ControlNode>> _jackpotObjectsByType;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly Slot390JackpotConfig _jackpotConfig;

        public Slot390JackpotPanelController(ISlotSceneProvider sceneProvider, Slot390JackpotConfig jackpotConfig)
        {
            _sceneProvider = sceneProvider;
            _jackpotConfig = jackpotConfig;
        }

        public Task ShowWinAnimationsAsync(NamedJackpot type, CancellationToken token)
        {
            // Callers can await the result without checks: an Unknown type, an unmapped type, or a
            // missing panel or element each give an already completed task.
            if (type == NamedJackpot.Unknown)
            {
                return Task.CompletedTask;
            }

            var mainNode = _sceneProvider.SlotScene.FindById<ControlNode>("jackpot_panel");

            if (_jackpotConfig.TypeToIdMapping.TryGetValue(type, out var id))
            {
                // Example: an id of 3 looks up "jackpot_3".
                var jackpotObject = mainNode?.FindById<ControlNode>("jackpot_" + id);
                // The "default" event is posted first without waiting; only the "win" event that
                // follows is awaited, and it honours the token.
                jackpotObject?.PostStateMachineEvent("default");
                return jackpotObject?.PostStateMachineEventAsync("win", token).WithCancellation(token) ?? Task.CompletedTask;
            }

            return  Task.CompletedTask;
        }
    }
}
