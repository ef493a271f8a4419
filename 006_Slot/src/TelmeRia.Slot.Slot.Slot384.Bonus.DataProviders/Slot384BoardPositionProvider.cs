/*
 * Turns an underscore-separated reward key into a flat board index, with segment 1 as the row and
 * segment 2 as the column. For example, row 2 and column 3 give 3 * 5 + 2 = 17.
 */
namespace TelmeRia.Slot.Slot.Slot384.Bonus.DataProviders
{
    public class Slot384BoardPositionProvider
    {
        public int GetPosition(string rewardKey)
        {
            var keyData = rewardKey.Split('_');
            var row = int.Parse(keyData[1]);
            var column = int.Parse(keyData[2]);

            return column * 5 + row;
        }
    }
}
