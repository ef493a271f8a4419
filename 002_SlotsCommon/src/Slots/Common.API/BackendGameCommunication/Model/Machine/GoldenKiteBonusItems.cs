/*
 * Public fields for an icon id, its reward and a rewarded flag.
 */
namespace Slots.Common.API.Model.Machine.Features
{
    public class GoldenKiteBonusItems
    {
        public int IconId;
        public double Reward;
        public bool Rewarded;
    }
}
