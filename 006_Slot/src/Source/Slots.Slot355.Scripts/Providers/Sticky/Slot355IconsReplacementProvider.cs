using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot355.Model;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot355.Providers.Sticky
{
    public class Slot355IconsReplacementProvider : IProvider<Slot355ReplacementsDto, Slot355IconReplacementsModel>
    {
        private readonly Slot355ReelEngineHelper _reelEngineHelper;

        public Slot355IconsReplacementProvider(Slot355ReelEngineHelper reelEngineHelper)
        {
            _reelEngineHelper = reelEngineHelper;
        }
        
        public Slot355IconReplacementsModel ConvertObject(Slot355ReplacementsDto obj)
        {
            var target = new Slot355IconReplacementsModel(new Dictionary<int, Replacement>());
            Map(obj, target);

            return target;
        }

        public void Map(Slot355ReplacementsDto source, Slot355IconReplacementsModel target)
        {
            foreach (var analysis in source.Replacements)
            {
                var positionParts = analysis.Key.Split('_');
            
                var reel = int.Parse(positionParts[1]);
                var line = int.Parse(positionParts[2]);
                
                // The reel engine helper turns reel and line into a single position key.
                var position = _reelEngineHelper.GetPosition(reel, line);

                // Dictionary.Add throws ArgumentException if two keys map to the same position.
                target.Replacements.Add(position, analysis.Value);
            }
        }
    }
}
