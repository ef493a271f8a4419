/*
 * Sets up the wheel when the slot starts. The jackpot wheel is initialized only when the
 * start-game response has a pending mini-game named JackpotWheel and StartMiniGame is also
 * present. Every other case uses the normal Initialize, and rotation then starts in all cases.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot370.Api.Models.StartGame;

namespace TelmeRia.Slot.Slot.Slot370.Wheel
{
    public class Slot370WheelComponent : SlotComponent
    {
        private readonly Slot370WheelControllerFacade _controller;
        private readonly IResponseProvider<Slot370MaasStartGameModel> _startGameResponseProvider; 
        
        public Slot370WheelComponent(Slot370WheelControllerFacade controller, IResponseProvider<Slot370MaasStartGameModel> startGameResponseProvider)
        {
            _controller = controller;
            _startGameResponseProvider = startGameResponseProvider;
        }

        public override void Initialize()
        {
            var startMiniGame = _startGameResponseProvider.Current.StartMiniGame;
            if (_startGameResponseProvider.Current.MiniGameInfo != null)
            {
                var isJackpotWheel = _startGameResponseProvider.Current.MiniGameInfo.Name == Slot370MiniGameType.JackpotWheel;
                if (startMiniGame != null && isJackpotWheel)
                {
                    _controller.InitializeJackpotWheel();
                }
                else
                {
                    _controller.Initialize();
                }
            }
            else
            {
                _controller.Initialize();
            }
            _controller.StartRotating();
        }
    }
}
