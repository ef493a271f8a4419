namespace TelmeRia.Slot.Slot.Slot214
{
    /// <summary>
    /// Slot 214's special icons (the common ones are 3-12): the sticky marker of a slot's first reel, the walking
    /// characters' (Sherlock's, Irene's) background icons and the icons where they collide. The numbers are guesses.
    /// </summary>
    public enum SlotIcons
    {
        Sticky = 16,
        SherlockBackground = 17,
        SherlockBackgroundTransparent = 18,
        IreneBackground = 19,
        WomanBackground = 20,
        Collide = 21,
        CollideSherlockSpins = 22
    }
}
