/*
 * Cashback goal with a category and multiplier, plus extra settings for the wedge count and
 * initial win.
 */
namespace Slots.Common.API.Model.Cashback
{
    public class CashBackGoal
    {
        public string Category { get; set; }
        public double Multiplier { get; set; }

        public CashBackGoalExtraSettings RuleExtraSettings { get; set; }
    }

    public class CashBackGoalExtraSettings
    {
        public int NumberOfWedges { get; set; }
        public long InitialWin { get; set; }
    }
}
