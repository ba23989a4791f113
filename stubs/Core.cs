// Stand-in for the Nemerle.Core types that the parser imports (the runtime library is served by no
// registry): an immutable list and an optional value, with only the members the parser uses.
using System.Collections;
using System.Collections.Generic;

namespace Nemerle.Core
{
  /// <summary>An immutable list; the semantic actions build it from a List, callers enumerate it.</summary>
  public sealed class list<T> : IReadOnlyList<T>
  {
    private readonly T[] _items;

    public list(IEnumerable<T> items)
    {
      _items = new List<T>(items).ToArray();
    }

    public int Count => _items.Length;

    public T this[int index] => _items[index];

    public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)_items).GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }

  /// <summary>An optional value: Some holds one, None holds nothing.</summary>
  public abstract class option<T>
  {
    public sealed class Some : option<T>
    {
      public readonly T Value;

      public Some(T value)
      {
        Value = value;
      }
    }

    public sealed class None : option<T>
    {
      public static readonly None _N_constant_object = new None();

      private None()
      {
      }
    }
  }
}
