/*
 * Drives the bowl milestone display by turning milestone and spin data from the data provider into
 * animation actions, which it runs on the frame pulse. The emotions provider supplies the
 * character actions. A looping emote runs on the token provider's token. Most paths that change
 * bowls cancel that token first, and some restart the emote afterwards. UpdateAsync builds one
 * sequence: cancel, apply spin data, fly animation, hamster update and emote restart. It waits for
 * that sequence only when a bowl was awarded.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Spin;


using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Controller
{
    public class Slot384BowlsController : ISlot384BowlController
    {
        private readonly Slot384BowlsEmotionsProvider _emotionsProvider;
        private readonly Slot384TokenProvider _tokenProvider;
        private readonly Slot384BowlDataProvider _dataProvider;
        private readonly Slot384FlyAnimationsProvider _flyAnimationsProvider;
        private readonly ICondition _isBonusGameCondition;
        private readonly IFramePulse _framePulse;

        public Slot384BowlsController(Slot384BowlsEmotionsProvider emotionsProvider,
            Slot384TokenProvider tokenProvider,
            Slot384BowlDataProvider dataProvider, Slot384FlyAnimationsProvider flyAnimationsProvider,
            IConditionProvider conditionProvider, IFramePulse framePulse)
        {
            _emotionsProvider = emotionsProvider;
            _tokenProvider = tokenProvider;
            _dataProvider = dataProvider;
            _flyAnimationsProvider = flyAnimationsProvider;
            _framePulse = framePulse;
            // The condition is looked up once, under the key "IsBonusGame". UpdateAsync checks it
            // to decide whether to restart the emote loop.
            _isBonusGameCondition = conditionProvider.GetCondition<ICondition>("IsBonusGame");

        }
        public Task InitBonusProgressAsync(CancellationToken token)
        {
            return _emotionsProvider.InitBonusAsync(token);
        }

        public bool ColorAwarded(Slot384BowlColor color)
        {
            return _dataProvider.ColorAwarded(color);
        }

        public Task UpdateBonusProgressionAsync(Slot384MilestoneModel milestoneModel, CancellationToken token)
        {
            var data = _dataProvider.GetBonusGameData(milestoneModel);
            if (!data.Any())
            {
                return Task.CompletedTask;
            }
            // Stops the looping emote before the progression action is started. An empty result
            // returns earlier, so it leaves the emote running.
            _tokenProvider.Cancel();
            return _framePulse.StartActionAsync(_emotionsProvider.UpdateHamstersAction(data), token).WithCancellation(token);

        }
        public Task ResetAwardedBowlsAsync(CancellationToken token)
        {
            return _emotionsProvider.ResetAwardedBowlsAsync(token);
        }
        public async Task RestoreAsync(CancellationToken token)
        {
            await _emotionsProvider.RestoreAsync(token);
            // Not awaited, so the emote loop keeps running after RestoreAsync returns. It stops
            // when the token provider cancels its token.
            EmoteAsync(_tokenProvider.Token());
        }
        public async Task UpdateAsync(CancellationToken token)
        {
            var list = new List<AbstractIntervalAction>();
            var data = _dataProvider.GetSpinResponseData();
            // Every check below uses the data read here. The data provider only applies the spin
            // response later, when the sequence reaches the second action.
            if (data.Any())
            {
                list.Add(new FuncIntervalAction(() =>
                {
                    _tokenProvider.Cancel();
                }));
                list.Add(new FuncIntervalAction(() =>
                {
                    _dataProvider.UpdateDataFromSpinResponse();
                }));
            }
            // The fly animation is queued even when there is no spin data, so it always plays.
            list.Add(_flyAnimationsProvider.FlyAction());
            if (data.Any())
            {
                list.Add(_emotionsProvider.UpdateHamstersAction(data));
                if (!_isBonusGameCondition.IsSatisfied())
                {
                    list.Add(new FuncIntervalAction(() =>
                    {
                        EmoteAsync(_tokenProvider.Token());
                    }));
                }
            }
            // Only a sequence containing an awarded bowl is awaited. For example, if one entry has
            // Awarded false and none is true, the whole sequence starts and the method returns at
            // once.
            if (data.Any(d => d.Value.Awarded))
            {
                await _framePulse.StartActionAsync(new SequenceInterval(list), token).WithCancellation(token);
            }
            else
            {
                _framePulse.StartActionAsync(new SequenceInterval(list), token).WithCancellation(token);
            }
        }
        public Task EmoteAsync(CancellationToken token)
        {
            return _emotionsProvider.LoopingEmoteAsync(token);
        }

        public Task InitBaseGameBowlsAsync(CancellationToken token)
        {
            // Cancels the running emote and re-initialises the slot nodes. RestoreAsync then
            // starts a new emote loop with the provider's token.
            _tokenProvider.Cancel();
            _emotionsProvider.InitSlotNodes();
            return RestoreAsync(token);
        }

        public Task AwardOnLastPickAsync(Slot384PickBonusAdditionalInfo additionalInfo, CancellationToken token)
        {
            // No bowl was awarded on the last pick, so nothing is cancelled or animated.
            if (additionalInfo.BowlAwarded == false)
                return Task.CompletedTask;
            _tokenProvider.Cancel();
            // The color is matched case-insensitively. An unrecognised name makes Enum.Parse throw
            // after the emote has already been cancelled.
            var parsedColor = (Slot384BowlColor)System.Enum.Parse(typeof(Slot384BowlColor), additionalInfo.Color.ToLowerInvariant(), ignoreCase: true);
            // Builds a single awarded progression with milestone id 5, in the same dictionary
            // shape that UpdateHamstersAction takes for spin data.
            var model = new Slot384MilestoneBowlProgressionModel
            {
                Color = parsedColor,
                CurrentMilestoneId = 5,
                Awarded = true,
                NewMilestoneReached = true
            }; 
            var idata = new Dictionary<Slot384BowlColor, Slot384MilestoneBowlProgressionModel>
            {
                { parsedColor, model }
            };
            return _framePulse.StartActionAsync(_emotionsProvider.UpdateHamstersAction(idata), token).WithCancellation(token);
        }

    }
}
