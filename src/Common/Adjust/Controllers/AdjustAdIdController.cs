/*
 * Publishes the Adjust ad ID through a ReactiveProperty after Adjust reports that it started. On
 * each initialization signal it polls getAdid until a non-empty value appears, or in the editor
 * uses the fixed string "editor". It then stores the value in adjustAdId, which AdjustAdid also
 * exposes.
 */
using Common.Adjust.Contracts;
using Common.Zenject;
using com.adjust.sdk;
using PluginsAdditions.AdjustAdditions.Signals;
using UniRx;
using UnityEngine;
using Zenject;

namespace Common.Adjust.Controllers
{
    public class AdjustAdIdController : AbstractController, IAdjustAdIdController
    {
        [Inject]
        private IObservable<AdjustInitializedInfo> adjustInitializedStream;

        /// <summary>
        /// Holds null until the first ID arrives.
        /// </summary>
        public readonly ReactiveProperty<string> adjustAdId = new ReactiveProperty<string>();

        public AdjustAdIdController()
        {
        }

        protected override void InitializeController()
        {
            // The first poll runs about 10 frames after the signal, because DelayFrame(5) sits on
            // top of a 5-frame interval. Polls then repeat every 5 frames, and First ends them at
            // the first non-empty ID.
            adjustInitializedStream
                .Subscribe(_ =>
                {
                    (Application.isEditor ? Observable.Return("editor") : Observable
                        .IntervalFrame(5)
                        .DelayFrame(5)
                        .Select(__ => com.adjust.sdk.Adjust.getAdid())
                        .Where(id => !string.IsNullOrEmpty(id))
                        .First()
                    )
                    .Subscribe(adid =>
                    {

                        if (Debug.isDebugBuild)
                        {
                            Debug.Log($"AdjustAdIdController - AdId : {adid}");
                            Debug.Log($"AdjustAdIdController - Idfa : {com.adjust.sdk.Adjust.getIdfa()}");
                        }

                        // Assigning an equal ID again does not notify subscribers, since
                        // ReactiveProperty skips unchanged values.
                        adjustAdId.Value = adid;
                    })
                    .AddTo(Disposable);
                })
                .AddTo(Disposable);
        }
        
        public ReactiveProperty<string> AdjustAdid => adjustAdId;
    }
}
