/*
 * Converts a progress-state DTO into a model with one item per state key. Each item copies the
 * current value, the target and both checkpoint values unchanged.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Model.Progress;

namespace TelmeRia.Shared.Maas.Providers
{
    public class ProgressStateProvider : IProvider<ProgressStateDto, MaasProgressStateModel>
    {
        public MaasProgressStateModel ConvertObject(ProgressStateDto obj)
        {
            MaasProgressStateModel result = new MaasProgressStateModel(new Dictionary<string, MaasProgressStateItem>());
            Map(obj, result);
            return result;
        }

        /// <summary>
        /// Map only adds entries. Because ConvertObject passes a fresh empty dictionary, its result
        /// starts with nothing but the source keys.
        /// </summary>
        public void Map(ProgressStateDto source, MaasProgressStateModel target)
        {
            foreach (var state in source.State)
            {
                var progressItem = state.Value;
                target.Add(state.Key, new MaasProgressStateItem(progressItem.Current, progressItem.Target,
                    progressItem.CheckPoints, progressItem.UserCheckPoints));
            }
        }
    }
}
