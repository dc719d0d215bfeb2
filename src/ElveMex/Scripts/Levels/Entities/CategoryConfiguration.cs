/*
 * An immutable category record: its position in the category list, its Id and its ordered levels,
 * all set once by the constructor.
 */
using System.Collections.Generic;
using Configuration.Models;

namespace ElveMex.Scripts.Levels.Entities
{
    public class CategoryConfiguration<T> : ICategoryConfiguration<T>
    {
        public CategoryConfiguration(int index, string id, IList<ILevelConfiguration<T>> levels)
        {
            Index = index;
            Id = id;
            Levels = levels;
        }

        public int Index { get; private set; }
        public string Id { get; private set; }
        public IList<ILevelConfiguration<T>> Levels { get; private set; }
    }
}
