/*
 * Base class for Zenject controllers. Initialize calls the subclass's InitializeController, and
 * Dispose disposes the shared CompositeDisposable to which subclasses add their subscriptions.
 */
using System;
using UniRx;
using Zenject;

namespace Common.Zenject
{
    public abstract class AbstractController : IInitializable, IDisposable
    {
        protected readonly CompositeDisposable Disposable = new CompositeDisposable();

        public void Initialize()
        {
            InitializeController();
        }
        
        protected abstract void InitializeController();

        public void Dispose()
        {
            if (Disposable != null)
            {
                Disposable.Dispose();
            }
        }
    }
}
