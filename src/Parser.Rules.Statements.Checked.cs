/*
 * Parses the checked keyword, the S rule and a block into a Statement, keeping a one-entry memo
 * keyed on the start position and a record of the furthest position where the rule failed.
 */
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    private int __GENERATED_PEG__RULE__checkedStatement__(int pos, ref Statement result, string text)
    {
      // A repeat call at the same position returns the stored end, and a negative stored end means
      // the earlier attempt failed, so result is left untouched.
      if (__GENERATED_PEG__Memeoize_Pos__checkedStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__checkedStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__checkedStatement__;
        return __GENERATED_PEG__Memeoize_End__checkedStatement__;
      }

      __GENERATED_PEG__Memeoize_Pos__checkedStatement__ = pos;

      NToken keyword = default(NToken);
      Statement body = null;

      // The seven characters are compared one by one, and pos + 6 < text.Length keeps every index
      // in range, so at pos 0 the text needs at least 7 characters and keywordEnd becomes 7.
      int keywordEnd = pos + 6 < text.Length
                       && text[pos] == 'c' && text[pos + 1] == 'h' && text[pos + 2] == 'e'
                       && text[pos + 3] == 'c' && text[pos + 4] == 'k' && text[pos + 5] == 'e'
                       && text[pos + 6] == 'd'
                       ? pos + 7 : -1;
      if (keywordEnd >= 0)
        keyword = new NToken(pos, keywordEnd);

      int end = -1;
      if (keywordEnd >= 0)
      {
        int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        if (afterSpace >= 0)
          end = __GENERATED_PEG__RULE__block__(afterSpace, ref body, text);
      }

      __GENERATED_PEG__Memeoize_Pos__checkedStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__checkedStatement__ = end;
      if (end >= 0)
      {
        result = checkedStatement(keyword, body);
        result.Location = new Location(_parsingSource, keyword.StartPos, body.EndPos);
        __GENERATED_PEG__Memeoize_Res__checkedStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___checkedStatement__ < pos)
      {
        __GENERATED_PEG__MaxRollback___checkedStatement__ = pos;
      }
      return end;
    }
  }
}
