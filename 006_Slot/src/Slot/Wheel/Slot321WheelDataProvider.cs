/*
 * Reads the wheel multiplier items from the current spin response and answers, per reel index,
 * whether a multiplier was won and its value. A not-won item with multiplier 1 is returned when
 * the response has no items. The model is rebuilt from the response on every call, so answers
 * follow the current response.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot321.Config;
using TelmeRia.Slot.Slot.Slot321.Wheel.Model;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot321.Wheel
{
    public class Slot321WheelDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        /// <summary>
        /// Multiplier 1 with Won false is the result for an empty list, so callers see no win and a
        /// neutral multiplier.
        /// </summary>
        private readonly MultiplierMessageItem _empty = new MultiplierMessageItem
        {
            MultiplierValue = 1,
            Won = false
        };

        public Slot321WheelDataProvider(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public Slot321WheelWinModel GetModel()
        {
            return new Slot321WheelWinModel(GetWheelData());
        }

        /// <summary>
        /// A non-empty list is indexed directly by reel index, so the index must be within the
        /// model's Items.
        /// </summary>
        public MultiplierMessageItem GetItem(int index)
        {
            var model = GetModel();
            return model.Items.Count == 0
                ? _empty
                : model.Items[index];
        }

        public bool HasMultiplierOnReel(int index)
        {
            return GetItem(index).Won;
        }

        public int GetMultiplierOnReel(int index)
        {
            return GetItem(index).MultiplierValue;
        }

        private IList<MultiplierMessageItem> GetWheelData()
        {
            return _responseProvider.Current.GetMultiplierFeature();
        }
    }
}
