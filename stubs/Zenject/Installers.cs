// Stand-in for Zenject (dependency injection): installers. A context injects an installer, gives it its
// container, then calls InstallBindings.
using UnityEngine;

namespace Zenject
{
    public abstract class InstallerBase
    {
        protected internal DiContainer Container { get; internal set; }

        public abstract void InstallBindings();
    }

    public abstract class Installer<TDerived> : InstallerBase where TDerived : Installer<TDerived>
    {
        public static void Install(DiContainer container)
        {
            var installer = (TDerived)container.Instantiate(typeof(TDerived));
            installer.Container = container;
            installer.InstallBindings();
        }
    }

    public class MonoInstaller : MonoBehaviour
    {
        protected internal DiContainer Container { get; internal set; }

        // As in Zenject, a MonoInstaller that is listed in a context must override this.
        public virtual void InstallBindings()
        {
            throw new NotImplementedException();
        }
    }

    public class MonoInstaller<TDerived> : MonoInstaller where TDerived : MonoInstaller<TDerived>
    {
    }

    public class ScriptableObjectInstaller : ScriptableObject
    {
        protected internal DiContainer Container { get; internal set; }

        public virtual void InstallBindings()
        {
            throw new NotImplementedException();
        }
    }

    public class ScriptableObjectInstaller<TDerived> : ScriptableObjectInstaller
        where TDerived : ScriptableObjectInstaller<TDerived>
    {
    }
}
