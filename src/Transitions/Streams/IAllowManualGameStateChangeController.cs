/*
 * Reactive flag that controls whether manual game-state changes are allowed, with a setter.
 */
using UniRx;

namespace Transitions.Streams
{
    public interface IAllowManualGameStateChangeController
    {
        IReactiveProperty<bool> AllowChange { get; }
        void SetAllowChange(bool allow);
    }
}
