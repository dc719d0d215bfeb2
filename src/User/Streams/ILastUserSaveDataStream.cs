/*
 * Observable of UserSaveData values, given its own type for injection.
 */
using User.Models;

namespace User.Streams
{
    public interface ILastUserSaveDataStream<TLevelSaveData> : IObservable<UserSaveData<TLevelSaveData>>
    {
    }
}
