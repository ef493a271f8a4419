/*
 * Data shapes for pet level benefits: each benefit type holds a list of per-level amounts kept as
 * strings, and a separate type pairs a treat point amount with a club level.
 */
using System.Collections.Generic;

namespace ZALVETIA.Common.UI.Model.Pet
{
    public class PetLevelBenefitsConfiguration
    {
        public IList<PetLevelBenefitsConfigItem> LevelsBenefits { get; set; }
    }

    public class PetLevelBenefitsConfigItem
    {
        public string BenefitType { get; set; }

        public IList<PetLevelBenefit> Benefits { get; set; }
    }

    public class PetLevelBenefit
    {
        public int Level { get; set; }
        public string BenefitAmount { get; set; }
    }

    public class TreatPointBenefitInfo
    {
        public int Amount { get; set; }
        public int ClubLevel { get; set; }
    }
}
