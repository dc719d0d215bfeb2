/*
 * Immutable pairing of an exposer value with a parameter, both set once in the constructor and
 * read as public fields.
 */
namespace Common.Zenject.Pools.ReactiveMemoryPool.Entities
{
    public struct ExposerAndParameter<TExposer, TParameter>
    {
        public readonly TExposer Exposer;
        public readonly TParameter Parameter;
        
        public ExposerAndParameter(TExposer exposer, TParameter parameter)
        {
            this.Exposer = exposer;
            this.Parameter = parameter;
        }
    }
}
