/*
 * Services that cheats can target, each member tagged with a kebab-case Value string. Members take
 * implicit numbers from 0 upward in declaration order, so each member has its own number even
 * where the strings repeat. Inserting a member in the middle would shift the number of every
 * member after it, which matters wherever the numbers are stored.
 */
using Monosyne.Ext;

namespace Slots.Common.Cheats
{
    public enum CheatSupportedService
    {
        /// <summary>
        /// Undefined is member zero, so default(CheatSupportedService) is Undefined.
        /// </summary>
        [Value("undefined")]
        Undefined,

        [Value("zentebex")]
        VellaTix,

        [Value("clear-skies")]
        ClearSkies,

        [Value("koi-trio")]
        KoiTrio,

        [Value("cajun-cookout")]
        CajunCookout,

        [Value("immortal-sun")]
        ImmortalSun,

        [Value("electric-blackout")]
        ElectricBlackout,

        [Value("sir-lock-a-lot")]
        SirLockALot,

        [Value("on-the-prowl")]
        OnTheProwl,

        [Value("wizards-cauldron")]
        WizardsCauldron,

        [Value("havana-dreams")]
        HavanaDreams,

        [Value("inca-noble")]
        IncaNoble,

        [Value("plundering-pigs")]
        PlunderingPigs,

        [Value("hefty-hen")]
        HeftyHen,

        [Value("por-favor-peppers")]
        PorFavorPeppers,

        [Value("triple-meteor-strike")]
        TripleMeteorStrike,

        [Value("hamster-mania")]
        HamsterMania,

        [Value("elephant-fever")]
        ElephantFever,

        /// <summary>
        /// JekyllsGoldenGambit carries the same string as OnTheProwl. Several later members also
        /// repeat an earlier member's string, so one string matches more than one member.
        /// </summary>
        [Value("on-the-prowl")]
        JekyllsGoldenGambit,

        [Value("hefty-hen")]
        BabyRed,

        [Value("inca-noble")]
        Eggsplosion,

        [Value("sir-lock-a-lot")]
        MarvelousMine,

        [Value("its-a-bear")]
        ItsaBear,

        [Value("por-favor-peppers")]
        GimmeeThatCheese,

        [Value("kitten-corner-deluxe")]
        KittenCornerDeluxe,

        [Value("ninja-master")]
        NinjaMaster,

        [Value("koi-trio")]
        CeraSlotasaurus,

        [Value("inca-noble")]
        DiscoDelight,

        [Value("tentacles-of-fortune")]
        TentaclesOfFortune,

        [Value("purr-sian-pharaoh")]
        PurrSianPharaoh,

        [Value("tuesday-treasures")]
        TuesdayTreasures,

        [Value("its-a-bear")]
        RakinInTheDoe,

        /// <summary>
        /// its-a-bear is carried by three members: ItsaBear, RakinInTheDoe and SlotCreatorTest.
        /// </summary>
        [Value("its-a-bear")]
        SlotCreatorTest,

        [Value("hamster-mania")]
        CrimsonLovers,  

        [Value("dragolds-heist")]
        DragoldsHeist,

        [Value("medusas-treasure")]
        MeduzasTreasure,

        [Value("hammer-of-valhalla")]
        HammerofValhalla,

        [Value("robo-queen")]
        RoboQueen,

        [Value("triple-molten-magma")]
        TripleMoltenMagma,

        [Value("wizards-cauldron")]
        FoxFencers,

        [Value("psychic-spins")]
        PsychicSpins
    }
}
