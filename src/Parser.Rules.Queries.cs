/*
 * Parses query expressions with two parallel sets of rules. Value rules build QueryExpr or
 * ordering results that carry an NToken for each keyword, while recognizer rules only report how
 * far a match reaches. Every method takes a start position and returns the position just after its
 * match, or -1, so callers chain rules by passing one rule's end to the next. Value rules keep a
 * one-entry cache per rule (position, end and result) and, on failure, raise that rule's
 * MaxRollback field; recognizer methods keep no state of their own. Both join forms hand
 * everything after the range variable to JoinClauseTail, and queryBody recurses through
 * queryContinuation once per continuation into.
 */
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    // The query clauses' value forms that Parser.Rules.Queries.Body.cs calls, and the recognizer
    // forms of the whole query expression (otherExpression's recognizer in
    // Parser.Recognizers.Blocks.cs calls queryExpression's). Contextual keywords are matched as
    // letters followed by S, as in Parser.Recognizers.LambdasAndCasts.cs. A clause's location runs
    // from its keyword to the end of its last part, without trailing white space.

    #region Value forms

    // fromClause: QueryExpr = "from"S (fromClause_1 / fromClause_2);
    private int __GENERATED_PEG__RULE__fromClause__(int pos, ref QueryExpr result, string text)
    {
      // A call at the cached position returns the cached end without parsing again. The cached
      // result is copied out only when that end marks a success, so a cached failure leaves the
      // caller's result as it was.
      if (__GENERATED_PEG__Memeoize_Pos__fromClause__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__fromClause__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__fromClause__;
        return __GENERATED_PEG__Memeoize_End__fromClause__;
      }
      __GENERATED_PEG__Memeoize_Pos__fromClause__ = pos;

      NToken fromKeyword = default(NToken);
      QueryExpr clause = null;
      int end = -1;
      // The four letters are compared one at a time. The test pos + 3 < text.Length makes sure the
      // last of them exists, so a text too short for the keyword gives -1 instead of indexing past
      // its end.
      int keywordEnd = pos + 3 < text.Length && text[pos] == 'f' && text[pos + 1] == 'r' && text[pos + 2] == 'o' && text[pos + 3] == 'm' ? pos + 4 : -1;
      if (keywordEnd >= 0)
      {
        // The token is built as soon as the letters match, but it reaches a node only if the rest
        // of the clause succeeds.
        fromKeyword = new NToken(pos, keywordEnd);
        int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        if (afterSpace >= 0)
        {
          // The untyped form is tried first, as in the recognizer form.
          end = __GENERATED_PEG__RULE__fromClause_1__(afterSpace, ref clause, text);
          // Example: for "from T x in xs", fromClause_1 reads T as the range variable, finds x
          // where it needs in, and fails. fromClause_2 then starts again at T and reads it with
          // anyType.
          if (end < 0)
            end = __GENERATED_PEG__RULE__fromClause_2__(afterSpace, ref clause, text);
        }
      }

      // Pos is written again next to End and Res, so all three slots describe this call even if a
      // sub-rule reentered this rule at another position and moved the slot.
      __GENERATED_PEG__Memeoize_Pos__fromClause__ = pos;
      __GENERATED_PEG__Memeoize_End__fromClause__ = end;
      // A success caches the built node. A failure instead raises this rule's MaxRollback to pos
      // when pos lies past every earlier failure, so the field holds the furthest start at which
      // the rule has failed.
      if (end >= 0)
      {
        result = fromClause(fromKeyword, clause);
        // The location starts at the keyword and ends at the inner clause's EndPos. The returned
        // end is not used for it.
        result.Location = new Location(_parsingSource, pos, clause.EndPos);
        __GENERATED_PEG__Memeoize_Res__fromClause__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___fromClause__ < pos)
        __GENERATED_PEG__MaxRollback___fromClause__ = pos;
      return end;
    }

    // fromClause_1: QueryExpr = identifier "in"S expression;
    private int __GENERATED_PEG__RULE__fromClause_1__(int pos, ref QueryExpr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__fromClause_1__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__fromClause_1__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__fromClause_1__;
        return __GENERATED_PEG__Memeoize_End__fromClause_1__;
      }
      __GENERATED_PEG__Memeoize_Pos__fromClause_1__ = pos;

      Identifier variable = null;
      NToken inKeyword = default(NToken);
      Expr source = null;
      int end = -1;
      // The range variable is read first. The in check that follows looks at exactly variableEnd,
      // so any space between the variable and in must already be consumed by identifier.
      int variableEnd = __GENERATED_PEG__RULE__identifier__(pos, ref variable, text);
      if (variableEnd >= 0)
      {
        // The test variableEnd + 1 < text.Length keeps both letters inside the text, so a variable
        // that ends the text fails here.
        int inEnd = variableEnd + 1 < text.Length && text[variableEnd] == 'i' && text[variableEnd + 1] == 'n' ? variableEnd + 2 : -1;
        if (inEnd >= 0)
        {
          inKeyword = new NToken(variableEnd, inEnd);
          int sourceStart = __GENERATED_PEG__RULE__S__(inEnd, text);
          if (sourceStart >= 0)
            end = __GENERATED_PEG__RULE__expression__(sourceStart, ref source, text);
        }
      }

      __GENERATED_PEG__Memeoize_Pos__fromClause_1__ = pos;
      __GENERATED_PEG__Memeoize_End__fromClause_1__ = end;
      if (end >= 0)
      {
        result = fromClause_1(variable, inKeyword, source);
        // This inner node spans the variable through the source's EndPos; the outer fromClause
        // node gets its own location starting at from.
        result.Location = new Location(_parsingSource, pos, source.EndPos);
        __GENERATED_PEG__Memeoize_Res__fromClause_1__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___fromClause_1__ < pos)
        __GENERATED_PEG__MaxRollback___fromClause_1__ = pos;
      return end;
    }

    // fromClause_2: QueryExpr = anyType identifier "in"S expression;
    private int __GENERATED_PEG__RULE__fromClause_2__(int pos, ref QueryExpr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__fromClause_2__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__fromClause_2__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__fromClause_2__;
        return __GENERATED_PEG__Memeoize_End__fromClause_2__;
      }
      __GENERATED_PEG__Memeoize_Pos__fromClause_2__ = pos;

      Expr variableType = null;
      Identifier variable = null;
      NToken inKeyword = default(NToken);
      Expr source = null;
      int end = -1;
      // The type is read before the variable, and from the variable on the steps match
      // fromClause_1. For "T x in xs", anyType ends at x, identifier takes x, and in is checked
      // where identifier stopped.
      int typeEnd = __GENERATED_PEG__RULE__anyType__(pos, ref variableType, text);
      if (typeEnd >= 0)
      {
        int variableEnd = __GENERATED_PEG__RULE__identifier__(typeEnd, ref variable, text);
        if (variableEnd >= 0)
        {
          int inEnd = variableEnd + 1 < text.Length && text[variableEnd] == 'i' && text[variableEnd + 1] == 'n' ? variableEnd + 2 : -1;
          if (inEnd >= 0)
          {
            inKeyword = new NToken(variableEnd, inEnd);
            int sourceStart = __GENERATED_PEG__RULE__S__(inEnd, text);
            if (sourceStart >= 0)
              end = __GENERATED_PEG__RULE__expression__(sourceStart, ref source, text);
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__fromClause_2__ = pos;
      __GENERATED_PEG__Memeoize_End__fromClause_2__ = end;
      if (end >= 0)
      {
        // The node gets the type as an extra first part, and its location starts at the type.
        result = fromClause_2(variableType, variable, inKeyword, source);
        result.Location = new Location(_parsingSource, pos, source.EndPos);
        __GENERATED_PEG__Memeoize_Res__fromClause_2__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___fromClause_2__ < pos)
        __GENERATED_PEG__MaxRollback___fromClause_2__ = pos;
      return end;
    }

    // letClause: QueryExpr = "let"S identifier "="s expression;
    private int __GENERATED_PEG__RULE__letClause__(int pos, ref QueryExpr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__letClause__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__letClause__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__letClause__;
        return __GENERATED_PEG__Memeoize_End__letClause__;
      }
      __GENERATED_PEG__Memeoize_Pos__letClause__ = pos;

      NToken letKeyword = default(NToken);
      Identifier variable = null;
      NToken assign = default(NToken);
      Expr value = null;
      int end = -1;
      // Three letters, so the bound is pos + 2 < text.Length.
      int keywordEnd = pos + 2 < text.Length && text[pos] == 'l' && text[pos + 1] == 'e' && text[pos + 2] == 't' ? pos + 3 : -1;
      if (keywordEnd >= 0)
      {
        letKeyword = new NToken(pos, keywordEnd);
        int variableStart = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        if (variableStart >= 0)
        {
          int variableEnd = __GENERATED_PEG__RULE__identifier__(variableStart, ref variable, text);
          // The = must sit at variableEnd itself. The length test comes before indexing, so a
          // variable that ends the text fails instead of throwing.
          if (variableEnd >= 0 && variableEnd < text.Length && text[variableEnd] == '=')
          {
            assign = new NToken(variableEnd, variableEnd + 1);
            // After the = the lowercase s rule is called, where keywords use S. Its result is
            // still checked, and a failure leaves end at -1.
            int valueStart = __GENERATED_PEG__RULE__s__(variableEnd + 1, text);
            if (valueStart >= 0)
              end = __GENERATED_PEG__RULE__expression__(valueStart, ref value, text);
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__letClause__ = pos;
      __GENERATED_PEG__Memeoize_End__letClause__ = end;
      if (end >= 0)
      {
        result = letClause(letKeyword, variable, assign, value);
        // The location ends at the value's EndPos, so the node covers let through the end of the
        // assigned expression.
        result.Location = new Location(_parsingSource, pos, value.EndPos);
        __GENERATED_PEG__Memeoize_Res__letClause__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___letClause__ < pos)
        __GENERATED_PEG__MaxRollback___letClause__ = pos;
      return end;
    }

    // whereClause: QueryExpr = "where"S booleanExpression;
    private int __GENERATED_PEG__RULE__whereClause__(int pos, ref QueryExpr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__whereClause__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__whereClause__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__whereClause__;
        return __GENERATED_PEG__Memeoize_End__whereClause__;
      }
      __GENERATED_PEG__Memeoize_Pos__whereClause__ = pos;

      NToken whereKeyword = default(NToken);
      Expr condition = null;
      int end = -1;
      // Five letters, so the bound is pos + 4 < text.Length.
      int keywordEnd = pos + 4 < text.Length && text[pos] == 'w' && text[pos + 1] == 'h' && text[pos + 2] == 'e' && text[pos + 3] == 'r' && text[pos + 4] == 'e' ? pos + 5 : -1;
      if (keywordEnd >= 0)
      {
        whereKeyword = new NToken(pos, keywordEnd);
        int conditionStart = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        // The condition is read with booleanExpression, while the other clauses in this region
        // read their parts with expression.
        if (conditionStart >= 0)
          end = __GENERATED_PEG__RULE__booleanExpression__(conditionStart, ref condition, text);
      }

      __GENERATED_PEG__Memeoize_Pos__whereClause__ = pos;
      __GENERATED_PEG__Memeoize_End__whereClause__ = end;
      if (end >= 0)
      {
        result = whereClause(whereKeyword, condition);
        // The location spans where through the condition's EndPos.
        result.Location = new Location(_parsingSource, pos, condition.EndPos);
        __GENERATED_PEG__Memeoize_Res__whereClause__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___whereClause__ < pos)
        __GENERATED_PEG__MaxRollback___whereClause__ = pos;
      return end;
    }

    // joinClause: QueryExpr = "join"S (joinClause_1 / joinClause_2);
    private int __GENERATED_PEG__RULE__joinClause__(int pos, ref QueryExpr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__joinClause__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__joinClause__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__joinClause__;
        return __GENERATED_PEG__Memeoize_End__joinClause__;
      }
      __GENERATED_PEG__Memeoize_Pos__joinClause__ = pos;

      NToken joinKeyword = default(NToken);
      QueryExpr clause = null;
      int end = -1;
      // The same letter-by-letter check as from, with four letters.
      int keywordEnd = pos + 3 < text.Length && text[pos] == 'j' && text[pos + 1] == 'o' && text[pos + 2] == 'i' && text[pos + 3] == 'n' ? pos + 4 : -1;
      if (keywordEnd >= 0)
      {
        joinKeyword = new NToken(pos, keywordEnd);
        int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        if (afterSpace >= 0)
        {
          // The untyped form is tried first, as for the from clause.
          end = __GENERATED_PEG__RULE__joinClause_1__(afterSpace, ref clause, text);
          // Example: for "join T o in orders on ...", joinClause_1 reads T as the variable, finds
          // o where it needs in, and fails. joinClause_2 then retries from T with T read as a
          // type.
          if (end < 0)
            end = __GENERATED_PEG__RULE__joinClause_2__(afterSpace, ref clause, text);
        }
      }

      __GENERATED_PEG__Memeoize_Pos__joinClause__ = pos;
      __GENERATED_PEG__Memeoize_End__joinClause__ = end;
      if (end >= 0)
      {
        result = joinClause(joinKeyword, clause);
        // The inner clause's EndPos comes from JoinClauseTail, so it is the right key's end, or
        // the into name's end when an into part was read.
        result.Location = new Location(_parsingSource, pos, clause.EndPos);
        __GENERATED_PEG__Memeoize_Res__joinClause__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___joinClause__ < pos)
        __GENERATED_PEG__MaxRollback___joinClause__ = pos;
      return end;
    }

    // joinClause_1: QueryExpr = identifier "in"S expression "on"S expression "equals"S expression ("into"S identifier)?;
    private int __GENERATED_PEG__RULE__joinClause_1__(int pos, ref QueryExpr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__joinClause_1__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__joinClause_1__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__joinClause_1__;
        return __GENERATED_PEG__Memeoize_End__joinClause_1__;
      }
      __GENERATED_PEG__Memeoize_Pos__joinClause_1__ = pos;

      Identifier variable = null;
      NToken inKeyword = default(NToken);
      Expr source = null;
      NToken onKeyword = default(NToken);
      Expr leftKey = null;
      NToken equalsKeyword = default(NToken);
      Expr rightKey = null;
      // into starts as None and is replaced only when JoinClauseTail reads a whole into part, so a
      // join without into reaches the node with None.
      option<Tuple<NToken, Identifier>> into = option<Tuple<NToken, Identifier>>.None._N_constant_object;
      // JoinClauseTail sets this only once the right key has parsed. It is read only when end is
      // not -1.
      int lastPartEnd = -1;
      int end = -1;
      int variableEnd = __GENERATED_PEG__RULE__identifier__(pos, ref variable, text);
      // Everything from in onward is left to JoinClauseTail, which writes its parts into these
      // locals. After a failure some may be partly filled, but they are used only on success.
      if (variableEnd >= 0)
        end = JoinClauseTail(variableEnd, text, ref inKeyword, ref source, ref onKeyword, ref leftKey, ref equalsKeyword, ref rightKey, ref into, ref lastPartEnd);

      __GENERATED_PEG__Memeoize_Pos__joinClause_1__ = pos;
      __GENERATED_PEG__Memeoize_End__joinClause_1__ = end;
      if (end >= 0)
      {
        result = joinClause_1(variable, inKeyword, source, onKeyword, leftKey, equalsKeyword, rightKey, into);
        // The location uses lastPartEnd rather than end, so it stops at the last part's own
        // EndPos.
        result.Location = new Location(_parsingSource, pos, lastPartEnd);
        __GENERATED_PEG__Memeoize_Res__joinClause_1__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___joinClause_1__ < pos)
        __GENERATED_PEG__MaxRollback___joinClause_1__ = pos;
      return end;
    }

    // joinClause_2: QueryExpr = anyType identifier "in"S expression "on"S expression "equals"S expression ("into"S identifier)?;
    private int __GENERATED_PEG__RULE__joinClause_2__(int pos, ref QueryExpr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__joinClause_2__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__joinClause_2__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__joinClause_2__;
        return __GENERATED_PEG__Memeoize_End__joinClause_2__;
      }
      __GENERATED_PEG__Memeoize_Pos__joinClause_2__ = pos;

      Expr variableType = null;
      Identifier variable = null;
      NToken inKeyword = default(NToken);
      Expr source = null;
      NToken onKeyword = default(NToken);
      Expr leftKey = null;
      NToken equalsKeyword = default(NToken);
      Expr rightKey = null;
      option<Tuple<NToken, Identifier>> into = option<Tuple<NToken, Identifier>>.None._N_constant_object;
      int lastPartEnd = -1;
      int end = -1;
      // The same steps as joinClause_1, with anyType read before the range variable.
      int typeEnd = __GENERATED_PEG__RULE__anyType__(pos, ref variableType, text);
      if (typeEnd >= 0)
      {
        int variableEnd = __GENERATED_PEG__RULE__identifier__(typeEnd, ref variable, text);
        if (variableEnd >= 0)
          end = JoinClauseTail(variableEnd, text, ref inKeyword, ref source, ref onKeyword, ref leftKey, ref equalsKeyword, ref rightKey, ref into, ref lastPartEnd);
      }

      __GENERATED_PEG__Memeoize_Pos__joinClause_2__ = pos;
      __GENERATED_PEG__Memeoize_End__joinClause_2__ = end;
      if (end >= 0)
      {
        result = joinClause_2(variableType, variable, inKeyword, source, onKeyword, leftKey, equalsKeyword, rightKey, into);
        // The node gets the type as its first part, and its location starts at the type.
        result.Location = new Location(_parsingSource, pos, lastPartEnd);
        __GENERATED_PEG__Memeoize_Res__joinClause_2__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___joinClause_2__ < pos)
        __GENERATED_PEG__MaxRollback___joinClause_2__ = pos;
      return end;
    }

    /// <summary>
    /// The part that both join forms share after the range variable:
    /// "in"S expression "on"S expression "equals"S expression ("into"S identifier)?. Returns its end
    /// or -1, and sets lastPartEnd to the EndPos of its last part. A failed "into" part leaves into
    /// None and the clause ending after the right key, as in the recognizer form.
    /// </summary>
    private int JoinClauseTail(int pos, string text, ref NToken inKeyword, ref Expr source, ref NToken onKeyword, ref Expr leftKey, ref NToken equalsKeyword, ref Expr rightKey, ref option<Tuple<NToken, Identifier>> into, ref int lastPartEnd)
    {
      // in is compared at pos itself, which both callers pass as the end of the range variable.
      int afterIn = pos + 1 < text.Length && text[pos] == 'i' && text[pos + 1] == 'n' ? pos + 2 : -1;
      if (afterIn < 0)
        return -1;
      // Each keyword token is written to its ref parameter as soon as its letters match, before
      // the parts after it are known. A later failure returns -1 with these writes left in place.
      inKeyword = new NToken(pos, afterIn);
      int sourceStart = __GENERATED_PEG__RULE__S__(afterIn, text);
      if (sourceStart < 0)
        return -1;
      int sourceEnd = __GENERATED_PEG__RULE__expression__(sourceStart, ref source, text);
      if (sourceEnd < 0)
        return -1;
      // on must begin exactly where the source expression's end lands. The next keyword is checked
      // the same way.
      int afterOn = sourceEnd + 1 < text.Length && text[sourceEnd] == 'o' && text[sourceEnd + 1] == 'n' ? sourceEnd + 2 : -1;
      if (afterOn < 0)
        return -1;
      onKeyword = new NToken(sourceEnd, afterOn);
      int leftStart = __GENERATED_PEG__RULE__S__(afterOn, text);
      if (leftStart < 0)
        return -1;
      int leftEnd = __GENERATED_PEG__RULE__expression__(leftStart, ref leftKey, text);
      if (leftEnd < 0)
        return -1;
      // Six letters, so the bound is leftEnd + 5 < text.Length. The left key's end has to land on
      // the e.
      int afterEquals = leftEnd + 5 < text.Length && text[leftEnd] == 'e' && text[leftEnd + 1] == 'q' && text[leftEnd + 2] == 'u' && text[leftEnd + 3] == 'a' && text[leftEnd + 4] == 'l' && text[leftEnd + 5] == 's' ? leftEnd + 6 : -1;
      if (afterEquals < 0)
        return -1;
      equalsKeyword = new NToken(leftEnd, afterEquals);
      int rightStart = __GENERATED_PEG__RULE__S__(afterEquals, text);
      if (rightStart < 0)
        return -1;
      int rightEnd = __GENERATED_PEG__RULE__expression__(rightStart, ref rightKey, text);
      if (rightEnd < 0)
        return -1;
      // This is recorded before the optional into is tried, so a missing or failed into part still
      // leaves a usable end for the caller's location.
      lastPartEnd = rightKey.EndPos;

      // Example: in "... equals c.Id into g", the four letters match at rightEnd and S and
      // identifier read g. into then becomes Some with a token over the four letters, and the
      // clause ends after g. If identifier fails instead, no Some is built and rightEnd is
      // returned.
      int afterInto = rightEnd + 3 < text.Length && text[rightEnd] == 'i' && text[rightEnd + 1] == 'n' && text[rightEnd + 2] == 't' && text[rightEnd + 3] == 'o' ? rightEnd + 4 : -1;
      if (afterInto >= 0)
      {
        int intoStart = __GENERATED_PEG__RULE__S__(afterInto, text);
        Identifier intoName = null;
        // When S fails, intoEnd becomes -1 without identifier being called.
        int intoEnd = intoStart < 0 ? -1 : __GENERATED_PEG__RULE__identifier__(intoStart, ref intoName, text);
        if (intoEnd >= 0)
        {
          // The into token spans rightEnd to afterInto, and it is paired with the name in one
          // tuple.
          into = new option<Tuple<NToken, Identifier>>.Some(new Tuple<NToken, Identifier>(new NToken(rightEnd, afterInto), intoName));
          lastPartEnd = intoName.EndPos;
          return intoEnd;
        }
      }
      // Reached when into is absent or incomplete. The join then ends after the right key.
      return rightEnd;
    }

    // ordering: Tuple[Expr, OrderDirection] = expression orderingDirection?;
    private int __GENERATED_PEG__RULE__ordering__(int pos, ref Tuple<Expr, OrderDirection> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__ordering__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__ordering__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__ordering__;
        return __GENERATED_PEG__Memeoize_End__ordering__;
      }
      __GENERATED_PEG__Memeoize_Pos__ordering__ = pos;

      Expr key = null;
      option<OrderDirection> direction = option<OrderDirection>.None._N_constant_object;
      // The key expression is read first, and any direction is looked for exactly where it ends.
      int end = __GENERATED_PEG__RULE__expression__(pos, ref key, text);
      if (end >= 0)
      {
        // written gets a value only when orderingDirection succeeds. Its starting value is not
        // read otherwise, because direction then stays None.
        OrderDirection written = OrderDirection.Asc;
        int directionEnd = __GENERATED_PEG__RULE__orderingDirection__(end, ref written, text);
        // The direction is optional: end moves past it only when it is there.
        if (directionEnd >= 0)
        {
          direction = new option<OrderDirection>.Some(written);
          end = directionEnd;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__ordering__ = pos;
      __GENERATED_PEG__Memeoize_End__ordering__ = end;
      if (end >= 0)
      {
        // ordering returns a tuple rather than a QueryExpr, so unlike the clause rules it sets no
        // Location.
        result = ordering(key, direction);
        __GENERATED_PEG__Memeoize_Res__ordering__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___ordering__ < pos)
        __GENERATED_PEG__MaxRollback___ordering__ = pos;
      return end;
    }

    // orderingDirection: OrderDirection = "ascending"S / "descending"S;
    private int __GENERATED_PEG__RULE__orderingDirection__(int pos, ref OrderDirection result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__orderingDirection__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__orderingDirection__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__orderingDirection__;
        return __GENERATED_PEG__Memeoize_End__orderingDirection__;
      }
      __GENERATED_PEG__Memeoize_Pos__orderingDirection__ = pos;

      NToken keyword = default(NToken);
      int end = -1;
      // CompareOrdinal compares nine characters starting at pos. The bound uses <= because the
      // keyword may end exactly at the end of the text.
      int keywordEnd = pos + 9 <= text.Length && string.CompareOrdinal(text, pos, "ascending", 0, 9) == 0 ? pos + 9 : -1;
      if (keywordEnd >= 0)
        end = __GENERATED_PEG__RULE__S__(keywordEnd, text);
      // descending is tried when ascending is absent and also when ascending's S fails. In that
      // second case the text begins with a, so descending cannot match and end stays -1.
      if (end < 0)
      {
        keywordEnd = pos + 10 <= text.Length && string.CompareOrdinal(text, pos, "descending", 0, 10) == 0 ? pos + 10 : -1;
        if (keywordEnd >= 0)
          end = __GENERATED_PEG__RULE__S__(keywordEnd, text);
      }
      // keywordEnd holds whichever branch ran last, so the token is made only once end shows that
      // branch succeeded. For "descending " it spans pos to pos + 10.
      if (end >= 0)
        keyword = new NToken(pos, keywordEnd);

      __GENERATED_PEG__Memeoize_Pos__orderingDirection__ = pos;
      __GENERATED_PEG__Memeoize_End__orderingDirection__ = end;
      if (end >= 0)
      {
        result = orderingDirection(keyword);
        __GENERATED_PEG__Memeoize_Res__orderingDirection__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___orderingDirection__ < pos)
        __GENERATED_PEG__MaxRollback___orderingDirection__ = pos;
      return end;
    }

    #endregion

    #region Recognizer forms

    // queryExpression = fromClause queryBody;
    private int __GENERATED_PEG__RULE__queryExpression__(int pos, string text)
    {
      // These recognizer methods only measure. They return an end or -1, build nothing, and keep
      // no cache or MaxRollback field.
      int afterFrom = __GENERATED_PEG__RULE__fromClause__(pos, text);
      // A query needs a from clause, and its body starts exactly where that clause ends.
      return afterFrom < 0 ? -1 : __GENERATED_PEG__RULE__queryBody__(afterFrom, text);
    }

    // queryBody = queryBodyClauses? selectOrGroupClause queryContinuation?;
    private int __GENERATED_PEG__RULE__queryBody__(int pos, string text)
    {
      // A failed clause list means the body has no clauses, and select or group is then looked for
      // at pos. Example: when select follows the from clause directly, every queryBodyClause
      // alternative fails, afterClauses becomes pos, and selectClause matches.
      int afterClauses = __GENERATED_PEG__RULE__queryBodyClauses__(pos, text);
      if (afterClauses < 0)
        afterClauses = pos;
      int end = __GENERATED_PEG__RULE__selectOrGroupClause__(afterClauses, text);
      if (end < 0)
        return -1;
      // The continuation is optional, so on failure the body ends after select or group.
      // queryContinuation calls queryBody again, which adds one level of recursion per
      // continuation.
      int afterContinuation = __GENERATED_PEG__RULE__queryContinuation__(end, text);
      return afterContinuation < 0 ? end : afterContinuation;
    }

    // queryBodyClauses = queryBodyClause+;
    private int __GENERATED_PEG__RULE__queryBodyClauses__(int pos, string text)
    {
      // At least one clause is required, as the + in the rule says. queryBody treats the -1 as an
      // empty list.
      int end = __GENERATED_PEG__RULE__queryBodyClause__(pos, text);
      if (end < 0)
        return -1;
      // The loop stops at the first position where no clause matches and returns the end of the
      // last match. It relies on every match consuming at least its keyword, as joinClause and
      // orderbyClause here do, so that end keeps growing.
      while (true)
      {
        int next = __GENERATED_PEG__RULE__queryBodyClause__(end, text);
        if (next < 0)
          return end;
        end = next;
      }
    }

    // queryBodyClause = fromClause / letClause / whereClause / joinClause / orderbyClause;
    private int __GENERATED_PEG__RULE__queryBodyClause__(int pos, string text)
    {
      // The alternatives are tried in the listed order and the first success is kept.
      int end = __GENERATED_PEG__RULE__fromClause__(pos, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__letClause__(pos, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__whereClause__(pos, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__joinClause__(pos, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__orderbyClause__(pos, text);
      return end;
    }

    // joinClause = "join"S (joinClause_1 / joinClause_2);
    private int __GENERATED_PEG__RULE__joinClause__(int pos, string text)
    {
      // The same letter check as the value form, but no token is built.
      int keywordEnd = pos + 3 < text.Length && text[pos] == 'j' && text[pos + 1] == 'o' && text[pos + 2] == 'i' && text[pos + 3] == 'n' ? pos + 4 : -1;
      if (keywordEnd < 0)
        return -1;
      int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
      if (afterSpace < 0)
        return -1;
      // The untyped form is tried first and the typed form only when it fails, in the same order
      // as the value form.
      int end = __GENERATED_PEG__RULE__joinClause_1__(afterSpace, text);
      return end < 0 ? __GENERATED_PEG__RULE__joinClause_2__(afterSpace, text) : end;
    }

    // joinClause_2 = anyType joinClause_1;  (joinClause_1, in Parser.Recognizers.LambdasAndCasts.cs,
    // starts at the range variable, so after the type the rest of the typed form is exactly
    // joinClause_1)
    private int __GENERATED_PEG__RULE__joinClause_2__(int pos, string text)
    {
      int typeEnd = __GENERATED_PEG__RULE__anyType__(pos, text);
      return typeEnd < 0 ? -1 : __GENERATED_PEG__RULE__joinClause_1__(typeEnd, text);
    }

    // orderbyClause = "orderby"S oderings;
    private int __GENERATED_PEG__RULE__orderbyClause__(int pos, string text)
    {
      // The length test comes first, so a remaining text shorter than seven characters returns -1
      // before CompareOrdinal runs.
      if (pos + 7 > text.Length || string.CompareOrdinal(text, pos, "orderby", 0, 7) != 0)
        return -1;
      int afterSpace = __GENERATED_PEG__RULE__S__(pos + 7, text);
      return afterSpace < 0 ? -1 : __GENERATED_PEG__RULE__oderings__(afterSpace, text);
    }

    // oderings = ordering (","s ordering)*;
    private int __GENERATED_PEG__RULE__oderings__(int pos, string text)
    {
      // The first ordering is required, and an orderby with no key fails as a whole.
      int end = __GENERATED_PEG__RULE__ordering__(pos, text);
      if (end < 0)
        return -1;
      // A comma is taken only with the ordering after it, as in the value form.
      while (end < text.Length && text[end] == ',')
      {
        // Example: in "a, b descending", ordering a ends on the comma, s follows it, and the
        // second ordering consumes b descending. In "a," with nothing that parses after it, the
        // loop breaks and end stays on the comma.
        int afterSpace = __GENERATED_PEG__RULE__s__(end + 1, text);
        int afterNext = afterSpace < 0 ? -1 : __GENERATED_PEG__RULE__ordering__(afterSpace, text);
        if (afterNext < 0)
          break;
        end = afterNext;
      }
      return end;
    }

    // ordering = expression orderingDirection?;
    private int __GENERATED_PEG__RULE__ordering__(int pos, string text)
    {
      int end = __GENERATED_PEG__RULE__expression__(pos, text);
      if (end < 0)
        return -1;
      // The direction is optional, so when it fails the ordering ends after its key expression.
      int directionEnd = __GENERATED_PEG__RULE__orderingDirection__(end, text);
      return directionEnd < 0 ? end : directionEnd;
    }

    // orderingDirection = "ascending"S / "descending"S;
    private int __GENERATED_PEG__RULE__orderingDirection__(int pos, string text)
    {
      // These are the same two checks as the value form, one expression each. A failed ascending
      // leaves end at -1, so descending is tried.
      int end = pos + 9 <= text.Length && string.CompareOrdinal(text, pos, "ascending", 0, 9) == 0 ? __GENERATED_PEG__RULE__S__(pos + 9, text) : -1;
      if (end < 0)
        end = pos + 10 <= text.Length && string.CompareOrdinal(text, pos, "descending", 0, 10) == 0 ? __GENERATED_PEG__RULE__S__(pos + 10, text) : -1;
      return end;
    }

    // selectOrGroupClause = selectClause / groupClause;
    private int __GENERATED_PEG__RULE__selectOrGroupClause__(int pos, string text)
    {
      // select is tried before group, and exactly one of them must match for a query body.
      int end = __GENERATED_PEG__RULE__selectClause__(pos, text);
      return end < 0 ? __GENERATED_PEG__RULE__groupClause__(pos, text) : end;
    }

    // selectClause = "select"S expression;
    private int __GENERATED_PEG__RULE__selectClause__(int pos, string text)
    {
      // The length test comes before the six-character comparison, so a short text returns -1.
      if (pos + 6 > text.Length || string.CompareOrdinal(text, pos, "select", 0, 6) != 0)
        return -1;
      int afterSpace = __GENERATED_PEG__RULE__S__(pos + 6, text);
      return afterSpace < 0 ? -1 : __GENERATED_PEG__RULE__expression__(afterSpace, text);
    }

    // groupClause = "group"S expression "by"S expression;
    private int __GENERATED_PEG__RULE__groupClause__(int pos, string text)
    {
      if (pos + 5 > text.Length || string.CompareOrdinal(text, pos, "group", 0, 5) != 0)
        return -1;
      int afterGroupSpace = __GENERATED_PEG__RULE__S__(pos + 5, text);
      int afterGrouped = afterGroupSpace < 0 ? -1 : __GENERATED_PEG__RULE__expression__(afterGroupSpace, text);
      // The grouped expression must end exactly on the b of by. The length test before the
      // comparison keeps both letters inside the text.
      if (afterGrouped < 0 || afterGrouped + 2 > text.Length || string.CompareOrdinal(text, afterGrouped, "by", 0, 2) != 0)
        return -1;
      // The key after by is read with S and expression, like the other keyword parts.
      int afterBySpace = __GENERATED_PEG__RULE__S__(afterGrouped + 2, text);
      return afterBySpace < 0 ? -1 : __GENERATED_PEG__RULE__expression__(afterBySpace, text);
    }

    // queryContinuation = "into"S identifier queryBody;
    private int __GENERATED_PEG__RULE__queryContinuation__(int pos, string text)
    {
      // This into continues the whole query, unlike the optional into of a join. The name must be
      // followed by a complete new query body.
      if (pos + 4 > text.Length || string.CompareOrdinal(text, pos, "into", 0, 4) != 0)
        return -1;
      int afterSpace = __GENERATED_PEG__RULE__S__(pos + 4, text);
      int afterName = afterSpace < 0 ? -1 : __GENERATED_PEG__RULE__identifier__(afterSpace, text);
      // The recursive queryBody call can itself end in another continuation, so chained
      // continuations are read one inside the next.
      return afterName < 0 ? -1 : __GENERATED_PEG__RULE__queryBody__(afterName, text);
    }

    #endregion
  }
}
