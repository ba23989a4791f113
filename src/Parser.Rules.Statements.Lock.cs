/*
 * Parses the lock statement and two alternative forms of resource acquisition. The lock rule
 * chains the keyword, S, '(', s, an expression, ')', s and an embedded statement, and each step
 * runs only if the one before it succeeded, so the first failure leaves end at -1. The two
 * acquisition rules wrap either a local variable declaration that must be followed by ')' or a
 * plain expression into an object, and set no location. Each rule memoizes one start position and
 * records its furthest failing position.
 */
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    private int __GENERATED_PEG__RULE__lockStatement__(int pos, ref Statement result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__lockStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__lockStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__lockStatement__;
        return __GENERATED_PEG__Memeoize_End__lockStatement__;
      }

      __GENERATED_PEG__Memeoize_Pos__lockStatement__ = pos;

      NToken keyword = default(NToken);
      NToken openParen = default(NToken);
      Expr lockExpression = null;
      NToken closeParen = default(NToken);
      Statement body = null;

      // Four characters from pos are compared. No word boundary is checked here, so what may
      // follow the keyword is left to the S rule.
      int keywordEnd = pos + 3 < text.Length
                       && text[pos] == 'l' && text[pos + 1] == 'o' && text[pos + 2] == 'c'
                       && text[pos + 3] == 'k'
                       ? pos + 4 : -1;
      if (keywordEnd >= 0)
        keyword = new NToken(pos, keywordEnd);

      int end = -1;
      if (keywordEnd >= 0)
      {
        int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        if (afterSpace >= 0)
        {
          // The parenthesis must sit exactly at afterSpace, and the bound is checked before
          // indexing, so input that ends right after the keyword fails instead of throwing.
          int openEnd = afterSpace < text.Length && text[afterSpace] == '(' ? afterSpace + 1 : -1;
          if (openEnd >= 0)
          {
            openParen = new NToken(afterSpace, openEnd);
            int exprStart = __GENERATED_PEG__RULE__s__(openEnd, text);
            if (exprStart >= 0)
            {
              int exprEnd = __GENERATED_PEG__RULE__expression__(exprStart, ref lockExpression, text);
              if (exprEnd >= 0)
              {
                // The ')' is looked for directly at exprEnd with no whitespace rule before it.
                int closeEnd = exprEnd < text.Length && text[exprEnd] == ')' ? exprEnd + 1 : -1;
                if (closeEnd >= 0)
                {
                  closeParen = new NToken(exprEnd, closeEnd);
                  int bodyStart = __GENERATED_PEG__RULE__s__(closeEnd, text);
                  if (bodyStart >= 0)
                    end = __GENERATED_PEG__RULE__embeddedStatement__(bodyStart, ref body, text);
                }
              }
            }
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__lockStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__lockStatement__ = end;
      if (end >= 0)
      {
        result = lockStatement(keyword, openParen, lockExpression, closeParen, body);
        // The span ends at body.EndPos rather than at end.
        result.Location = new Location(_parsingSource, keyword.StartPos, body.EndPos);
        __GENERATED_PEG__Memeoize_Res__lockStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___lockStatement__ < pos)
      {
        __GENERATED_PEG__MaxRollback___lockStatement__ = pos;
      }
      return end;
    }

    private int __GENERATED_PEG__RULE__resourceAcquisition_var__(int pos, ref object result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__resourceAcquisition_var__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__resourceAcquisition_var__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__resourceAcquisition_var__;
        return __GENERATED_PEG__Memeoize_End__resourceAcquisition_var__;
      }

      __GENERATED_PEG__Memeoize_Pos__resourceAcquisition_var__ = pos;

      Statement declaration = null;
      int end = -1;
      // On success end stays at declarationEnd, so a caller resumes at the ')' and has to consume
      // it itself.
      int declarationEnd = __GENERATED_PEG__RULE__localVariableDeclaration__(pos, ref declaration, text);
      if (declarationEnd >= 0)
      {
        // The closing parenthesis is only looked ahead at, not consumed.
        bool closeFollows = declarationEnd < text.Length && text[declarationEnd] == ')';
        end = closeFollows ? declarationEnd : -1;
      }

      __GENERATED_PEG__Memeoize_Pos__resourceAcquisition_var__ = pos;
      __GENERATED_PEG__Memeoize_End__resourceAcquisition_var__ = end;
      if (end >= 0)
      {
        // No Location is set on this result, unlike the statement rules.
        result = resourceAcquisition_var(declaration);
        __GENERATED_PEG__Memeoize_Res__resourceAcquisition_var__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___resourceAcquisition_var__ < pos)
      {
        __GENERATED_PEG__MaxRollback___resourceAcquisition_var__ = pos;
      }
      return end;
    }

    private int __GENERATED_PEG__RULE__resourceAcquisition_expr__(int pos, ref object result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__resourceAcquisition_expr__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__resourceAcquisition_expr__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__resourceAcquisition_expr__;
        return __GENERATED_PEG__Memeoize_End__resourceAcquisition_expr__;
      }

      __GENERATED_PEG__Memeoize_Pos__resourceAcquisition_expr__ = pos;

      Expr expr = null;
      // This succeeds exactly when expression does, at the same end, and only wraps the Expr.
      int end = __GENERATED_PEG__RULE__expression__(pos, ref expr, text);

      __GENERATED_PEG__Memeoize_Pos__resourceAcquisition_expr__ = pos;
      __GENERATED_PEG__Memeoize_End__resourceAcquisition_expr__ = end;
      if (end >= 0)
      {
        result = resourceAcquisition_expr(expr);
        __GENERATED_PEG__Memeoize_Res__resourceAcquisition_expr__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___resourceAcquisition_expr__ < pos)
      {
        __GENERATED_PEG__MaxRollback___resourceAcquisition_expr__ = pos;
      }
      return end;
    }
  }
}
