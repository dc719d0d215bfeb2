using UniRx;

namespace Transitions.Streams
{
    public interface IInGameToLevelMenuSteam : IObservable<Unit>
    {
    }
}
