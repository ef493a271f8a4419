/*
 * Maps each level number from 3 to 9 to one fixed character and returns a space for any other
 * number. Callers compare the result with EmptySymbol to tell a missing mapping from a found one.
 */
using System.Collections.Generic;

namespace ZALVETIA.Common.UserInterface.TopPanel
{
    public class LevelUpBoomLevelsFormatter
    {
        private readonly IDictionary<int, char> _levelUpChars;
        public const char EmptySymbol = ' ';

        public LevelUpBoomLevelsFormatter()
        {
            _levelUpChars = new Dictionary<int, char>();
            Initialize();
        }

        private void Initialize()
        {
            _levelUpChars.Add(3, '#');
            _levelUpChars.Add(4, '$');
            _levelUpChars.Add(5, '%');
            _levelUpChars.Add(6, '&');
            _levelUpChars.Add(7, '*');
            _levelUpChars.Add(8, '(');
            _levelUpChars.Add(9, ')');
        }

        /// <summary>
        /// For example, 5 gives '%', while 2 and 10 give EmptySymbol.
        /// </summary>
        public char GetSymbolByNumber(int number)
        {
            var result = EmptySymbol;
            if (_levelUpChars.ContainsKey(number))
            {
                result = _levelUpChars[number];
            }

            return result;
        }
    }
}
