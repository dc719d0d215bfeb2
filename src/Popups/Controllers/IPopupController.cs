/*
 * Holds the current popup state for payload type T as a reactive property.
 */
using Popups.Entities;
using UniRx;

namespace Popups.Controllers
{
    public interface IPopupController<T>
    {
        IReactiveProperty<PopupState<T>> CurrentPopupState { get; }
    }
}
