/*
 * Downloads a URL as raw bytes with UnityWebRequest inside a UniRx coroutine and exposes the
 * result as a one-value observable. Each subscription starts its own request. It then either emits
 * the bytes and completes, or emits an Exception carrying request.error.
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
    public class ObservableUnityWebRequestByteService : IObservableWWWByteService
    {
        public IObservable<byte[]> Get(string url)
        {
            return Observable.FromCoroutine<byte[]>((observer, cancel) => FetchBytes(url, observer, cancel));
        }

        private static IEnumerator FetchBytes(string url, IObserver<byte[]> observer, CancellationToken cancel)
        {
            using var request = UnityWebRequest.Get(url);
            var async = request.SendWebRequest();
            // Skips the yield when the request has already finished, so no extra frame is waited.
            if (!async.isDone)
            {
                yield return async;
            }

            // Once the subscriber has disposed, nothing is sent, and the using declaration still
            // disposes the request.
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
                observer.OnNext(request.downloadHandler.data);
                observer.OnCompleted();
            }
        }
    }
}
