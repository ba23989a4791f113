// Stand-in for the Nemerle.Peg types that the parser imports (the runtime library is served by no
// registry): the parsed source, token spans, locations and the base of located syntax nodes.
namespace Nemerle.Peg
{
  /// <summary>The source being parsed.</summary>
  public sealed class SourceSnapshot
  {
    public readonly string Text;

    public SourceSnapshot(string text)
    {
      Text = text;
    }
  }

  /// <summary>A matched span of the source: StartPos inclusive, EndPos exclusive.</summary>
  public struct NToken
  {
    public readonly int StartPos;
    public readonly int EndPos;

    public NToken(int startPos, int endPos)
    {
      StartPos = startPos;
      EndPos = endPos;
    }
  }

  /// <summary>Where a syntax node stands in its source.</summary>
  public struct Location
  {
    public readonly SourceSnapshot Source;
    public readonly int StartPos;
    public readonly int EndPos;

    public Location(SourceSnapshot source, int startPos, int endPos)
    {
      Source = source;
      StartPos = startPos;
      EndPos = endPos;
    }
  }

  /// <summary>Base of every syntax node that the parser gives a Location.</summary>
  public abstract class Located
  {
    public Location Location { get; set; }

    public int StartPos => Location.StartPos;

    public int EndPos => Location.EndPos;
  }

  /// <summary>A located value.</summary>
  public sealed class VToken<T> : Located
  {
    public readonly T Value;

    public VToken(T value)
    {
      Value = value;
    }
  }
}
