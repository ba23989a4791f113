using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    /// <summary>
    /// Parses the whole source as a compilation unit. Returns Some with its syntax tree, or None
    /// when the text does not parse; GetMaxRollbackPosAndIds() then tells where it stopped.
    /// </summary>
    public option<CompilationUnit> Parse(SourceSnapshot source)
    {
      _parsingSource = source;
      ResetMemoize();
      _recoveredBlockEnds.Clear();
      ResetMaxRollbackPos();
      CompilationUnit result = null;
      if (__GENERATED_PEG__RULE__start__(0, ref result, source.Text) >= 0)
        return new option<CompilationUnit>.Some(result);
      return option<CompilationUnit>.None._N_constant_object;
    }

    /// <summary>The source text that a token spans.</summary>
    private string GetText(NToken token)
    {
      return _parsingSource.Text.Substring(token.StartPos, token.EndPos - token.StartPos);
    }
  }
}
