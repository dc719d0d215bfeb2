/*
 * Binds CategoryItemExposer as a single shared instance within whichever container installs this
 * asset, which can be created from the Installers asset menu.
 */
using ElveMex.Scripts.Levels.Entities;
using UnityEngine;
using Zenject;

namespace ElveMex.Scripts.Levels.Installers
{
    [CreateAssetMenu(fileName = "LevelOrCategoryListItemInstaller", menuName = "Installers/LevelOrCategoryListItemInstaller")]
    public class LevelOrCategoryListItemInstaller : ScriptableObjectInstaller<LevelOrCategoryListItemInstaller>
    {
        public override void InstallBindings()
        {
            Container.Bind<CategoryItemExposer>().AsSingle();
        }
    }
}
