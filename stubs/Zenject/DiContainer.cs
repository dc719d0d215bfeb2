// Stand-in for Zenject (dependency injection): the container, its binders and [Inject].
// One binding = some contract types (+ an optional Id) and a way to make the instance.
// AsSingle shares one instance per concrete type in a container; lookups fall back to the parent.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Zenject
{
    /// <summary>
    /// Each binder records its contract types, an optional Id and how to make the instance, and the
    /// container keeps the binders in order. Resolve asks each container from itself up the parent
    /// chain and takes the first one with a match; if that container has several matches, it
    /// throws. Provide either calls the recorded maker, only once when cached, or builds the
    /// concrete type: constructor arguments are resolved first and [Inject] fields are set after
    /// construction. The memory-pool binder gives each pool a factory that clones a context prefab
    /// and resolves the item from the sub-container it runs.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class InjectAttribute : Attribute
    {
        /// <summary>
        /// Only fields can carry this attribute in this stub; Zenject's [Inject] also marks
        /// constructors, methods and properties.
        /// </summary>
        public object Id { get; set; }
    }

    public interface IInitializable
    {
        void Initialize();
    }

    public class ZenjectException : Exception
    {
        public ZenjectException(string message, Exception inner = null) : base(message, inner)
        {
        }
    }

    /// <summary>
    /// Carries only the container in this stub; Zenject's InjectContext also describes the member
    /// being injected, its type and its identifier.
    /// </summary>
    public class InjectContext
    {
        internal InjectContext(DiContainer container)
        {
            Container = container;
        }

        public DiContainer Container { get; }
    }

    public class DiContainer : IDisposable
    {
        private static readonly Dictionary<Type, List<(FieldInfo Field, object Id)>> injectFields =
            new Dictionary<Type, List<(FieldInfo, object)>>();

        private readonly DiContainer parent;
        private readonly List<ConcreteIdBinder> bindings = new List<ConcreteIdBinder>();
        private readonly Dictionary<Type, object> singles = new Dictionary<Type, object>();
        private readonly List<DiContainer> children = new List<DiContainer>();
        private List<IDisposable> disposables = new List<IDisposable>();
        private bool disposed;

        public DiContainer(DiContainer parent = null)
        {
            this.parent = parent;
            parent?.children.Add(this);
        }

        public ConcreteIdBinder Bind<TContract>()
        {
            return Add(new ConcreteIdBinder(this, new[] { typeof(TContract) }, typeof(TContract)));
        }

        public ConcreteIdBinder BindInterfacesTo<T>()
        {
            return Add(new ConcreteIdBinder(this, typeof(T).GetInterfaces(), typeof(T)));
        }

        public ConcreteIdBinder BindInterfacesAndSelfTo<T>()
        {
            return Add(new ConcreteIdBinder(this, typeof(T).GetInterfaces().Append(typeof(T)), typeof(T)));
        }

        public ConcreteIdBinder BindInstance<TContract>(TContract instance)
        {
            return Bind<TContract>().FromInstance(instance);
        }

        // The pool is made once (Zenject's AsCached); its items come from the binder (new TItem by default).
        public MemoryPoolInitialSizeMaxSizeBinder<TItem> BindMemoryPool<TItem, TPool>()
            where TPool : MemoryPoolBase<TItem>
        {
            var binder = new MemoryPoolInitialSizeMaxSizeBinder<TItem>(this, typeof(TPool));
            binder.Make(() =>
            {
                var pool = (TPool)Instantiate(typeof(TPool));
                pool.Factory = binder.CreateItem;
                return pool;
            }, cached: true);
            return Add(binder);
        }

        public T Resolve<T>()
        {
            return (T)Resolve(typeof(T), null);
        }

        public T ResolveId<T>(object id)
        {
            return (T)Resolve(typeof(T), id);
        }

        internal object Resolve(Type contract, object id)
        {
            for (var container = this; container != null; container = container.parent)
            {
                var matches = container.bindings.Where(b => b.Matches(contract, id)).ToList();
                if (matches.Count > 1)
                {
                    throw new ZenjectException($"Found {matches.Count} bindings for {Describe(contract, id)}, expected one");
                }
                if (matches.Count == 1)
                {
                    return matches[0].Provide();
                }
            }
            throw new ZenjectException($"Unable to resolve {Describe(contract, id)}");
        }

        // Sets every [Inject] field of the object and of its base classes.
        public void Inject(object target)
        {
            foreach (var (field, id) in InjectFields(target.GetType()))
            {
                try
                {
                    field.SetValue(target, Resolve(field.FieldType, id));
                }
                catch (ZenjectException e)
                {
                    throw new ZenjectException($"{e.Message}, while injecting {field.DeclaringType}.{field.Name}", e);
                }
            }
        }

        internal object Instantiate(Type type)
        {
            var instance = Construct(type);
            Inject(instance);
            return instance;
        }

        internal object Single(Type concrete)
        {
            if (!singles.TryGetValue(concrete, out var instance))
            {
                instance = singles[concrete] = Construct(concrete);
                Inject(instance); // after storing it, so that field cycles meet the same instance
            }
            return instance;
        }

        // Uses the public constructor of fewest parameters, resolved from the container.
        private object Construct(Type type)
        {
            var constructor = type.GetConstructors().OrderBy(c => c.GetParameters().Length).FirstOrDefault()
                ?? throw new ZenjectException($"{type} has no public constructor");
            return constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType, null)).ToArray());
        }

        internal ConcreteIdBinder Bind(IEnumerable<Type> contracts, Type concrete)
        {
            return Add(new ConcreteIdBinder(this, contracts, concrete));
        }

        // End of install: NonLazy bindings are made, every bound IInitializable and IDisposable is resolved,
        // then each IInitializable is initialized once, in binding order.
        internal void Start()
        {
            foreach (var binding in bindings.Where(b => b.IsNonLazy).ToList())
            {
                binding.Provide();
            }
            var initializables = ResolveLocal<IInitializable>();
            disposables = ResolveLocal<IDisposable>();
            foreach (var initializable in initializables)
            {
                initializable.Initialize();
            }
        }

        // Disposes the sub-containers made under this one, then the bound IDisposables (last bound first).
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
            for (var i = children.Count - 1; i >= 0; i--)
            {
                children[i].Dispose();
            }
            for (var i = disposables.Count - 1; i >= 0; i--)
            {
                disposables[i].Dispose();
            }
        }

        private List<T> ResolveLocal<T>()
        {
            return bindings.Where(b => b.Matches(typeof(T), null))
                .Select(b => b.Provide()).Distinct(ReferenceEqualityComparer.Instance).Cast<T>().ToList();
        }

        private TBinder Add<TBinder>(TBinder binder) where TBinder : ConcreteIdBinder
        {
            bindings.Add(binder);
            return binder;
        }

        private static List<(FieldInfo Field, object Id)> InjectFields(Type type)
        {
            if (!injectFields.TryGetValue(type, out var fields))
            {
                fields = new List<(FieldInfo, object)>();
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                for (var t = type; t != null; t = t.BaseType)
                {
                    fields.InsertRange(0, t.GetFields(flags)
                        .Select(f => (f, f.GetCustomAttribute<InjectAttribute>()))
                        .Where(p => p.Item2 != null)
                        .Select(p => (p.f, p.Item2.Id)));
                }
                injectFields[type] = fields;
            }
            return fields;
        }

        private static string Describe(Type contract, object id)
        {
            return id == null ? contract.ToString() : $"{contract} with Id '{id}'";
        }
    }

    // The fluent binder of one binding; every call returns it for chaining.
    public class ConcreteIdBinder
    {
        protected readonly DiContainer Container;
        private readonly List<Type> contracts;
        private readonly Type concrete;
        private object id;
        private bool single;
        private Func<object> make;
        private bool cached;
        private bool made;
        private object instance;

        internal ConcreteIdBinder(DiContainer container, IEnumerable<Type> contracts, Type concrete)
        {
            Container = container;
            this.contracts = contracts.ToList();
            this.concrete = concrete;
        }

        internal bool IsNonLazy { get; private set; }

        public ConcreteIdBinder WithId(object id)
        {
            this.id = id;
            return this;
        }

        public ConcreteIdBinder AsSingle()
        {
            single = true;
            return this;
        }

        public ConcreteIdBinder NonLazy()
        {
            IsNonLazy = true;
            return this;
        }

        public ConcreteIdBinder FromInstance(object instance)
        {
            return Make(() => instance, cached: false);
        }

        // The contracts resolve the concrete type from the container (its own binding).
        public ConcreteIdBinder FromResolve()
        {
            return Make(() => Container.Resolve(concrete, null), cached: false);
        }

        public ConcreteIdBinder FromResolveGetter<TObj>(object objectId, Func<TObj, object> getter)
        {
            return Make(() => getter((TObj)Container.Resolve(typeof(TObj), objectId)), cached: false);
        }

        internal ConcreteIdBinder Make(Func<object> make, bool cached)
        {
            this.make = make;
            this.cached = cached;
            return this;
        }

        internal bool Matches(Type contract, object contractId)
        {
            return Equals(id, contractId) && contracts.Contains(contract);
        }

        internal object Provide()
        {
            if (make == null)
            {
                return single ? Container.Single(concrete) : Container.Instantiate(concrete);
            }
            if (!cached)
            {
                return make();
            }
            if (!made)
            {
                instance = make();
                made = true;
            }
            return instance;
        }
    }

    public class MemoryPoolInitialSizeMaxSizeBinder<TItem> : ConcreteIdBinder
    {
        private GameObject prefab;
        private Func<InjectContext, Transform> parentGetter;

        internal MemoryPoolInitialSizeMaxSizeBinder(DiContainer container, Type poolType)
            : base(container, new[] { poolType }, poolType)
        {
        }

        /// <summary>
        /// A no-op in this stub that returns the same binder; in Zenject it returns a sub-container
        /// binder. Here only the prefab given to ByNewContextPrefab makes CreateItem clone a
        /// context.
        /// </summary>
        public MemoryPoolInitialSizeMaxSizeBinder<TItem> FromSubContainerResolve()
        {
            return this;
        }

        public MemoryPoolInitialSizeMaxSizeBinder<TItem> ByNewContextPrefab(GameObject prefab)
        {
            this.prefab = prefab;
            return this;
        }

        public MemoryPoolInitialSizeMaxSizeBinder<TItem> UnderTransform(Func<InjectContext, Transform> parentGetter)
        {
            this.parentGetter = parentGetter;
            return this;
        }

        // A new item: the prefab cloned under the transform, its GameObjectContext run as a sub-container
        // of the container that bound the pool, TItem resolved from it.
        internal TItem CreateItem()
        {
            if (prefab == null)
            {
                return (TItem)Container.Instantiate(typeof(TItem));
            }
            var parent = parentGetter?.Invoke(new InjectContext(Container));
            var clone = UnityEngine.Object.Instantiate(prefab, parent);
            var context = clone.GetComponent<GameObjectContext>()
                ?? throw new ZenjectException($"Prefab {prefab.name} has no GameObjectContext");
            context.Run(Container);
            return context.Container.Resolve<TItem>();
        }
    }
}
