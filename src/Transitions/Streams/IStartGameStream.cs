/*
 * Observable of StartGameData values for both type parameters, injectable by type.
 */
using Transitions.Models;

namespace Transitions.Streams
{
    public interface IStartGameStream<TLevelConfigData, TLevelSaveData> : IObservable<StartGameData<TLevelConfigData, TLevelSaveData>>
    {
    }
}
