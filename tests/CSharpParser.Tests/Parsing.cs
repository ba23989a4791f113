using CSharpParser;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser.Tests
{
  /// <summary>Parses text the way a caller does, through Parser.Parse.</summary>
  internal static class Parsing
  {
    public static CompilationUnit Parse(string text)
    {
      var result = new Parser().Parse(new SourceSnapshot(text));
      return Assert.IsType<option<CompilationUnit>.Some>(result).Value;
    }

    /// <summary>The text that a node spans.</summary>
    public static string Text(string source, Located node)
    {
      return source.Substring(node.StartPos, node.EndPos - node.StartPos);
    }
  }
}
