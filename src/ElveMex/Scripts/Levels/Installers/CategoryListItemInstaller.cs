/*
 * Binds a single CategoryItemExposer per container, so every resolve inside one container returns
 * the same instance.
 */
using ElveMex.Scripts.Levels.Entities;
using UnityEngine;
using Zenject;

namespace ElveMex.Scripts.Levels.Installers
{
    [CreateAssetMenu(fileName = "CategoryListItemInstaller", menuName = "Installers/CategoryListItemInstaller")]
    public class CategoryListItemInstaller : ScriptableObjectInstaller<CategoryListItemInstaller>
    {
        public override void InstallBindings()
        {
            Container.Bind<CategoryItemExposer>().AsSingle();
        }
    }
}
