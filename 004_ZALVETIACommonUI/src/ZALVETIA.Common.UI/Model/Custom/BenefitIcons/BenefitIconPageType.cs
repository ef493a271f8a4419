namespace ZALVETIA.Common.Model.BenefitIcons
{
    public enum BenefitIconPageType
    {
        /// <summary>
        /// Offers: Friday/Monday/BDays + Tamplates Personal offer - 8,...,25,44
        /// </summary>
        PersonalOffer,

        /// <summary>
        /// Offers: Boost - 26,28
        /// </summary>
        Boost,

        /// <summary>
        /// Offers: DepositBox - 30,31
        /// </summary>
        DepositBox,

        /// <summary>
        /// Offers: SuperBonusRespin - 33
        /// </summary>
        SuperBonusRespin,

        /// <summary>
        /// Offers: MGAP v2 32,36,39
        /// </summary>
        MgapV2,

        /// <summary>
        /// Offers: RightDefaultSizeOption 35,43
        /// </summary>
        RightDefaultSizeOption,

        /// <summary>
        /// Offers: RollingOffer - 38
        /// </summary>
        RollingOffer,

        /// <summary>
        /// Offers: Generic PP - 45
        /// </summary>
        GenericPP,

        /// <summary>
        /// Offers: 3PP - 47-0
        /// </summary>
        ThreePpLeftOption,

        /// <summary>
        /// Offers: 3PP - 47-1
        /// </summary>
        ThreePpCenterOption,

        /// <summary>
        /// Offers: 3PP - 47-2
        /// </summary>
        ThreePpRightOption,
    }
}
