/*
 * Takes the next jackpot popup data, maps its jackpot id to a popup type string and hands the data
 * to the show controller registered for that type.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.Jackpot.Controllers.Popup;
using TelmeRia.Shared.Popups.Jackpot.Controllers.Show;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Popups.Jackpot.Mapping;

namespace TelmeRia.Shared.Popups.Jackpot.Controllers
{
    public class JackpotPopupControllerAggregator: IJackpotPopupController
    {
        private readonly IJackpotPopupDataProvider _dataProvider;
        private readonly IJackpotPopupTypeMapping _jackpotPopupTypeMapping;
        private readonly IReadOnlyDictionary<string, IJackpotShowPopupController> _jackpotPopupControllers;

        public JackpotPopupControllerAggregator(IJackpotPopupDataProvider dataProvider, IJackpotPopupTypeMapping jackpotPopupTypeMapping, 
            IEnumerable<IJackpotShowPopupController> jackpotPopupControllers)
        {
            _dataProvider = dataProvider;
            _jackpotPopupTypeMapping = jackpotPopupTypeMapping;
            
            // Controllers are keyed by PopupType; ToDictionary throws ArgumentException if two
            // share a type.
            var popupControllersDictionary = jackpotPopupControllers.ToDictionary(c => c.PopupType, c => c);
            _jackpotPopupControllers = new ReadOnlyDictionary<string, IJackpotShowPopupController>(popupControllersDictionary);
        }

        public Task ShowPopupAsync(CancellationToken token)
        {
            var data = _dataProvider.GetPopupData();
            // Null data means nothing is shown and a completed task is returned.
            if (data != null)
            {
                var type = _jackpotPopupTypeMapping.GetType(data.JackpotId);
                // For example, JackpotId 2 maps to major and goes to the controller whose
                // PopupType is major; a type with no controller throws KeyNotFoundException.
                return _jackpotPopupControllers[type].ShowPopupAsync(data, token);
            }

            return Task.CompletedTask;
        }
    }
}
