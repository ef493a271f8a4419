/*
 * Plays the free-spin win-line presentation on every reel engine at once. DoWorkAsync asks
 * MultiEngineUtils to combine one sequence per engine index, built by GetEngineLineAction, into a
 * single parallel action. It then returns the task from starting that action on the frame pulse
 * with the caller's token. Before starting, when the "IsFreeSpins" condition holds, it pushes the
 * current response's FreeSpinsAmount to the footer total win animator. Each engine's sequence
 * draws that engine's sub-win-lines with its own line model, render object and free-spin config,
 * then clears lines on the same render object.
 */
namespace TelmeRia.Slot.Slot.Slot286.Animations
{
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Core;
    using TelmeRia.Core.Conditions;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Core.ReelNetAPI.Model;
    using TelmeRia.Core.ReelsSceneObjects;
    using TelmeRia.Core.Sounds;
    using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Shared.Slot.WorkersInfra.Workers;
    using TelmeRia.Slot.Actions.Lines;
    using TelmeRia.Slot.MultiEngine;
    using TelmeRia.Slot.Slot.Slot280.Footer;
    using Monosyne;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;

    /// <summary>
    /// Worker responsible for showing free spin winlines.
    /// </summary>
    internal class Slot286FreeSpinLineWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly IMultiEngineSlotParams _multiEngineSlotParams;
        private readonly IMultiEngineReelsLinesObject _multiEngineReelsLinesObject;
        private readonly ISlot280TotalWinAnimator _totalWinAnimator;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        /// <summary>
        /// Resolved once by name in the constructor and re-checked on every DoWorkAsync call.
        /// </summary>
        private readonly ICondition _freeSpinsCondition;

        /// <summary>
        /// Initializes a new instance of the <see cref="Slot286FreeSpinLineWorker" /> class.
        /// </summary>
        /// <param name="framePulse">Frame pulse is needed for the actions to be started.</param>
        /// <param name="soundModel">Reel sound model.</param>
        /// <param name="multiReelEngine">Multi reel engine.</param>
        /// <param name="responseHolder">Multi response holder.</param>
        /// <param name="multiGameConfig">Multi game config.</param>
        /// <param name="multiEngineSlotParams">Multi slot params.</param>
        /// <param name="multiEngineReelsLinesObject">Multi reel lines scene object.</param>
        /// <param name="totalWinAnimator">Total win animator.</param>
        /// <param name="responseProvider">Server response provider.</param>
        /// <param name="conditionProvider">Condition provider.</param>
        public Slot286FreeSpinLineWorker(
            IFramePulse framePulse,
            IReelSoundModel soundModel,
            IMultiReelEngine multiReelEngine,
            IMultiEngineResponseHolder responseHolder,
            IMultiGameConfig multiGameConfig,
            IMultiEngineSlotParams multiEngineSlotParams,
            IMultiEngineReelsLinesObject multiEngineReelsLinesObject,
            ISlot280TotalWinAnimator totalWinAnimator,
            IResponseProvider<SpinResponse> responseProvider,
            IConditionProvider conditionProvider)
        {
            this._framePulse = framePulse;
            this._soundModel = soundModel;
            this._multiReelEngine = multiReelEngine;
            this._responseHolder = responseHolder;
            this._multiGameConfig = multiGameConfig;
            this._multiEngineSlotParams = multiEngineSlotParams;
            this._multiEngineReelsLinesObject = multiEngineReelsLinesObject;
            this._totalWinAnimator = totalWinAnimator;
            this._responseProvider = responseProvider;
            this._freeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
        }

        /// <inheritdoc />
        public Task DoWorkAsync(CancellationToken token)
        {
            // The lambda runs once per engine index, so every per-engine collection read in
            // GetEngineLineAction needs an entry for each engine; with three engines, indices 0, 1
            // and 2 must exist in SubWinLines, MultiLineModels, MultiLinesRenderObjects and
            // GameConfigs.
            var engine = MultiEngineUtils.CreateAllEnginesParallelAction(this._multiReelEngine.ReelEngines, i => this.GetEngineLineAction(i));

            // The footer is set synchronously before the line action starts, so the free-spins
            // amount is already shown while lines animate; outside free spins the footer is not
            // touched here.
            if (this._freeSpinsCondition.IsSatisfied())
            {
                // Reads Current at call time, so the response provider must already hold this
                // spin's response.
                this._totalWinAnimator.UpdateTotalWin(this._responseProvider.Current.FreeSpinsAmount);
            }

            // The token goes to the frame pulse so cancelling stops all engines' line actions
            // together.
            return this._framePulse.StartActionSafeAsync(engine, token);
        }

        /// <summary>
        /// Builds one engine's step: FreeSpinLineAction for that index, then ClearLinesAction on
        /// the same render object, so lines are cleared only after the line action finishes;
        /// GetWinSound is called again for each engine.
        /// </summary>
        private AbstractIntervalAction GetEngineLineAction(int engineIndex)
        {
            return new SequenceInterval(
                new FreeSpinLineAction(
                    this._multiReelEngine.ReelEngines[engineIndex],
                    this._responseHolder.SubWinLines[engineIndex],
                    this._multiEngineSlotParams.MultiLineModels[engineIndex],
                    this._multiEngineReelsLinesObject.MultiLinesRenderObjects[engineIndex],
                    this._multiGameConfig.GameConfigs[engineIndex].FreeSpinConfig,
                    this._soundModel.GetWinSound()),
                new ClearLinesAction(this._multiEngineReelsLinesObject.MultiLinesRenderObjects[engineIndex]));
        }
    }
}
