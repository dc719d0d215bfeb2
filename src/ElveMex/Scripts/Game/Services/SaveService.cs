/*
 * Saves the level result unchanged and keeps whichever score lies closer to 50.
 */
using Common.Reactive;
using Common.Zenject;
using ElveMex.Scripts.Game.Models;
using Transitions.Models;
using Transitions.Services;
using Transitions.Streams;
using UniRx;
using UnityEngine;
using Zenject;

namespace ElveMex.Scripts.Game.Services
{
    public class SaveService : ISaveService<float, float>
    {
        public float ConvertToSaveData(float resultData)
        {
            return resultData;
        }

        public bool ReplaceSaveData(float oldSave, float newSave)
        {
            // A new save replaces the old one only when it is strictly closer to 50. With old 40
            // and new 55, 10 > 5, so the old save is replaced. A tie keeps the old save.
            return Mathf.Abs(50 - oldSave) > Mathf.Abs(50 - newSave);
        }
    }
}
