/*
 * Parses try statements together with their catch and finally parts. The try rule reads 'try', S
 * and a block, then tries the catch form, which is one or more catch clauses with an optional
 * finally clause, and only if that fails tries the finally-only form. Both forms yield a pair of a
 * catch list and an optional finally Statement. A catch clause may carry a parenthesized type with
 * an optional name. Every rule keeps a one-entry memo of its last start, end and result, and
 * raises its furthest-failure position when it fails.
 */
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    /// <summary>
    /// Returns the end of one catch clause. The spec and the block are parsed separately, so a
    /// failed spec still lets a bare 'catch' followed by a block succeed.
    /// </summary>
    private int __GENERATED_PEG__RULE__catchClause__(int pos, ref TryCatchEntry result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__catchClause__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__catchClause__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__catchClause__;
        return __GENERATED_PEG__Memeoize_End__catchClause__;
      }

      __GENERATED_PEG__Memeoize_Pos__catchClause__ = pos;

      NToken keyword = default(NToken);
      // exceptionSpec holds the open paren, the type, the optional name and the close paren as one
      // optional tuple.
      option<Tuple<NToken, Expr, option<Identifier>, NToken>> exceptionSpec = null;
      Statement body = null;

      int keywordEnd = pos + 4 < text.Length
                       && text[pos] == 'c' && text[pos + 1] == 'a' && text[pos + 2] == 't'
                       && text[pos + 3] == 'c' && text[pos + 4] == 'h'
                       ? pos + 5 : -1;
      if (keywordEnd >= 0)
        keyword = new NToken(pos, keywordEnd);

      int end = -1;
      if (keywordEnd >= 0)
      {
        int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        if (afterSpace >= 0)
        {
          NToken openParen = default(NToken);
          Expr exceptionType = null;
          option<Identifier> variable = null;
          NToken closeParen = default(NToken);

          int specEnd = -1;
          // Each step of the spec runs only if the previous one matched, and specEnd stays -1 on
          // the first miss.
          int openEnd = afterSpace < text.Length && text[afterSpace] == '(' ? afterSpace + 1 : -1;
          if (openEnd >= 0)
          {
            openParen = new NToken(afterSpace, openEnd);
            int typeStart = __GENERATED_PEG__RULE__s__(openEnd, text);
            if (typeStart >= 0)
            {
              int typeEnd = __GENERATED_PEG__RULE__anyType__(typeStart, ref exceptionType, text);
              if (typeEnd >= 0)
              {
                Identifier name = null;
                // The name is optional and is tried right at typeEnd, with no whitespace rule in
                // between.
                int nameEnd = __GENERATED_PEG__RULE__identifier__(typeEnd, ref name, text);
                int closeStart;
                if (nameEnd >= 0)
                {
                  variable = new option<Identifier>.Some(name);
                  closeStart = nameEnd;
                }
                else
                {
                  variable = option<Identifier>.None._N_constant_object;
                  closeStart = typeEnd;
                }

                // With a name, ')' must follow the name, and without one it must follow the type,
                // so '(E e)' and '(E)' both reach this check.
                int closeEnd = closeStart < text.Length && text[closeStart] == ')' ? closeStart + 1 : -1;
                if (closeEnd >= 0)
                {
                  closeParen = new NToken(closeStart, closeEnd);
                  specEnd = __GENERATED_PEG__RULE__s__(closeEnd, text);
                }
              }
            }
          }

          int blockStart;
          // When the spec failed, any tokens filled in along the way are dropped and the block is
          // parsed from afterSpace, where the '(' would have been. For 'catch (E e) {' the block
          // instead starts after the spec and the s rule.
          if (specEnd >= 0)
          {
            exceptionSpec = new option<Tuple<NToken, Expr, option<Identifier>, NToken>>.Some(
              new Tuple<NToken, Expr, option<Identifier>, NToken>(openParen, exceptionType, variable, closeParen));
            blockStart = specEnd;
          }
          else
          {
            exceptionSpec = option<Tuple<NToken, Expr, option<Identifier>, NToken>>.None._N_constant_object;
            blockStart = afterSpace;
          }

          end = __GENERATED_PEG__RULE__block__(blockStart, ref body, text);
        }
      }

      __GENERATED_PEG__Memeoize_Pos__catchClause__ = pos;
      __GENERATED_PEG__Memeoize_End__catchClause__ = end;
      if (end >= 0)
      {
        result = catchClause(keyword, exceptionSpec, body);
        // The clause's span runs from 'catch' to the end of its block's location.
        result.Location = new Location(_parsingSource, keyword.StartPos, body.EndPos);
        __GENERATED_PEG__Memeoize_Res__catchClause__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___catchClause__ < pos)
      {
        // catchClauses always ends its loop with a failing call here, so this mark is raised to
        // the position after the last clause whenever that position is further than before.
        __GENERATED_PEG__MaxRollback___catchClause__ = pos;
      }
      return end;
    }

    private int __GENERATED_PEG__RULE__catchClauses__(int pos, ref list<TryCatchEntry> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__catchClauses__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__catchClauses__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__catchClauses__;
        return __GENERATED_PEG__Memeoize_End__catchClauses__;
      }

      __GENERATED_PEG__Memeoize_Pos__catchClauses__ = pos;

      var clauses = new System.Collections.Generic.List<TryCatchEntry>();
      TryCatchEntry clause = null;
      int count = 0;
      int current = pos;
      while (true)
      {
        // Every successful catch clause consumes at least the five keyword characters, so current
        // strictly grows and the loop ends.
        int next = __GENERATED_PEG__RULE__catchClause__(current, ref clause, text);
        if (next < 0)
          break;
        clauses.Add(clause);
        current = next;
        count++;
      }

      // Zero clauses counts as a failure. An empty run gives -1 rather than pos, so the
      // finally-only form gets its turn in the try rule.
      int end = count < 1 ? -1 : current;

      __GENERATED_PEG__Memeoize_Pos__catchClauses__ = pos;
      __GENERATED_PEG__Memeoize_End__catchClauses__ = end;
      if (end >= 0)
      {
        // Clauses are collected in source order.
        result = catchClauses(clauses);
        __GENERATED_PEG__Memeoize_Res__catchClauses__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___catchClauses__ < pos)
      {
        __GENERATED_PEG__MaxRollback___catchClauses__ = pos;
      }
      return end;
    }

    private int __GENERATED_PEG__RULE__tryStatement_catch__(int pos, ref Tuple<list<TryCatchEntry>, option<Statement>> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__tryStatement_catch__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__tryStatement_catch__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__tryStatement_catch__;
        return __GENERATED_PEG__Memeoize_End__tryStatement_catch__;
      }

      __GENERATED_PEG__Memeoize_Pos__tryStatement_catch__ = pos;

      list<TryCatchEntry> clauses = null;
      option<Statement> finallyPart = null;

      int end = -1;
      int clausesEnd = __GENERATED_PEG__RULE__catchClauses__(pos, ref clauses, text);
      if (clausesEnd >= 0)
      {
        Statement finallyBlock = null;
        // The finally clause is optional here. If it fails, the form still succeeds and ends after
        // the last catch clause.
        int finallyEnd = __GENERATED_PEG__RULE__finallyClause__(clausesEnd, ref finallyBlock, text);
        if (finallyEnd >= 0)
        {
          finallyPart = new option<Statement>.Some(finallyBlock);
          end = finallyEnd;
        }
        else
        {
          finallyPart = option<Statement>.None._N_constant_object;
          end = clausesEnd;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__tryStatement_catch__ = pos;
      __GENERATED_PEG__Memeoize_End__tryStatement_catch__ = end;
      if (end >= 0)
      {
        // Pairs the catch list with Some(finally) or None.
        result = tryStatement_catch(clauses, finallyPart);
        __GENERATED_PEG__Memeoize_Res__tryStatement_catch__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___tryStatement_catch__ < pos)
      {
        __GENERATED_PEG__MaxRollback___tryStatement_catch__ = pos;
      }
      return end;
    }

    private int __GENERATED_PEG__RULE__finallyClause__(int pos, ref Statement result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__finallyClause__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__finallyClause__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__finallyClause__;
        return __GENERATED_PEG__Memeoize_End__finallyClause__;
      }

      __GENERATED_PEG__Memeoize_Pos__finallyClause__ = pos;

      NToken keyword = default(NToken);
      Statement body = null;

      // Seven characters from pos must match, and pos + 6 < text.Length keeps the last index in
      // range.
      int keywordEnd = pos + 6 < text.Length
                       && text[pos] == 'f' && text[pos + 1] == 'i' && text[pos + 2] == 'n'
                       && text[pos + 3] == 'a' && text[pos + 4] == 'l' && text[pos + 5] == 'l'
                       && text[pos + 6] == 'y'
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

      __GENERATED_PEG__Memeoize_Pos__finallyClause__ = pos;
      __GENERATED_PEG__Memeoize_End__finallyClause__ = end;
      if (end >= 0)
      {
        result = finallyClause(keyword, body);
        // The span runs from 'finally' to the block's end position.
        result.Location = new Location(_parsingSource, keyword.StartPos, body.EndPos);
        __GENERATED_PEG__Memeoize_Res__finallyClause__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___finallyClause__ < pos)
      {
        __GENERATED_PEG__MaxRollback___finallyClause__ = pos;
      }
      return end;
    }

    private int __GENERATED_PEG__RULE__tryStatement_finally__(int pos, ref Tuple<list<TryCatchEntry>, option<Statement>> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__tryStatement_finally__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__tryStatement_finally__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__tryStatement_finally__;
        return __GENERATED_PEG__Memeoize_End__tryStatement_finally__;
      }

      __GENERATED_PEG__Memeoize_Pos__tryStatement_finally__ = pos;

      Statement finallyBlock = null;
      // This succeeds exactly when finallyClause does and passes its Statement to
      // tryStatement_finally.
      int end = __GENERATED_PEG__RULE__finallyClause__(pos, ref finallyBlock, text);

      __GENERATED_PEG__Memeoize_Pos__tryStatement_finally__ = pos;
      __GENERATED_PEG__Memeoize_End__tryStatement_finally__ = end;
      if (end >= 0)
      {
        result = tryStatement_finally(finallyBlock);
        __GENERATED_PEG__Memeoize_Res__tryStatement_finally__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___tryStatement_finally__ < pos)
      {
        __GENERATED_PEG__MaxRollback___tryStatement_finally__ = pos;
      }
      return end;
    }

    private int __GENERATED_PEG__RULE__tryStatement__(int pos, ref Statement result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__tryStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__tryStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__tryStatement__;
        return __GENERATED_PEG__Memeoize_End__tryStatement__;
      }

      __GENERATED_PEG__Memeoize_Pos__tryStatement__ = pos;

      NToken keyword = default(NToken);
      Statement body = null;
      Tuple<list<TryCatchEntry>, option<Statement>> handlers = default(Tuple<list<TryCatchEntry>, option<Statement>>);

      // Three characters are compared, so for pos 0 the text needs at least three characters and
      // keywordEnd is 3.
      int keywordEnd = pos + 2 < text.Length
                       && text[pos] == 't' && text[pos + 1] == 'r' && text[pos + 2] == 'y'
                       ? pos + 3 : -1;
      if (keywordEnd >= 0)
        keyword = new NToken(pos, keywordEnd);

      int end = -1;
      if (keywordEnd >= 0)
      {
        int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        if (afterSpace >= 0)
        {
          int blockEnd = __GENERATED_PEG__RULE__block__(afterSpace, ref body, text);
          if (blockEnd >= 0)
          {
            // The catch form goes first because it also accepts a trailing finally, and the
            // finally-only form is tried from the same blockEnd only when no catch clause starts
            // there. Both write handlers only on success, so a failed catch attempt leaves it
            // unchanged.
            end = __GENERATED_PEG__RULE__tryStatement_catch__(blockEnd, ref handlers, text);
            if (end < 0)
              end = __GENERATED_PEG__RULE__tryStatement_finally__(blockEnd, ref handlers, text);
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__tryStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__tryStatement__ = end;
      if (end >= 0)
      {
        result = tryStatement(keyword, body, handlers);
        // The span ends at end, the position after the last handler, rather than at a token's
        // EndPos.
        result.Location = new Location(_parsingSource, keyword.StartPos, end);
        __GENERATED_PEG__Memeoize_Res__tryStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___tryStatement__ < pos)
      {
        __GENERATED_PEG__MaxRollback___tryStatement__ = pos;
      }
      return end;
    }
  }
}
