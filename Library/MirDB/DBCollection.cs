using System.ComponentModel;

namespace MirDB
{
    /// <summary>A row of game data or saved state; its Index is its key within its collection.</summary>
    public abstract class DBObject
    {
        public int Index { get; set; }
    }

    /// <summary>The rows of one kind; Binding holds them in order.</summary>
    public class DBCollection<T> where T : DBObject, new()
    {
        public BindingList<T> Binding { get; } = new BindingList<T>();

        public T CreateNewObject()
        {
            T ob = new T { Index = Binding.Count == 0 ? 1 : Binding.Max(x => x.Index) + 1 };
            Binding.Add(ob);
            return ob;
        }
    }
}
