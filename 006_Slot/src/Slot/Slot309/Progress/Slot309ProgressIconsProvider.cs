using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot309.Progress
{
    /// <summary>
    /// The icons of the current spin that add to the by-bet progress (the stars fly from them): the response's dynamic
    /// icons, as reel and line.
    /// </summary>
    public class Slot309ProgressIconsProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot309DynamicToIconIndexConverter _converter;

        public Slot309ProgressIconsProvider(IResponseProvider<SpinResponse> responseProvider,
            Slot309DynamicToIconIndexConverter converter)
        {
            _responseProvider = responseProvider;
            _converter = converter;
        }

        public IList<IconIndex> GetItems()
        {
            var response = _responseProvider.Current;
            return response == null ? new List<IconIndex>() : _converter.ConvertIntoIcons(response.GetDynamicIcons());
        }
    }
}
