/*
 * A serializable UnityEvent with two Action arguments, so inspector listeners receive a start
 * callback and a finish callback.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace PELNOVAN.SynchronizedTasks
{
    [Serializable]
    public class UnityEventInitAndFinish : UnityEvent<Action, Action>
    {
    }
}
