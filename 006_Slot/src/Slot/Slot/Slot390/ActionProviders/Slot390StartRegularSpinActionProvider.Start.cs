using System.Linq;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.FastSpin.Actions;
using TelmeRia.Slot.Actions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot390.ActionProviders
{
    /// <summary>
    /// The start of a regular (or free) spin on the active engine: the mystery icons of the last free spin are replaced first,
    /// the free spins counter moves on, then the reels start (a fast-spin start when fast spin is on).
    /// </summary>
    internal partial class Slot390StartRegularSpinActionProvider
    {
        public AbstractIntervalAction GetAction()
        {
            var engine = _multiReelEngine.ReelEngines.FirstOrDefault(r => r.Active);
            var linesObject = _linesObject.MultiLinesRenderObjects[_multiReelEngine.ReelEngines.IndexOf(engine)];

            if (_isFastSpinEnabled.IsSatisfied())
            {
                return new SeriesAction(new[]
                {
                    ReplaceIconsActions(),
                    UpdateFreeSpinCounter(),
                    new StartFastSpinAction(_fastSpinDataProvider, engine, linesObject,
                        _soundModel.GetStartSpinSound(), _gameConfig.RegularSpinConfig)
                });
            }

            return new SeriesAction(new[]
            {
                ReplaceIconsActions(),
                UpdateFreeSpinCounter(),
                new SlotStartActionBuilder(engine, _soundModel, linesObject, _gameConfig.RegularSpinConfig, BuildType.Async)
                    .AddClearLines()
                    .AddSlotStartSound()
                    .AddReelsStart((b, i) => b.AddStartSpin(_gameConfig.RegularSpinConfig.AccelerationDuration,
                            _gameConfig.RegularSpinConfig.SpinSpeed)
                        .AddWaitReelAccelerated(), BuildType.Async)
                    .Build()
            });
        }
    }
}
