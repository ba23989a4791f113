/*
 * Parses the unchecked keyword, the S rule and a block into a Statement whose location runs from
 * the keyword to the block's end, memoizing the last start position and recording the furthest
 * failing one.
 */
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    private int __GENERATED_PEG__RULE__uncheckedStatement__(int pos, ref Statement result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__uncheckedStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__uncheckedStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__uncheckedStatement__;
        return __GENERATED_PEG__Memeoize_End__uncheckedStatement__;
      }

      __GENERATED_PEG__Memeoize_Pos__uncheckedStatement__ = pos;

      NToken keyword = default(NToken);
      Statement body = null;

      // Nine characters are compared, and pos + 8 < text.Length keeps every index in range, so for
      // pos 3 the text must be at least 12 characters long and keywordEnd becomes 12.
      int keywordEnd = pos + 8 < text.Length
                       && text[pos] == 'u' && text[pos + 1] == 'n' && text[pos + 2] == 'c'
                       && text[pos + 3] == 'h' && text[pos + 4] == 'e' && text[pos + 5] == 'c'
                       && text[pos + 6] == 'k' && text[pos + 7] == 'e' && text[pos + 8] == 'd'
                       ? pos + 9 : -1;
      if (keywordEnd >= 0)
        keyword = new NToken(pos, keywordEnd);

      int end = -1;
      if (keywordEnd >= 0)
      {
        int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        if (afterSpace >= 0)
          end = __GENERATED_PEG__RULE__block__(afterSpace, ref body, text);
      }

      // Pos is stored again after the S and block rules ran, since those could have re-entered
      // this rule at another position and moved the slot.
      __GENERATED_PEG__Memeoize_Pos__uncheckedStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__uncheckedStatement__ = end;
      if (end >= 0)
      {
        result = uncheckedStatement(keyword, body);
        result.Location = new Location(_parsingSource, keyword.StartPos, body.EndPos);
        __GENERATED_PEG__Memeoize_Res__uncheckedStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___uncheckedStatement__ < pos)
      {
        __GENERATED_PEG__MaxRollback___uncheckedStatement__ = pos;
      }
      return end;
    }
  }
}
