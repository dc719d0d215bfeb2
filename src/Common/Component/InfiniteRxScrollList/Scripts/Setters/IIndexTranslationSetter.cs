/*
 * Accepts an integer index translation for the scrolling list.
 */
namespace Common.Component.InfiniteRxScrollList.Scripts.Setters
{
    public interface IIndexTranslationSetter
    {
        void SetTranslation(int val);
    }
}
