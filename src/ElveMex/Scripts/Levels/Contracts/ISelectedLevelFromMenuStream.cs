/*
 * Gives an observable of StartGameData<TLevelConfigData, TLevelSaveData> values its own interface
 * type, adding no members.
 */
using Transitions.Models;

namespace ElveMex.Scripts.Levels.Contracts
{
    public interface ISelectedLevelFromMenuStream<TLevelConfigData, TLevelSaveData> : IObservable<StartGameData<TLevelConfigData, TLevelSaveData>>
    {
    }
}
