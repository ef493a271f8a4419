/*
 * Stops the reels of all engines in parallel once a spin response is in place. DoWorkAsync first
 * hands the current and previous responses to the landing animators. It then builds one stop
 * action per engine through GetEngineStopAction and runs the combined action on the frame pulse,
 * returning the task of that run. Within an engine, each reel waits for its anticipation and
 * landing delays, stops on that engine's view reels, and waits the engine's continue duration
 * before all anticipations are stopped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot309
{
    /// <summary>
    /// Воркер остановки барабанов для нескольких скроллов для 309 машинки
    /// </summary>
    public class Slot309SlotStopWorker : IWorker
    {
        /// <summary>
        /// Пульс
        /// </summary>
        private readonly IFramePulse _framePulse;

        /// <summary>
        /// Модель звуков
        /// </summary>
        private readonly IReelSoundModel _soundModel;

        /// <summary>
        /// Движок скроллов
        /// </summary>
        private readonly IMultiReelEngine _multiReelEngine;

        /// <summary>
        /// Хранилище моделей
        /// </summary>
        private readonly IMultiEngineResponseHolder _responseHolder;

        /// <summary>
        /// Поставщик анимации ожидания бонуса
        /// </summary>
        private readonly IAnticipationProvider _anticipationProvider; 

        /// <summary>
        /// Поставщик анимаций лэндинга
        /// </summary>
        private readonly IList<ILandingAnimator> _landingAnimators;

        /// <summary>
        /// Конфигурация анимации позднего старта
        /// </summary>
        private readonly IAnticipationConfig _anticipationConfig;

        /// <summary>
        /// Поставщик ответа на запрос
        /// </summary>
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        /// <summary>
        /// Конфигурациия слота 
        /// </summary>
        private readonly IMultiGameConfig _multiGameConfig;

        public Slot309SlotStopWorker(IFramePulse framePulse,
            IReelSoundModel soundModel, 
            IMultiReelEngine multiReelEngine,
            IMultiEngineResponseHolder responseHolder,
            IAnticipationProvider anticipationProvider, 
            IList<ILandingAnimator> landingAnimators,
            IAnticipationConfig anticipationConfig,
            IResponseProvider<SpinResponse> responseProvider, 
            IMultiGameConfig multiGameConfig)
        {
            _framePulse = framePulse;
            _soundModel = soundModel;
            _multiReelEngine = multiReelEngine;
            _responseHolder = responseHolder;
            _anticipationProvider = anticipationProvider;
            _landingAnimators = landingAnimators;
            _anticipationConfig = anticipationConfig;
            _responseProvider = responseProvider;
            _multiGameConfig = multiGameConfig;
        }

        /// <summary>
        /// Создает действие для остановки барабанов для заданного движка
        /// </summary>
        private AbstractIntervalAction GetEngineStopAction(int engineIndex, CancellationToken token)
        {
            // The builder adds a stop sound, a per-reel sequence, a wait for the whole engine to
            // stop and a sound fade, in that order. The landing delay is read from the first
            // landing animator only, so the list must not be empty, because LINQ First throws on
            // an empty sequence.
            return new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel)
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) =>
                {
                    // Example: for a reel with anticipation, the anticipation starts, the reel
                    // waits the configured anticipation duration and then its landing delay, and
                    // only then stops. A reel without anticipation skips the first wait. The token
                    // is handed to the anticipation start.
                    rb.AddStartAnticipation(_anticipationProvider, token)
                        .AddDelayIf(_anticipationConfig.Duration, () => _anticipationProvider.HasAnticipation(reelIndex))
                        .AddDelay(_landingAnimators.First().GetDelayForReel(0, reelIndex))
                        .AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                        .AddDelay(_multiGameConfig.GameConfigs[engineIndex].RegularSpinConfig.ContinueDuration)
                        .AddStopAllAnticipations();
                })
                .AddWaitSlotStop()
                .AddFadeSlotStopSound()
                .Build();
        }

        /// <summary>
        /// Запускает воркер
        /// </summary>
        public Task DoWorkAsync(CancellationToken token)
        {
            // The landing animators are given this response before the stop action is created. The
            // per-reel landing delays in the stop sequence are read from these animators.
            BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous, _landingAnimators);
            // The factory receives an engine index and passes on the worker's token.
            var stopAction = _multiReelEngine.ReelEngines.CreateActicipationAllEnginesParallelAction(
                _multiGameConfig.GameConfigs, i => GetEngineStopAction(i, token));

            // Starts the combined action on the frame pulse with the worker's token, and the
            // returned task is what the caller awaits.
            return _framePulse.StartActionSafeAsync(stopAction, token);
        }
    }
}
