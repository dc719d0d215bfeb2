/*
 * UserSaveData observable, typed separately so injection can tell it apart.
 */
using User.Models;

namespace User.Streams
{
    public interface IUserSaveDataStream<TLevelSaveData> : IObservable<UserSaveData<TLevelSaveData>>
    {
    }
}
