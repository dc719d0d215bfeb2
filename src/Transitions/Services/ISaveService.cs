/*
 * Converts level results to save data and decides whether new save data replaces the old.
 * UserSaveDataToSaveStream relies on that decision when merging.
 */
namespace Transitions.Services
{
    public interface ISaveService<TLevelResultData, TLevelSaveData>
    {
        TLevelSaveData ConvertToSaveData(TLevelResultData resultData);

        bool ReplaceSaveData(TLevelSaveData oldSave, TLevelSaveData newSave);
    }
}
