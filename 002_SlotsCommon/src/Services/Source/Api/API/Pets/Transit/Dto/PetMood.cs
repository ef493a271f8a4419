using Monosyne.Ext;

namespace Slots.Common.API.Model.Pet
{
    public enum PetMood
    {
        [Value("REGULAR")] Regular = 0,
        [Value("HAPPY")] Happy = 1,
        [Value("HUNGRY")] Hungry = 2,
        [Value("FEED")] Feed = 3,
        [Value("SAD")] Sad = 4,
        [Value("HAPPY2")] Happy2 = 5,
        [Value("HAPPY3")] Happy3 = 6,
        [Value("HAPPY4")] Happy4 = 7,
        [Value("HAPPY2LOOP")] Happy2Loop = 8,
        [Value("HAPPY3LOOP")] Happy3Loop = 9,
        [Value("HAPPY4LOOP")] Happy4Loop = 10
    }
}
