/*
 * Starts the respin entry animation. The footer is first put into its busy-stop state, then one
 * animation is chosen by the ReSpinModeId of the current spin response. The regular mode animates
 * icons through the icon controller. The two jackpot modes play the progress controller's splash
 * animation, in red or in green. The mode ids come from the slot config, so the ids in the
 * response and in the config must agree.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot349.Configs;
using TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers.Controller;
using TelmeRia.Slot.Slot.Slot349.Icons;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot349.Animations.Workers
{
    public class Slot349BeginRespinIconAnimationWorker : IWorker
    {
        private readonly Slot349IconController _iconController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot349ProgressController _progressController;
        private readonly ISpinStopFooter _footer;
        private readonly Slot349Config _config;

        public Slot349BeginRespinIconAnimationWorker(Slot349IconController iconController,
            IResponseProvider<SpinResponse> responseProvider, Slot349ProgressController progressController, ISpinStopFooter footer, Slot349Config config)
        {
            _iconController = iconController;
            _responseProvider = responseProvider;
            _progressController = progressController;
            _footer = footer;
            _config = config;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            //Блокируем футер
            _footer.ToBusyStop();

            //Выбираем тип ривспинов
            var respinAnimations = new Dictionary<int, Lazy<Task>>()
            {
                { _config.ParamsConfig.RegularReSpinModeId, new Lazy<Task>(() =>_iconController.AnimateIcons(token)) },
                { _config.ParamsConfig.JackpotReSpinModeId, new Lazy<Task>(() => _progressController.SplashAnimationAction(Features.BaseGame.FlyingPeppers.Slot349ProgressionColor.Red, token))},
                { _config.ParamsConfig.DoubleJackpotReSpinModeId, new Lazy<Task>(() => _progressController.SplashAnimationAction(Features.BaseGame.FlyingPeppers.Slot349ProgressionColor.Green, token))}
            };

            // A mode id that is none of the three config ids throws KeyNotFoundException. If two
            // config ids are equal, the initializer throws ArgumentException on the duplicate key.
            return respinAnimations[_responseProvider.Current.ReSpinModeId].Value
                .WithCancellation(token);
        }
    }
}
