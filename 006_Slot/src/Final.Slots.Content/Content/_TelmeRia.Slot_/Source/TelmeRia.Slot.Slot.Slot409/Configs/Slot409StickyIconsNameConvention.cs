/*
 * Fixed sticky icon name strings for three chest colors and three scatter colors; every getter
 * returns a constant.
 */
namespace TelmeRia.Slot.Slot.Slot409.Configs;

public class Slot409StickyIconsNameConvention
{
    public string BlackChest => "chest_black";
    public string BrownChest => "chest_brown";
    public string WhiteChest => "chest_white";
    public string ScatterGreen => "scatter_green";
    public string ScatterWhite => "scatter_white";
    public string ScatterBlue => "scatter_blue";
}
