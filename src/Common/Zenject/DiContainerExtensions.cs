/*
 * Registration helpers that wrap common Zenject binding patterns as single, non-lazy instances,
 * plus one that pulls a type out of a named GameObjectContext's subcontainer.
 */
using Zenject;
using System;
using UnityEngine;

namespace Common.Zenject
{
    public static class DiContainerExtensions
    {
        public static void BindStream<TStream>(this DiContainer container)
        {
            container.BindInterfacesTo<TStream>()
                .AsSingle().NonLazy();
        }

        /// <summary>
        /// Unlike BindStream and BindService, this also binds the concrete type itself so it can be
        /// injected directly, and it requires a parameterless constructor.
        /// </summary>
        public static void BindController<TController>(this DiContainer container) where TController : new()
        {
            container.BindInterfacesAndSelfTo<TController>()
                .AsSingle().NonLazy();
        }

        public static void BindService<TService>(this DiContainer container)
        {
            container.BindInterfacesTo<TService>()
                .AsSingle().NonLazy();
        }

        /// <summary>
        /// Looks up the GameObjectContext bound under contextName and resolves T from that
        /// context's inner container.
        /// </summary>
        public static void BindFromResolveGetter<T>(this DiContainer container, string contextName)
        {
            container.Bind<T>()
                .FromResolveGetter<GameObjectContext>(contextName, context =>
                {
                    // Logs which context and type failed before throwing, so the error names the
                    // binding.
                    if (context == null)
                    {
                        Debug.LogErrorFormat("Context {0} is null!, impossible to bind {1}", contextName, typeof(T));
                        throw new NullReferenceException();
                    }

                    if (context.Container == null)
                    {
                        Debug.LogErrorFormat("Context {0} container is null!, impossible to bind {1}", contextName, typeof(T));
                        throw new NullReferenceException();
                    }

                    return context.Container.Resolve<T>();
                });
        }
    }
}
