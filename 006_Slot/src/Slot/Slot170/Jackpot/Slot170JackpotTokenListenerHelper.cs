/*
 * Reads a social jackpot token feature from a spin response, resolves its prize and jackpot index
 * through two events, and keeps the prize.
 */
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Common.Events;
using TelmeRia.Slot.Events.Jackpot;
using Slots.Common;
using TelmeRia.Slot.SlotCommon.Slot166;

namespace TelmeRia.Slot.Slot.Slot170.Jackpot
{
    internal class Slot170JackpotTokenListenerHelper
    {
        private double _jackpotPrize;

        private const string SocialJackpotTokenTriggerType = "SOCIAL_JACKPOT_TOKEN";
        
        public long JackpotPrize => (long)_jackpotPrize;

        public Slot170JackpotTokenListenerHelper() {}

        public async Task<bool> TrySaveJackpotPrizeAsync(SpinResponse current, IEventAggregator eventAggregator)
        {
            // Only the first feature with this trigger type and its first value are used; a value
            // that is not a string also yields null.
            var prizeString = current.Features?
                .FirstOrDefault(f => f.TriggerType == SocialJackpotTokenTriggerType)?.Values?.FirstOrDefault() as string;
            if (prizeString is null)
            {
                // The stored prize is reset so that JackpotPrize does not keep the value from an
                // earlier spin.
                _jackpotPrize = 0d;
                return false;
            }

            var winEvent = new JackpotGetWinEvent(prizeString);
            eventAggregator.SendMessageAsync(winEvent);
            await winEvent.Task;
            
            _jackpotPrize = winEvent.Prize;
            var indexEvent = new Slot166GetJackpotIndexEvent(_jackpotPrize);
            eventAggregator.SendMessage(indexEvent);
            await indexEvent.Task;

            // The token counts only when the prize resolves to jackpot index 9 and is above zero.
            var isSocialJackpotToken = indexEvent.Index == 9;
            
            return _jackpotPrize > 0 & isSocialJackpotToken;
        }
    }
}
