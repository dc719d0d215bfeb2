/*
 * Observable of EndGameResult values for both type parameters, injectable by type.
 */
using Transitions.Models;

namespace Transitions.Streams
{
    public interface IGameCompletedStream<TLevelConfigData, TLevelResultData> : IObservable<EndGameResult<TLevelConfigData, TLevelResultData>>
    {
    }
}
