/*
 * Converts a progress-update DTO into a model with one update item per key. Each item copies the
 * delta, the total and both checkpoint delta and total values as given.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Model.Progress;

namespace TelmeRia.Shared.Maas.Providers
{
    public class ProgressUpdateProvider : IProvider<ProgressUpdateDto, MaasProgressUpdateModel>
    {
        public MaasProgressUpdateModel ConvertObject(ProgressUpdateDto obj)
        {
            MaasProgressUpdateModel result = new MaasProgressUpdateModel(new Dictionary<string, MaasProgressUpdateItem>());
            Map(obj, result);
            return result;
        }

        /// <summary>
        /// Entries are added in the source's enumeration order. Map can also fill a target model
        /// built elsewhere.
        /// </summary>
        public void Map(ProgressUpdateDto source, MaasProgressUpdateModel target)
        {
            foreach (var updateItem in source.Update)
            {
                var progressItem = updateItem.Value;
                target.Add(updateItem.Key, new MaasProgressUpdateItem(progressItem.Delta, progressItem.Total,
                    progressItem.CheckPointsDelta, progressItem.CheckPointsTotal));
            }
        }
    }
}
