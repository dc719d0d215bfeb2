/*
 * Observable of UserSaveData values under a distinct type for injection.
 */
using User.Models;

namespace User.Streams
{
    public interface IUserSaveDataToSaveStream<TLevelSaveData> : IObservable<UserSaveData<TLevelSaveData>>
    {
    }
}
