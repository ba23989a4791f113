/*
 * Parses return and throw statements and the choice among jump statements into Statement values.
 * return and throw share one shape: the keyword, the S rule, an optional expression and a
 * semicolon, with the location running from the keyword start to the semicolon end. The choice
 * rule tries five statement rules at the same position in a fixed order and keeps the first
 * success. Each rule keeps a one-entry memo of its last start position, end and result, and on
 * failure raises its furthest-failure position.
 */
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    private int __GENERATED_PEG__RULE__returnStatement__(int pos, ref Statement result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__returnStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__returnStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__returnStatement__;
        return __GENERATED_PEG__Memeoize_End__returnStatement__;
      }

      __GENERATED_PEG__Memeoize_Pos__returnStatement__ = pos;

      NToken keyword = default(NToken);
      option<Expr> value = null;
      NToken semicolonToken = default(NToken);

      // Six characters from pos must match, so for pos 10 the check is 15 < text.Length and
      // keywordEnd is 16.
      int keywordEnd = pos + 5 < text.Length
                       && text[pos] == 'r' && text[pos + 1] == 'e' && text[pos + 2] == 't'
                       && text[pos + 3] == 'u' && text[pos + 4] == 'r' && text[pos + 5] == 'n'
                       ? pos + 6 : -1;
      if (keywordEnd >= 0)
        keyword = new NToken(pos, keywordEnd);

      int end = -1;
      if (keywordEnd >= 0)
      {
        int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        if (afterSpace >= 0)
        {
          Expr expr = null;
          // The expression is optional. When it fails, value becomes None and the semicolon is
          // looked for right after the S rule, so a statement with no expression goes down the
          // same path.
          int exprEnd = __GENERATED_PEG__RULE__expression__(afterSpace, ref expr, text);
          int next;
          if (exprEnd >= 0)
          {
            value = new option<Expr>.Some(expr);
            next = exprEnd;
          }
          else
          {
            value = option<Expr>.None._N_constant_object;
            next = afterSpace;
          }
          end = __GENERATED_PEG__RULE__semicolon__(next, ref semicolonToken, text);
        }
      }

      // Pos is written again after the nested rules ran, because if any of them re-entered this
      // rule at another position, the slot would now describe that call, and End and Res must
      // match Pos.
      __GENERATED_PEG__Memeoize_Pos__returnStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__returnStatement__ = end;
      if (end >= 0)
      {
        result = returnStatement(keyword, value, semicolonToken);
        result.Location = new Location(_parsingSource, keyword.StartPos, semicolonToken.EndPos);
        __GENERATED_PEG__Memeoize_Res__returnStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___returnStatement__ < pos)
      {
        // Only failures move this mark, and only forward, so it holds the furthest position where
        // this rule failed.
        __GENERATED_PEG__MaxRollback___returnStatement__ = pos;
      }
      return end;
    }

    private int __GENERATED_PEG__RULE__throwStatement__(int pos, ref Statement result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__throwStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__throwStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__throwStatement__;
        return __GENERATED_PEG__Memeoize_End__throwStatement__;
      }

      __GENERATED_PEG__Memeoize_Pos__throwStatement__ = pos;

      NToken keyword = default(NToken);
      option<Expr> value = null;
      NToken semicolonToken = default(NToken);

      // This is the same check as for return but with five characters, so pos + 4 must be a valid
      // index.
      int keywordEnd = pos + 4 < text.Length
                       && text[pos] == 't' && text[pos + 1] == 'h' && text[pos + 2] == 'r'
                       && text[pos + 3] == 'o' && text[pos + 4] == 'w'
                       ? pos + 5 : -1;
      if (keywordEnd >= 0)
        keyword = new NToken(pos, keywordEnd);

      int end = -1;
      if (keywordEnd >= 0)
      {
        int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        if (afterSpace >= 0)
        {
          Expr expr = null;
          int exprEnd = __GENERATED_PEG__RULE__expression__(afterSpace, ref expr, text);
          int next;
          if (exprEnd >= 0)
          {
            value = new option<Expr>.Some(expr);
            next = exprEnd;
          }
          else
          {
            value = option<Expr>.None._N_constant_object;
            next = afterSpace;
          }
          // throw reuses the optional-expression path, so a throw without an expression also
          // reaches the semicolon step.
          end = __GENERATED_PEG__RULE__semicolon__(next, ref semicolonToken, text);
        }
      }

      __GENERATED_PEG__Memeoize_Pos__throwStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__throwStatement__ = end;
      if (end >= 0)
      {
        result = throwStatement(keyword, value, semicolonToken);
        result.Location = new Location(_parsingSource, keyword.StartPos, semicolonToken.EndPos);
        __GENERATED_PEG__Memeoize_Res__throwStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___throwStatement__ < pos)
      {
        __GENERATED_PEG__MaxRollback___throwStatement__ = pos;
      }
      return end;
    }

    private int __GENERATED_PEG__RULE__jumpStatement__(int pos, ref Statement result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__jumpStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__jumpStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__jumpStatement__;
        return __GENERATED_PEG__Memeoize_End__jumpStatement__;
      }

      __GENERATED_PEG__Memeoize_Pos__jumpStatement__ = pos;

      Statement statement = null;
      // The first success stops the chain and later rules are not tried, so order decides the
      // winner wherever two alternatives could both match at pos. statement stays null until a
      // rule succeeds, because the called rules write result only on success.
      int end = __GENERATED_PEG__RULE__breakStatement__(pos, ref statement, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__continueStatement__(pos, ref statement, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__gotoStatement__(pos, ref statement, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__returnStatement__(pos, ref statement, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__throwStatement__(pos, ref statement, text);

      __GENERATED_PEG__Memeoize_Pos__jumpStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__jumpStatement__ = end;
      if (end >= 0)
      {
        result = jumpStatement(statement);
        // The span is taken from the chosen inner statement, so the wrapper covers exactly the
        // same text.
        result.Location = new Location(_parsingSource, statement.StartPos, statement.EndPos);
        __GENERATED_PEG__Memeoize_Res__jumpStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___jumpStatement__ < pos)
      {
        __GENERATED_PEG__MaxRollback___jumpStatement__ = pos;
      }
      return end;
    }
  }
}
