using Monosyne.Ext;

namespace Slots.Common.API.Model.Challenges
{
    public enum ChallengesGroup
    {
        [Value("xmasinfinity")]
        XmasInfinity,
        [Value("custom")]
        Custom,
        [Value("spring_festival")]
        SpringFestivalInfinity,
        [Value("island_getaway")]
        IslandGetawayInfinity,
        [Value("the_goblin_brigade")]
        TheGoblinBrigadeInfinity,
        [Value("vlad_game")]
        VladBoardGame,
        [Value("autumn_infinity")]
        AutumnInfinity,
        [Value("cake_infinity")]
        CakeInfinity,
        [Value("four_elements_infinity")]
        FourElementsInfinity,
        [Value("octopus_treasure_game")]
        OctopusTreasure,
        [Value("set_in_stone")]
        SetInStone,
        [Value("vlad_pet_game")]
        VladPet,
        [Value("amusement_park_game")]
        AmusementPark,
        [Value("mystical_spirits_infinity")]
        MysticalSpiritsInfinity,
        [Value("undefined")]
        Undefined,
        [Value("all")]
        All
    }
}
