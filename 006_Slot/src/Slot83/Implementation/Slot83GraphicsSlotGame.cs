/*
 * After the base game has loaded, checks whether the restored spin response needs a cloning run.
 * If it does, the game requests a respin and stores the result through
 * Slot83Utils.SetRecoveryReSpin. Loading does not finish until that respin response arrives, so
 * the recovered state is available before play resumes.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.ServiceFacade;
using TelmeRia.Slot.Factory.Components;
using TelmeRia.Slot.ReplaceWithCommonClasses;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Slots.Common;
using Slots.Common.Machines;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.Slot;

namespace TelmeRia.Slot.Slot.Slot83
{
    public class Slot83GraphicsSlotGame : GraphicsSlotGame
    {
        public Slot83GraphicsSlotGame(Game slotsGame, IGameService gameService, 
            IGameSession gameSession, IEventAggregator eventAggregator, 
            IDispatcher dispatcher, ISlotResourceAggregator slotUiControlFactory, IMachineServiceFacade serviceFacade,
            IProviderFactory providerFactory, IMachineRequestProviderFactory requestProviderFactory, 
            GameInfo gameInfo, BaseReelsGame reelsGame, ISlotRequestFacade requestFacade, 
            ICommonComponentsBuilder componentBuilder, IUiControlFactory uiFactory, ScreenManager screenManager) : 
                base(slotsGame, gameService, gameSession, 
                    eventAggregator, dispatcher, 
                    slotUiControlFactory, serviceFacade, providerFactory, 
                    requestProviderFactory, gameInfo, 
                    reelsGame, requestFacade, componentBuilder, uiFactory, screenManager)
        {
        }

        protected override async Task LoadInternalAsync(CancellationToken cancellationToken)
        {
            await base.LoadInternalAsync(cancellationToken);

            // Reads _gameResp, which the base load fills in, so this check must follow the awaited
            // base call.
            if (Slot83Utils.IsNeedRunCloning(_gameResp.SpinResponse))
            {
                // The requestor shares the game's request facade, game service, game info,
                // response converter and cancellation source, so cancelling the game also cancels
                // this request.
                var respinRequestor = new Slot83RespinRequestor(_requestFacade, _gameService, _gameInfo, _respConverter, CancellationTokenSource);
                // Initialize must receive the BetManager before DoRespinRequest is called.
                respinRequestor.Initialize(BetManager);
                var resp = await respinRequestor.DoRespinRequest();
                // The response is stored on the object returned by Slot83Utils.Create, where the
                // cloning logic can later read it as the recovered respin.
                Slot83Utils.Create().SetRecoveryReSpin(resp);
            }
        }
    }
}
