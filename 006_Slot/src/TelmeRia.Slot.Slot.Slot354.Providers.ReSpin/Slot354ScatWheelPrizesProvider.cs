/*
 * Converts scatter wheel prize DTOs into models keyed by icon position. Convert lists the possible
 * prizes for each icon position, and ConvertWheelWonPrize keeps only the positions that have a won
 * prize.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot354.Model.ReSpin;

namespace TelmeRia.Slot.Slot.Slot354.Providers.ReSpin
{
    public class Slot354ScatWheelPrizesProvider
    {
        public Slot354ScatWheelPrizesModel Convert(Slot354ScatWheelPrizesDto sourceScatWheelPrizes)
        {
            var result = new Dictionary<string, List<Slot354WheelPrizesModel>>();
            // Dictionary.Add throws if two icons share a Position.
            sourceScatWheelPrizes.Icons.ForEach(i =>
            {
                // The icon's Prizes string is a key into the shared Prizes dictionary, not the
                // prize list itself.
                result.Add(i.Position, CreateListModel(i.Prizes, sourceScatWheelPrizes.Prizes));
            });
            return new Slot354ScatWheelPrizesModel(result);
        }
        
        public Slot354EndRespinWheelWonPrize ConvertWheelWonPrize(Slot354ScatWheelPrizesDto sourceScatWheelPrizes)
        {
            var result = new Dictionary<string, Slot354WheelPrizesModel>();
            sourceScatWheelPrizes.Icons.ForEach(i =>
            {
                if(i.Won != null)
                    result.Add(i.Position, CreatePrizeModel(i.Won.Value, GetPrizeType(i.Won.Type)));
            });
            return new Slot354EndRespinWheelWonPrize(result);
        }

        private List<Slot354WheelPrizesModel> CreateListModel(string key, Dictionary<string, List<Slot354PrizeDto>> dtoList)
        {
            // A key absent from the dictionary leaves prizeDtoList null, which yields an empty
            // list.
            dtoList.TryGetValue(key, out var prizeDtoList);
            var wheelPrizeModel = new List<Slot354WheelPrizesModel>();
            prizeDtoList?.ForEach(o => { wheelPrizeModel.Add(CreatePrizeModel(o.Value, GetPrizeType(o.Type))); });
            return wheelPrizeModel;
        }

        private Slot354WheelPrizesModel CreatePrizeModel(long value, WheelPrizeTypeEnum prizeType) => new Slot354WheelPrizesModel(value, prizeType);

        private WheelPrizeTypeEnum GetPrizeType(string wheelPrize)
        {
            // Parsing ignores case. An unknown string makes TryParse fail and return the enum's
            // zero value, so bad input is not reported.
            System.Enum.TryParse(wheelPrize, true, out WheelPrizeTypeEnum wheelPrizeType);
            return wheelPrizeType;
        }

        private string GetPosition(List<Slot354IconPrizePositionDto> icons, string objKey) =>
            icons.First(i => objKey == i.Prizes).Position;
    }
}
