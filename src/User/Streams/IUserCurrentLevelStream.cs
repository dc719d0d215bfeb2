/*
 * Observable of level configurations under its own injectable interface type.
 */
using Configuration.Models;

namespace User.Streams
{
    public interface IUserCurrentLevelStream<TLevelConfigData> : IObservable<ILevelConfiguration<TLevelConfigData>>
    {
    }
}
