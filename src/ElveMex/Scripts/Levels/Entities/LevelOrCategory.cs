/*
 * Holds either a list of levels or one category. Each constructor fills one optional and empties
 * the other. StartIndex is left at zero by both constructors, and is otherwise set only through
 * direct field assignment.
 */
using Common.Optional;
using ElveMex.Scripts.Game.Models;
using System.Collections.Generic;
using Configuration.Models;

namespace ElveMex.Scripts.Levels.Entities
{
    public struct LevelOrCategory<T>
    {
        public Optional<IList<ILevelConfiguration<T>>> Levels;
        public Optional<ICategoryConfiguration<T>> Category;

        public int StartIndex;

        public LevelOrCategory(IList<ILevelConfiguration<T>> levels) : this()
        {
            Levels = Optionals.Of(levels);
            Category = Optionals.Empty<ICategoryConfiguration<T>>();
        }

        public LevelOrCategory(ICategoryConfiguration<T> category) : this()
        {
            Levels = Optionals.Empty<IList<ILevelConfiguration<T>>>();
            Category = Optionals.Of(category);
        }
    }
}
