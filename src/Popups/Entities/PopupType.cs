/*
 * Popup kinds numbered from 1, including None and Any.
 */
namespace Popups.Entities
{
    public enum PopupType
    {
        None = 1,
        Any = 2,
        Text = 3,
        Content = 4
    }
}
