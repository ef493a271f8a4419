/*
 * Runs the base start-game request but hands it a post-process callback. The callback passes the
 * response's lastSpinResult to Slot159Helper.ChangeSpinResult. The method returns the
 * TelmeRia.Core StartGameResponse, while the callback receives the Slots.Common API
 * StartGameResponse. When the base invokes the callback is decided by the base class.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.ServiceFacade;
using TelmeRia.Slot.Factory.Components;
using TelmeRia.Slot.ReplaceWithCommonClasses;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot159;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.Slot;

namespace TelmeRia.Slot.Slot.Slot159
{
    public class Slot159GraphicsSlotGame : GraphicsSlotGame
    {
        public Slot159GraphicsSlotGame(Monosyne.Game slotsGame, IGameService gameService, IGameSession gameSession,
            IEventAggregator eventAggregator, IDispatcher dispatcher, ISlotResourceAggregator slotUiControlFactory, IMachineServiceFacade serviceFacade, IProviderFactory providerFactory, IMachineRequestProviderFactory requestProviderFactory, GameInfo gameInfo, BaseReelsGame reelsGame, ISlotRequestFacade requestFacade, ICommonComponentsBuilder componentBuilder, IUiControlFactory uiFactory, ScreenManager screenManager)
            : base(slotsGame, gameService, gameSession, eventAggregator, dispatcher, slotUiControlFactory, serviceFacade, providerFactory, requestProviderFactory, gameInfo, reelsGame, requestFacade, componentBuilder, uiFactory, screenManager)
        {
        }

        protected override async Task<TelmeRia.Core.ReelNetAPI.StartGameResponse> DoStartGameRequestAsync(Task endLoad, System.Threading.CancellationToken cancellationToken, Action<Slots.Common.API.Model.Machine.StartGameResponse> responsePostProcess = null)
        {
            // The responsePostProcess argument passed in by the caller is not forwarded. Only this
            // slot's lambda reaches the base request.
            return await base.DoStartGameRequestAsync(endLoad, cancellationToken, response =>
            {
                Slot159Helper.ChangeSpinResult(response.lastSpinResult);
            });
        }
    }
}
