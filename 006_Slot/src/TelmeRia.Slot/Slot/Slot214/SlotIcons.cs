namespace TelmeRia.Slot.Slot.Slot214
{
    /// <summary>
    /// Slot 214's special icons (the common ones are 3-12): the sticky marker of a slot's first reel, the walking
    /// characters' (Sherlock's, Irene's) background icons and the icons where they collide. The numbers are guesses, but
    /// for those the files beside use: the woman scatter 19 that becomes Irene's icon 20, the collide icon 23.
    /// </summary>
    public enum SlotIcons
    {
        Sticky = 16,
        SherlockBackground = 17,
        SherlockBackgroundTransparent = 18,
        WomanBackground = 19,
        IreneBackground = 20,
        Collide = 23,
        CollideSherlockSpins = 22
    }
}
