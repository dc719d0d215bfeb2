/*
 * Attaches the current player's UserId to Adjust sessions as the uid callback parameter, once
 * Adjust has started and again whenever the account changes.
 */
using Common.Zenject;
using com.adjust.sdk;
using PluginsAdditions.AdjustAdditions.Signals;
using UniRx;
using User.Models;
using Zenject;

namespace Common.Adjust.Controllers
{
    public class AdjustUidController : AbstractController
    {
        [Inject]
        private IObservable<UserAccount> lastUserAccountStream;
        [Inject]
        private IObservable<AdjustInitializedInfo> adjustInitializedStream;
        
        protected override void InitializeController()
        {
            adjustInitializedStream
                .CombineLatest(lastUserAccountStream, (_, account) => account)
                .DelayFrame(1)
                .Subscribe(account =>
                {
                    // Removing the parameter first replaces any earlier uid instead of adding a
                    // second entry.
                    com.adjust.sdk.Adjust.removeSessionCallbackParameter("uid");
                    com.adjust.sdk.Adjust.addSessionCallbackParameter("uid", account.UserId);
                })
                .AddTo(Disposable);
        }
    }
}
