// Stand-in for Zenject (dependency injection): the scene and GameObject contexts and scene bindings.
// Run order: the ZenjectBindings in the context's objects, the ScriptableObjectInstallers, the
// MonoInstallers (each injected first), injection of the context's MonoBehaviours, NonLazy bindings,
// then every IInitializable. A MonoBehaviour under a GameObjectContext belongs to that context only.
// The host builds the scene, fills the installer lists, calls SceneContext.Run(), and Dispose() at the end.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Zenject
{
    public abstract class Context : MonoBehaviour
    {
        public List<ScriptableObjectInstaller> ScriptableObjectInstallers = new List<ScriptableObjectInstaller>();
        public List<MonoInstaller> Installers = new List<MonoInstaller>();

        public DiContainer Container { get; private set; }

        // Disposes the container (and its sub-containers): every bound IDisposable.
        public void Dispose()
        {
            Container?.Dispose();
        }

        protected void Install(DiContainer parent, List<MonoBehaviour> behaviours)
        {
            Container = new DiContainer(parent);
            foreach (var binding in behaviours.OfType<ZenjectBinding>())
            {
                binding.BindInto(Container);
            }
            foreach (var installer in ScriptableObjectInstallers)
            {
                Container.Inject(installer);
                installer.Container = Container;
                installer.InstallBindings();
            }
            foreach (var installer in Installers)
            {
                Container.Inject(installer);
                installer.Container = Container;
                installer.InstallBindings();
            }
            foreach (var behaviour in behaviours.Except(Installers))
            {
                Container.Inject(behaviour);
            }
            Container.Start();
        }

        // The MonoBehaviours of the hierarchies under the starts, leaving out any GameObjectContext
        // (and what is under it) other than own.
        protected static List<MonoBehaviour> Behaviours(IEnumerable<Transform> starts, Transform own)
        {
            var all = new List<GameObject>();
            var seen = new HashSet<GameObject>(ReferenceEqualityComparer.Instance);
            foreach (var start in starts)
            {
                AddTree(start, all, seen);
            }
            var excluded = new HashSet<GameObject>(ReferenceEqualityComparer.Instance);
            foreach (var go in all.Where(go => !ReferenceEquals(go.transform, own) && go.GetComponent<GameObjectContext>() != null))
            {
                AddTree(go.transform, new List<GameObject>(), excluded);
            }
            return all.Where(go => !excluded.Contains(go)).SelectMany(go => go.GetComponents<MonoBehaviour>()).ToList();
        }

        private static void AddTree(Transform t, List<GameObject> into, HashSet<GameObject> seen)
        {
            if (!seen.Add(t.gameObject))
            {
                return;
            }
            into.Add(t.gameObject);
            for (var i = 0; i < t.childCount; i++)
            {
                AddTree(t.GetChild(i), into, seen);
            }
        }

        private void OnDestroy()
        {
            Dispose();
        }
    }

    // The scene: every object found in it, with the inactive ones under found objects. A GameObjectContext
    // placed in the scene is left out and not run (the game has none; the pools run their prefabs').
    public class SceneContext : Context
    {
        public void Run()
        {
            Install(null, Behaviours(UnityEngine.Object.FindObjectsOfType<Transform>(), null));
        }
    }

    // A sub-container over this GameObject's hierarchy; the pools run the one on each new prefab clone.
    public class GameObjectContext : Context
    {
        public void Run(DiContainer parent)
        {
            Install(parent, Behaviours(new[] { transform }, transform));
        }
    }

    // Binds components of a scene object to their type (or their base type), under Identifier if set.
    public class ZenjectBinding : MonoBehaviour
    {
        public enum BindTypes
        {
            Self,
            BaseType
        }

        public Component[] Components = new Component[0];
        public string Identifier = "";
        public BindTypes BindType = BindTypes.Self;

        internal void BindInto(DiContainer container)
        {
            foreach (var component in Components)
            {
                var type = component.GetType();
                container.Bind(new[] { BindType == BindTypes.Self ? type : type.BaseType }, type)
                    .WithId(string.IsNullOrEmpty(Identifier) ? null : Identifier)
                    .FromInstance(component);
            }
        }
    }
}
