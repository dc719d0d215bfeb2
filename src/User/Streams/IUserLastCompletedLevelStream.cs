/*
 * Observable of Optional-wrapped level configurations under its own injectable type.
 */
using Common.Optional;
using Configuration.Models;

namespace User.Streams
{
    public interface IUserLastCompletedLevelStream<TLevelConfigData> : IObservable<Optional<ILevelConfiguration<TLevelConfigData>>>
    {
    }
}
