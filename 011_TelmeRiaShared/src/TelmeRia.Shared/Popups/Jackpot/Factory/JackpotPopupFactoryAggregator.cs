/*
 * Selects a popup factory by jackpot type and delegates popup creation to it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot;

namespace TelmeRia.Shared.Popups.Jackpot.Factory
{
    public class JackpotPopupFactoryAggregator: IJackpotPopupFactoryAggregator
    {
        private readonly IReadOnlyDictionary<string, IJackpotPopupFactory> _popupFactoryDictionary;
        
        public JackpotPopupFactoryAggregator(IEnumerable<IJackpotPopupFactory> jackpotPopupFactories)
        {
            // Factories are keyed by PopupType; duplicate types throw ArgumentException here, and
            // CreatePopupAsync throws KeyNotFoundException for a type with no factory.
            var popupFactoryDictionary = jackpotPopupFactories.ToDictionary(f => f.PopupType, f => f);
            _popupFactoryDictionary = new ReadOnlyDictionary<string, IJackpotPopupFactory>(popupFactoryDictionary);
        }

        public Task<JackpotPopup> CreatePopupAsync(string jackpotType, CancellationToken token)
        {
            // For example, mega goes to the factory registered with the key mega.
            return _popupFactoryDictionary[jackpotType].CreatePopupAsync(token);
        }
    }
}
