/*
 * Downloads a URL as text with UnityWebRequest inside a UniRx coroutine, one request per
 * subscription. It then either emits the body and completes, or emits an Exception carrying
 * request.error.
 */
using System;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.Networking;

namespace Common.Web
{
    public class ObservableUnityWebRequestService : IObservableWWWService
    {
        public IObservable<string> Get(string url)
        {
            return Observable.FromCoroutine<string>((observer, cancel) => FetchText(url, observer, cancel));
        }

        private static IEnumerator FetchText(string url, IObserver<string> observer, CancellationToken cancel)
        {
            // The using block disposes the request on every exit, including the early yield break
            // after cancellation.
            using (UnityWebRequest request = UnityWebRequest.Get(url)) {
                var async = request.SendWebRequest();
                if (!async.isDone)
                {
                    yield return async;
                }
            
                if (cancel.IsCancellationRequested)
                {
                    yield break;
                }

                if (!string.IsNullOrEmpty(request.error))
                {
                    observer.OnError(new Exception(request.error));
                }
                else
                {
                    // DownloadHandlerBuffer.GetContent returns the downloaded body as a string.
                    observer.OnNext(DownloadHandlerBuffer.GetContent(request));
                    observer.OnCompleted();
                }
            }
        }
    }
}
