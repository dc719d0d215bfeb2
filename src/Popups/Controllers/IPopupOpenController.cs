/*
 * Reactive flag that tells whether any popup is currently open.
 */
using UniRx;

namespace Popups.Controllers
{
    public interface IPopupOpenController
    {
        IReactiveProperty<bool> AnyPopupOpen { get; }
    }
}
