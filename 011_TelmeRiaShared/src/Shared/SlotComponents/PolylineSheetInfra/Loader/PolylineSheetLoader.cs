/*
 * Reads a polyline sheet description from a JSON file for one sub-game through the config loading
 * controller. The converter then turns it into a PolylineSheet.
 */
using TelmeRia.Shared.Slot.Components.PolylineSheetInfra.PolylineDescription;
using Monosyne.Polyline;

namespace TelmeRia.Shared.Slot.Components.PolylineSheetInfra.Loader
{
    public class PolylineSheetLoader
    {
        private readonly ISlotConfigLoadingController _loadingController;
        private readonly PolylineSheetConvertor _polylineSheetConvertor;

        public PolylineSheetLoader(ISlotConfigLoadingController loadingController, PolylineSheetConvertor polylineSheetConvertor)
        {
            _loadingController = loadingController;
            _polylineSheetConvertor = polylineSheetConvertor;
        }

        /// <summary>
        /// Without arguments, this reads slot/colorSheet.json with the key resource. The key is
        /// passed to the loading controller unchanged.
        /// </summary>
        public PolylineSheet Load(int subGameId, string fileName = "slot/colorSheet.json", string key = "resource")
        {
            var rawSheetDescription = _loadingController.LoadJsonFromFile<PolylineSheetDescription>(subGameId, fileName, key);

            return _polylineSheetConvertor.Convert(rawSheetDescription);
        }
    }
}
