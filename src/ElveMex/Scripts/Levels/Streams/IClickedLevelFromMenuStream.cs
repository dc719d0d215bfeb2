/*
 * Shares the StartGameData element type with ISelectedLevelFromMenuStream but is a separate
 * interface type.
 */
using Transitions.Models;

namespace ElveMex.Scripts.Levels.Streams
{
    public interface IClickedLevelFromMenuStream<TLevelConfigData, TLevelSaveData> : IObservable<StartGameData<TLevelConfigData, TLevelSaveData>>
    {
    }
}
