/*
 * Converts a progression-by-bet DTO into a model keyed like the source payload dictionary. The
 * conversion of each payload's state goes to the injected ProgressStateProvider. ConvertObject
 * starts from an empty dictionary and fills it through Map.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Model.Progress;

namespace TelmeRia.Shared.Maas.Providers
{
    public class ProgressByBetProvider : IProvider<ProgressionByBet, MaasProgressByBetModel>
    {
        private readonly ProgressStateProvider _progressStateProvider;

        public ProgressByBetProvider(ProgressStateProvider progressStateProvider)
        {
            _progressStateProvider = progressStateProvider;
        }

        public MaasProgressByBetModel ConvertObject(ProgressionByBet obj)
        {
            MaasProgressByBetModel result = new MaasProgressByBetModel(new Dictionary<string, MaasProgressStateModel>());
            Map(obj, result);
            return result;
        }

        /// <summary>
        /// Map writes into whatever target it is given, so it can also fill a model created
        /// elsewhere. Entries are added in the source dictionary's enumeration order.
        /// </summary>
        public void Map(ProgressionByBet source, MaasProgressByBetModel target)
        {
            foreach (var progressionByBetPayload in source.ProgressionByBetPayloads)
            {
                target.Add(progressionByBetPayload.Key,
                    _progressStateProvider.ConvertObject(progressionByBetPayload.Value));
            }
        }
    }
}
