/*
 * Medal award data: legacy points, coin reward, medal id, image URL and count.
 */
namespace Slots.Common.API.Model.Challenges
{
    public class NewMedalModel
    {
        public double legacyPoints;
        public double coinsRewards;
        public int medalId;
        public string medalUrl;
        public int count;
    }
}
