/*
 * Converts the ShapeFilled event of the injected shape filler into a Unit stream; each raise of
 * the event emits one Unit to every current subscriber.
 */
using System;
using Common.Reactive;
using ElveMex.Scripts.Game.Components;
using Transitions.Streams;
using UniRx;
using UnityEngine;
using Zenject;
using Observable = UniRx.Observable;

namespace ElveMex.Scripts.Game.Stream
{
    public class EndGameTriggerStream : AbstractHotStream<Unit>, IEndGameTriggerStream
    {
        /// <summary>
        /// Resolved by Zenject under the id "ShapeFiller"; the handlers below dereference it when a
        /// subscription is made.
        /// </summary>
        [Inject(Id = "ShapeFiller")] private ShapeFillerScript shapeFillerScript;

        protected override IObservable<Unit> Describe()
        {
            // FromEvent attaches its handler on subscription and detaches it when that
            // subscription is disposed.
            return Observable.FromEvent(
                action => shapeFillerScript.ShapeFilled += action,
                action => shapeFillerScript.ShapeFilled -= action );
        }
    }
}
