/*
 * A category: its index, its id and the ordered list of level configurations it contains.
 */
using System.Collections.Generic;
using Configuration.Models;

namespace ElveMex.Scripts.Levels.Entities
{
    public interface ICategoryConfiguration<T>
    {
        int Index { get; }
        string Id { get; }
        IList<ILevelConfiguration<T>> Levels { get; }
    }
}
