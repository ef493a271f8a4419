/*
 * Declares one call that copies a string of text to the clipboard.
 */
namespace Slots.Common.Utils
{
  public interface IClipboardManager
  {
    void CopyText(string text);
  }
}
