/*
 * Plays the anticipation actions carried by the current spin response, one after another. It
 * parses the response's anticipation list through the data provider and hands each record to the
 * action processor registered for its type. Records whose type has no processor are skipped.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot361.Model;
using Slots.Common.Helpers;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot361.Nudge
{
    public class Slot361AnticipationProcessor
    {
        private readonly Slot361AnticipationDataProvider _anticipationDataProvider;
        private readonly IResponseProvider<Slot361MaasSpinModel> _responseProvider;
        private readonly Dictionary<Slot361AnticipationEnumeration, ISlot361AnticipationActionProcessor> _processorsDict;

        public Slot361AnticipationProcessor(IResponseProvider<Slot361MaasSpinModel> responseProvider, 
            Slot361AnticipationDataProvider anticipationDataProvider,
            ISlot361AnticipationActionProcessor nudgeProcessor)
        {
            _anticipationDataProvider = anticipationDataProvider;
            _responseProvider = responseProvider;

            // Only NUDGE has a processor, so every other parsed type is ignored by
            // RunAnimationsAsync.
            _processorsDict = new Dictionary<Slot361AnticipationEnumeration, ISlot361AnticipationActionProcessor>
            {
                { Slot361AnticipationEnumeration.NUDGE, nudgeProcessor }
            };
        } 

        public async Task RunAnimationsAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            // The null-conditional keeps a response without anticipation from throwing; the
            // provider then returns null and the method exits.
            List<Slot361AnticipationData> data = _anticipationDataProvider.GetParsedData(_responseProvider.Current.Anticipation?.Anticipation);
            if (data.IsNullOrEmpty())
            {
                return;
            }

            foreach (var item in data)
            {
                if (_processorsDict.ContainsKey(item.Type))
                {
                    token.ThrowIfCancellationRequested();
                    // Each action is awaited before the next starts, and cancellation is checked
                    // before every one.
                    await _processorsDict[item.Type].ProcessAsync(item, token).WithCancellation(token);
                }
            }
        }
    }
}
