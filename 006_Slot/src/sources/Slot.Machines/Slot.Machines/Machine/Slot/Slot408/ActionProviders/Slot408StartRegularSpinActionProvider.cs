/*
 * Builds the action that starts a regular spin on the Slot408 reels. When fast spin is enabled, it
 * returns a single fast spin start action and skips the free spin counter. Otherwise it runs a
 * sequence: first update the footer's free spin counter when in free spin mode, then clear the
 * lines, play the start sound and accelerate each reel with the regular spin config. Both
 * conditions are looked up by name once, in the constructor.
 */
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.FastSpin.Actions;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Slot.Actions;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot408.Providers;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot408.ActionProviders
{
    internal class Slot408StartRegularSpinActionProvider : ISlotActionProvider
    {
        /// <summary>
        /// Selects the first lines render object of the multi-engine lines object, used by both
        /// start paths.
        /// </summary>
        private const int BaseGameIndex = 0;
        private readonly ISlot408EngineProvider _engineProvider;
        private readonly IGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineReelsLinesObject _linesObject;
        private readonly IResponseCondition<SpinResponse> _freeSpinCondition;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISpinStopFooter _footer;
        private readonly ICondition _isFastSpinEnabled;
        private readonly FastSpinDataProvider _fastSpinDataProvider;

        public Slot408StartRegularSpinActionProvider(IGameConfig gameConfig,
            IReelSoundModel soundModel,
            IMultiEngineReelsLinesObject linesObject,
            IConditionProvider conditionProvider,
            IResponseProvider<SpinResponse> responseProvider,
            ISpinStopFooter footer,
            ISlot408EngineProvider engineProvider, 
            FastSpinDataProvider fastSpinDataProvider)
        {
            _gameConfig = gameConfig;
            _soundModel = soundModel;
            _linesObject = linesObject;
            _responseProvider = responseProvider;
            _footer = footer;
            _engineProvider = engineProvider;
            _fastSpinDataProvider = fastSpinDataProvider;
            _freeSpinCondition = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsFreeSpinMode");
            _isFastSpinEnabled = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
        }
        
        public AbstractIntervalAction GetAction()
        {
            if (_isFastSpinEnabled.IsSatisfied())
            {
                return new StartFastSpinAction(_fastSpinDataProvider, _engineProvider.GetEngine(),
                    _linesObject.MultiLinesRenderObjects[BaseGameIndex], _soundModel.GetStartSpinSound(), _gameConfig.RegularSpinConfig);
            }
            return new SeriesAction(new[]
            {
                UpdateFreeSpinCounter(),
                new SlotStartActionBuilder(_engineProvider.GetEngine(),_soundModel,
                        _linesObject.MultiLinesRenderObjects[BaseGameIndex],
                        _gameConfig.RegularSpinConfig, BuildType.Async)
                    .AddClearLines()
                    .AddSlotStartSound()
                    .AddReelsStart((b, i) => b.AddStartSpin(_gameConfig.RegularSpinConfig.AccelerationDuration,
                            _gameConfig.RegularSpinConfig.SpinSpeed,1)
                        .AddWaitReelAccelerated(), BuildType.Async)
                    .Build()
            });
        }
        
        /// <summary>
        /// Outside free spin mode, judged from the current and previous responses, this returns a
        /// zero-length empty action so the sequence keeps the same two steps.
        /// </summary>
        private AbstractIntervalAction UpdateFreeSpinCounter()
        {
            if (!_freeSpinCondition.IsSatisfied(_responseProvider.Current, _responseProvider.Previous))
            {
                return new EmptyIntervalAction(0);
            }
            
            return new FuncIntervalAction(() =>
            {
                // Passes one less than the response's current free spins. A response with
                // CurrentFreeSpins 5 and TotalFreeSpins 10 sets the counter to 4 of 10, together
                // with the increasing multiplier. The values are read when the action runs, not
                // when it is built.
                _footer.SetFreeSpinsCounter(_responseProvider.Current.CurrentFreeSpins - 1,
                    _responseProvider.Current.TotalFreeSpins,
                    _responseProvider.Current.IncreasingFreeSpinMultiplier);
            }, true);
        }
    }
}
