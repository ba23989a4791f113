// Stand-in for the Nemerle.Builtins tuples that the parser imports (the runtime library is served
// by no registry): tuples of two to four items, built with all items and read by field.
namespace Nemerle.Builtins
{
  public sealed class Tuple<T1, T2>
  {
    public readonly T1 Field0;
    public readonly T2 Field1;

    public Tuple(T1 field0, T2 field1)
    {
      Field0 = field0;
      Field1 = field1;
    }
  }

  public sealed class Tuple<T1, T2, T3>
  {
    public readonly T1 Field0;
    public readonly T2 Field1;
    public readonly T3 Field2;

    public Tuple(T1 field0, T2 field1, T3 field2)
    {
      Field0 = field0;
      Field1 = field1;
      Field2 = field2;
    }
  }

  public sealed class Tuple<T1, T2, T3, T4>
  {
    public readonly T1 Field0;
    public readonly T2 Field1;
    public readonly T3 Field2;
    public readonly T4 Field3;

    public Tuple(T1 field0, T2 field1, T3 field2, T4 field3)
    {
      Field0 = field0;
      Field1 = field1;
      Field2 = field2;
      Field3 = field3;
    }
  }
}
