/*
 * Keeps the game fields by Type and forwards grid-wide and per-type requests to them. The per-type
 * methods check the type first and do nothing for an unknown type. Construction throws if two
 * fields share a Type.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.GameField
{
    [UsedImplicitly]
    public class Slot336GameFieldController
    {
        #region Fields

        private readonly Dictionary<string, ISlot336GameField> _gameFieldDictionary;

        #endregion

        #region Constructor

        public Slot336GameFieldController(IList<ISlot336GameField> gameFields)
        {
            _gameFieldDictionary = gameFields.ToDictionary(x => x.Type);
        }

        #endregion

        public void EnableGrids()
        {
            // Resets every field to its default state, including fields marked lost earlier.
            _gameFieldDictionary.ForEach(x => x.Value.Show());
        }

        /// <summary>
        /// Plays the plain win event on the matching field.
        /// </summary>
        public void ShowMegaJackpotWon(string type)
        {
            if (_gameFieldDictionary.ContainsKey(type))
            {
                _gameFieldDictionary[type].Win();
            }
        }

        public void ShowBigMeowJackpotWon(string type)
        {
            if (_gameFieldDictionary.ContainsKey(type))
            {
                _gameFieldDictionary[type].WinBigMeow();
            }
        }

        public void DisableGrid(string type)
        {
            if (_gameFieldDictionary.ContainsKey(type))
            {
                _gameFieldDictionary[type].Lose();
            }
        }
    }
}
