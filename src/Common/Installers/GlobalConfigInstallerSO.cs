/*
 * Zenject ScriptableObject installer that binds one configuration asset, chosen in the inspector,
 * as the AbstractConfigScriptableObject to inject.
 */
using Common.Configuration.ScriptableObjects;
using Zenject;
using UnityEngine;

namespace Common.Installers
{
    [CreateAssetMenu(menuName = "Installers/GlobalConfigInstallerSO")]
    public class GlobalConfigInstallerSO : ScriptableObjectInstaller<GlobalConfigInstallerSO>
    {
        [SerializeField] private AbstractConfigScriptableObject config;
        
        public override void InstallBindings()
        {
            // FromInstance hands this same asset to every consumer, so a Switch or Union config
            // can stand behind all of them.
            Container.Bind<AbstractConfigScriptableObject>().FromInstance(config);
        }
    }
}
