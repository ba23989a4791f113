/*
 * Parses the body of C# query expressions (from, orderby, select, group and into continuations),
 * plus simple names with optional generic argument lists and the true, false and null literals, by
 * recursive descent over a string. Every rule method takes a start position and a ref result. It
 * returns the end position of its match or -1 on failure, and sets the ref result only on success.
 * queryExpression reads a from clause and then queryBody, which reads optional body clauses, a
 * required select or group clause and an optional into continuation that calls queryBody again.
 * Each rule keeps a one-entry cache of its last start position, end and result in per-rule fields
 * shared by all calls, and its MaxRollback field keeps the furthest start position at which it
 * failed.
 */
using System.Collections.Generic;
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    /// <summary>
    /// Matches one ordering followed by any number of comma-separated further orderings, e.g. 'a,
    /// b' gives first = a and one (comma, b) pair in rest; keeping each comma token lets oderings
    /// build the list with separator positions intact.
    /// </summary>
    private int __GENERATED_PEG__RULE__oderings__(int pos, ref list<Tuple<Expr, OrderDirection>> result, string text)
    {
      // Cache hit: the last call for this rule started at the same position, so its stored end is
      // returned, and the stored result is copied out only when that end marks a success.
      if (__GENERATED_PEG__Memeoize_Pos__oderings__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__oderings__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__oderings__;
        return __GENERATED_PEG__Memeoize_End__oderings__;
      }
      __GENERATED_PEG__Memeoize_Pos__oderings__ = pos;

      Tuple<Expr, OrderDirection> first = default(Tuple<Expr, OrderDirection>);
      List<Tuple<NToken, Tuple<Expr, OrderDirection>>> rest = null;
      int end = __GENERATED_PEG__RULE__ordering__(pos, ref first, text);
      // Only a successful first ordering starts the list; otherwise end stays negative and rest
      // stays null.
      if (end >= 0)
      {
        rest = new List<Tuple<NToken, Tuple<Expr, OrderDirection>>>();
        NToken comma = default(NToken);
        Tuple<Expr, OrderDirection> next = default(Tuple<Expr, OrderDirection>);
        while (true)
        {
          // The comma must sit exactly where the previous ordering ended; no space is skipped
          // before it.
          if (end >= text.Length || text[end] != ',')
            break;
          comma = new NToken(end, end + 1);
          int afterSpace = __GENERATED_PEG__RULE__s__(end + 1, text);
          if (afterSpace < 0)
            break;
          int afterNext = __GENERATED_PEG__RULE__ordering__(afterSpace, ref next, text);
          // A failure after the comma ends the loop without consuming the comma: end still points
          // at it, so for 'a, )' the rule matches only 'a'.
          if (afterNext < 0)
            break;
          rest.Add(new Tuple<NToken, Tuple<Expr, OrderDirection>>(comma, next));
          end = afterNext;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__oderings__ = pos;
      __GENERATED_PEG__Memeoize_End__oderings__ = end;
      // On success the list is built and cached; on failure MaxRollback is raised to pos only if
      // pos is higher, so it never decreases.
      if (end >= 0)
      {
        result = oderings(first, rest);
        __GENERATED_PEG__Memeoize_Res__oderings__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___oderings__ < pos)
        __GENERATED_PEG__MaxRollback___oderings__ = pos;
      return end;
    }

    /// <summary>
    /// Matches the keyword orderby, then S, then oderings; the node's location runs from the
    /// keyword's start to the end returned by oderings.
    /// </summary>
    private int __GENERATED_PEG__RULE__orderbyClause__(int pos, ref QueryExpr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__orderbyClause__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__orderbyClause__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__orderbyClause__;
        return __GENERATED_PEG__Memeoize_End__orderbyClause__;
      }
      __GENERATED_PEG__Memeoize_Pos__orderbyClause__ = pos;

      NToken orderByTok = default(NToken);
      list<Tuple<Expr, OrderDirection>> orderings = null;
      int end = -1;
      // The keyword test is a case-sensitive ordinal compare of exactly seven characters, and the
      // length check keeps it from reading past the end of the text.
      if (pos + 7 <= text.Length && string.CompareOrdinal(text, pos, "orderby", 0, 7) == 0)
      {
        orderByTok = new NToken(pos, pos + 7);
        int afterSpace = __GENERATED_PEG__RULE__S__(pos + 7, text);
        if (afterSpace >= 0)
          end = __GENERATED_PEG__RULE__oderings__(afterSpace, ref orderings, text);
      }

      __GENERATED_PEG__Memeoize_Pos__orderbyClause__ = pos;
      __GENERATED_PEG__Memeoize_End__orderbyClause__ = end;
      if (end >= 0)
      {
        result = orderbyClause(orderByTok, orderings);
        result.Location = new Location(_parsingSource, orderByTok.StartPos, end);
        __GENERATED_PEG__Memeoize_Res__orderbyClause__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___orderbyClause__ < pos)
        __GENERATED_PEG__MaxRollback___orderbyClause__ = pos;
      return end;
    }

    /// <summary>
    /// Ordered choice among from, let, where, join and orderby clauses: the first rule that matches
    /// at pos wins and later ones are not tried, so this order decides which parse is kept when
    /// more than one could match.
    /// </summary>
    private int __GENERATED_PEG__RULE__queryBodyClause__(int pos, ref QueryExpr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__queryBodyClause__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__queryBodyClause__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__queryBodyClause__;
        return __GENERATED_PEG__Memeoize_End__queryBodyClause__;
      }
      __GENERATED_PEG__Memeoize_Pos__queryBodyClause__ = pos;

      QueryExpr clause = null;
      int end = __GENERATED_PEG__RULE__fromClause__(pos, ref clause, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__letClause__(pos, ref clause, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__whereClause__(pos, ref clause, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__joinClause__(pos, ref clause, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__orderbyClause__(pos, ref clause, text);

      __GENERATED_PEG__Memeoize_Pos__queryBodyClause__ = pos;
      __GENERATED_PEG__Memeoize_End__queryBodyClause__ = end;
      if (end >= 0)
      {
        result = queryBodyClause(clause);
        // The wrapper node takes the span of the inner clause, so both cover exactly the same
        // text.
        result.Location = new Location(_parsingSource, clause.StartPos, clause.EndPos);
        __GENERATED_PEG__Memeoize_Res__queryBodyClause__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___queryBodyClause__ < pos)
        __GENERATED_PEG__MaxRollback___queryBodyClause__ = pos;
      return end;
    }

    /// <summary>
    /// Matches one or more body clauses in a row, stopping at the first position where none
    /// matches, e.g. 'where a where b select c' yields two clauses and ends where select begins.
    /// </summary>
    private int __GENERATED_PEG__RULE__queryBodyClauses__(int pos, ref list<QueryExpr> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__queryBodyClauses__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__queryBodyClauses__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__queryBodyClauses__;
        return __GENERATED_PEG__Memeoize_End__queryBodyClauses__;
      }
      __GENERATED_PEG__Memeoize_Pos__queryBodyClauses__ = pos;

      List<QueryExpr> clauses = new List<QueryExpr>();
      QueryExpr clause = null;
      int current = pos;
      while (true)
      {
        int next = __GENERATED_PEG__RULE__queryBodyClause__(current, ref clause, text);
        if (next < 0)
          break;
        clauses.Add(clause);
        current = next;
      }
      // With no clause matched the rule fails rather than returning an empty list; queryBody turns
      // that failure into None.
      int end = clauses.Count < 1 ? -1 : current;

      __GENERATED_PEG__Memeoize_Pos__queryBodyClauses__ = pos;
      __GENERATED_PEG__Memeoize_End__queryBodyClauses__ = end;
      if (end >= 0)
      {
        result = queryBodyClauses(clauses);
        __GENERATED_PEG__Memeoize_Res__queryBodyClauses__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___queryBodyClauses__ < pos)
        __GENERATED_PEG__MaxRollback___queryBodyClauses__ = pos;
      return end;
    }

    /// <summary>
    /// Matches select, then S, then one expression.
    /// </summary>
    private int __GENERATED_PEG__RULE__selectClause__(int pos, ref QueryExpr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__selectClause__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__selectClause__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__selectClause__;
        return __GENERATED_PEG__Memeoize_End__selectClause__;
      }
      __GENERATED_PEG__Memeoize_Pos__selectClause__ = pos;

      NToken selectTok = default(NToken);
      Expr selected = null;
      int end = -1;
      if (pos + 6 <= text.Length && string.CompareOrdinal(text, pos, "select", 0, 6) == 0)
      {
        selectTok = new NToken(pos, pos + 6);
        int afterSpace = __GENERATED_PEG__RULE__S__(pos + 6, text);
        if (afterSpace >= 0)
          end = __GENERATED_PEG__RULE__expression__(afterSpace, ref selected, text);
      }

      __GENERATED_PEG__Memeoize_Pos__selectClause__ = pos;
      __GENERATED_PEG__Memeoize_End__selectClause__ = end;
      if (end >= 0)
      {
        result = selectClause(selectTok, selected);
        // The location ends at the expression's EndPos, while the returned end is whatever the
        // expression rule returned.
        result.Location = new Location(_parsingSource, selectTok.StartPos, selected.EndPos);
        __GENERATED_PEG__Memeoize_Res__selectClause__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___selectClause__ < pos)
        __GENERATED_PEG__MaxRollback___selectClause__ = pos;
      return end;
    }

    /// <summary>
    /// Matches group, S, the grouped expression, by, S and the key expression; all six parts are
    /// required and a failure at any of them leaves end at -1.
    /// </summary>
    private int __GENERATED_PEG__RULE__groupClause__(int pos, ref QueryExpr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__groupClause__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__groupClause__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__groupClause__;
        return __GENERATED_PEG__Memeoize_End__groupClause__;
      }
      __GENERATED_PEG__Memeoize_Pos__groupClause__ = pos;

      NToken groupTok = default(NToken);
      Expr grouped = null;
      NToken byTok = default(NToken);
      Expr key = null;
      int end = -1;
      if (pos + 5 <= text.Length && string.CompareOrdinal(text, pos, "group", 0, 5) == 0)
      {
        groupTok = new NToken(pos, pos + 5);
        int afterGroupSpace = __GENERATED_PEG__RULE__S__(pos + 5, text);
        if (afterGroupSpace >= 0)
        {
          int afterGrouped = __GENERATED_PEG__RULE__expression__(afterGroupSpace, ref grouped, text);
          // 'by' is compared at the exact position where the grouped expression's match ended, so
          // for 'group x by k' to parse, any space before by must already have been consumed by
          // the expression rule.
          if (afterGrouped >= 0 && afterGrouped + 2 <= text.Length && string.CompareOrdinal(text, afterGrouped, "by", 0, 2) == 0)
          {
            byTok = new NToken(afterGrouped, afterGrouped + 2);
            int afterBySpace = __GENERATED_PEG__RULE__S__(afterGrouped + 2, text);
            if (afterBySpace >= 0)
              end = __GENERATED_PEG__RULE__expression__(afterBySpace, ref key, text);
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__groupClause__ = pos;
      __GENERATED_PEG__Memeoize_End__groupClause__ = end;
      if (end >= 0)
      {
        result = groupClause(groupTok, grouped, byTok, key);
        // The location spans from the group keyword to the key expression's EndPos.
        result.Location = new Location(_parsingSource, groupTok.StartPos, key.EndPos);
        __GENERATED_PEG__Memeoize_Res__groupClause__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___groupClause__ < pos)
        __GENERATED_PEG__MaxRollback___groupClause__ = pos;
      return end;
    }

    /// <summary>
    /// Tries select first and falls back to group at the same position; the wrapper node reuses the
    /// inner clause's span.
    /// </summary>
    private int __GENERATED_PEG__RULE__selectOrGroupClause__(int pos, ref QueryExpr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__selectOrGroupClause__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__selectOrGroupClause__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__selectOrGroupClause__;
        return __GENERATED_PEG__Memeoize_End__selectOrGroupClause__;
      }
      __GENERATED_PEG__Memeoize_Pos__selectOrGroupClause__ = pos;

      QueryExpr clause = null;
      int end = __GENERATED_PEG__RULE__selectClause__(pos, ref clause, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__groupClause__(pos, ref clause, text);

      __GENERATED_PEG__Memeoize_Pos__selectOrGroupClause__ = pos;
      __GENERATED_PEG__Memeoize_End__selectOrGroupClause__ = end;
      if (end >= 0)
      {
        result = selectOrGroupClause(clause);
        result.Location = new Location(_parsingSource, clause.StartPos, clause.EndPos);
        __GENERATED_PEG__Memeoize_Res__selectOrGroupClause__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___selectOrGroupClause__ < pos)
        __GENERATED_PEG__MaxRollback___selectOrGroupClause__ = pos;
      return end;
    }

    /// <summary>
    /// Matches into, S, an identifier and then a whole queryBody, so 'into g select g' recurses
    /// into queryBody, which may itself end with another continuation.
    /// </summary>
    private int __GENERATED_PEG__RULE__queryContinuation__(int pos, ref QueryExpr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__queryContinuation__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__queryContinuation__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__queryContinuation__;
        return __GENERATED_PEG__Memeoize_End__queryContinuation__;
      }
      __GENERATED_PEG__Memeoize_Pos__queryContinuation__ = pos;

      NToken intoTok = default(NToken);
      Identifier name = null;
      list<QueryExpr> body = null;
      int end = -1;
      if (pos + 4 <= text.Length && string.CompareOrdinal(text, pos, "into", 0, 4) == 0)
      {
        intoTok = new NToken(pos, pos + 4);
        int afterSpace = __GENERATED_PEG__RULE__S__(pos + 4, text);
        if (afterSpace >= 0)
        {
          int afterName = __GENERATED_PEG__RULE__identifier__(afterSpace, ref name, text);
          if (afterName >= 0)
            end = __GENERATED_PEG__RULE__queryBody__(afterName, ref body, text);
        }
      }

      __GENERATED_PEG__Memeoize_Pos__queryContinuation__ = pos;
      __GENERATED_PEG__Memeoize_End__queryContinuation__ = end;
      if (end >= 0)
      {
        result = queryContinuation(intoTok, name, body);
        // The span runs from the into keyword to the end of the nested body, continuations inside
        // it included.
        result.Location = new Location(_parsingSource, intoTok.StartPos, end);
        __GENERATED_PEG__Memeoize_Res__queryContinuation__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___queryContinuation__ < pos)
        __GENERATED_PEG__MaxRollback___queryContinuation__ = pos;
      return end;
    }

    private int __GENERATED_PEG__RULE__queryBody__(int pos, ref list<QueryExpr> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__queryBody__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__queryBody__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__queryBody__;
        return __GENERATED_PEG__Memeoize_End__queryBody__;
      }
      __GENERATED_PEG__Memeoize_Pos__queryBody__ = pos;

      // Both optional parts become option values, Some when the sub-rule matched and None
      // otherwise, so queryBody always receives a definite value for them.
      option<list<QueryExpr>> bodyClauses;
      QueryExpr selectOrGroup = null;
      option<QueryExpr> continuation = null;

      list<QueryExpr> clauses = null;
      int afterClauses = __GENERATED_PEG__RULE__queryBodyClauses__(pos, ref clauses, text);
      // When no body clause matches, parsing resumes at pos so the select or group clause can
      // start right after the from clause.
      if (afterClauses >= 0)
        bodyClauses = new option<list<QueryExpr>>.Some(clauses);
      else
      {
        bodyClauses = option<list<QueryExpr>>.None._N_constant_object;
        afterClauses = pos;
      }

      // The select or group clause is the only required part; if it fails, the whole body fails
      // and no result is built.
      int end = __GENERATED_PEG__RULE__selectOrGroupClause__(afterClauses, ref selectOrGroup, text);
      if (end >= 0)
      {
        QueryExpr next = null;
        // A continuation is optional: when it fails, end stays at the end of the select or group
        // clause, e.g. 'select x;' ends where the select clause ended.
        int afterContinuation = __GENERATED_PEG__RULE__queryContinuation__(end, ref next, text);
        if (afterContinuation >= 0)
        {
          continuation = new option<QueryExpr>.Some(next);
          end = afterContinuation;
        }
        else
          continuation = option<QueryExpr>.None._N_constant_object;
      }

      // Pos and End are written again after parsing because the continuation calls queryBody
      // recursively at a later position, which overwrites this rule's cache fields with the inner
      // body's position and end.
      __GENERATED_PEG__Memeoize_Pos__queryBody__ = pos;
      __GENERATED_PEG__Memeoize_End__queryBody__ = end;
      if (end >= 0)
      {
        result = queryBody(bodyClauses, selectOrGroup, continuation);
        __GENERATED_PEG__Memeoize_Res__queryBody__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___queryBody__ < pos)
        __GENERATED_PEG__MaxRollback___queryBody__ = pos;
      return end;
    }

    /// <summary>
    /// Matches a from clause followed by a query body, e.g. 'from a in xs where a select a' gives
    /// the from clause plus a body whose clauses are the where and select; the location spans from
    /// the from clause's start to the end of the body.
    /// </summary>
    private int __GENERATED_PEG__RULE__queryExpression__(int pos, ref Expr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__queryExpression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__queryExpression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__queryExpression__;
        return __GENERATED_PEG__Memeoize_End__queryExpression__;
      }
      __GENERATED_PEG__Memeoize_Pos__queryExpression__ = pos;

      QueryExpr from = null;
      list<QueryExpr> body = null;
      int afterFrom = __GENERATED_PEG__RULE__fromClause__(pos, ref from, text);
      // queryBody is tried only when the from clause matched; otherwise end is -1 directly.
      int end = afterFrom < 0 ? -1 : __GENERATED_PEG__RULE__queryBody__(afterFrom, ref body, text);

      __GENERATED_PEG__Memeoize_Pos__queryExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__queryExpression__ = end;
      if (end >= 0)
      {
        result = queryExpression(from, body);
        result.Location = new Location(_parsingSource, from.StartPos, end);
        __GENERATED_PEG__Memeoize_Res__queryExpression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___queryExpression__ < pos)
        __GENERATED_PEG__MaxRollback___queryExpression__ = pos;
      return end;
    }

    /// <summary>
    /// Matches '&lt;', s, typeArguments, '&gt;' and s, and keeps the match only if the next
    /// character is one of a fixed set of follow tokens, so a '&lt;' in the text becomes a generic
    /// argument list only in those contexts.
    /// </summary>
    private int __GENERATED_PEG__RULE__mayBeGenericArgumentList__(int pos, ref list<Expr> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__mayBeGenericArgumentList__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__mayBeGenericArgumentList__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__mayBeGenericArgumentList__;
        return __GENERATED_PEG__Memeoize_End__mayBeGenericArgumentList__;
      }
      __GENERATED_PEG__Memeoize_Pos__mayBeGenericArgumentList__ = pos;

      NToken openTok = default(NToken);
      list<Expr> arguments = null;
      NToken closeTok = default(NToken);
      int end = -1;
      if (pos < text.Length && text[pos] == '<')
      {
        openTok = new NToken(pos, pos + 1);
        int afterOpenSpace = __GENERATED_PEG__RULE__s__(pos + 1, text);
        if (afterOpenSpace >= 0)
        {
          int afterArguments = __GENERATED_PEG__RULE__typeArguments__(afterOpenSpace, ref arguments, text);
          // A missing or failed type argument list, or no '>' right where it ended, leaves end at
          // -1.
          if (afterArguments >= 0 && afterArguments < text.Length && text[afterArguments] == '>')
          {
            closeTok = new NToken(afterArguments, afterArguments + 1);
            int afterClose = __GENERATED_PEG__RULE__s__(afterArguments + 1, text);
            if (afterClose >= 0)
            {
              // The list only counts as generic arguments when one of these tokens follows it.
              int follow = -1;
              if (afterClose < text.Length)
              {
                switch (text[afterClose])
                {
                  // '!' and '=' count only as the start of '!=' or '==', so '<T> = x' fails while
                  // '<T> == x' succeeds.
                  case '!':
                  case '=':
                    if (afterClose + 1 < text.Length && text[afterClose + 1] == '=')
                      follow = afterClose + 2;
                    break;
                  case '(':
                  case ')':
                  case ',':
                  case '.':
                  case ':':
                  case ';':
                  case '?':
                  case ']':
                  case '}':
                    follow = afterClose + 1;
                    break;
                }
              }
              // The follow token is only checked, never consumed: end is the position after s, so
              // in '<int>(x)' the match ends at the '(' when s consumes nothing.
              end = follow < 0 ? -1 : afterClose;
            }
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__mayBeGenericArgumentList__ = pos;
      __GENERATED_PEG__Memeoize_End__mayBeGenericArgumentList__ = end;
      if (end >= 0)
      {
        result = mayBeGenericArgumentList(openTok, arguments, closeTok);
        __GENERATED_PEG__Memeoize_Res__mayBeGenericArgumentList__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___mayBeGenericArgumentList__ < pos)
        __GENERATED_PEG__MaxRollback___mayBeGenericArgumentList__ = pos;
      return end;
    }

    /// <summary>
    /// Matches an identifier, an optional '::' with a second identifier, and an optional generic
    /// argument list; the location runs from the first identifier to the end of the last part
    /// matched.
    /// </summary>
    private int __GENERATED_PEG__RULE__simpleName__(int pos, ref Expr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__simpleName__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__simpleName__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__simpleName__;
        return __GENERATED_PEG__Memeoize_End__simpleName__;
      }
      __GENERATED_PEG__Memeoize_Pos__simpleName__ = pos;

      Identifier name = null;
      option<Tuple<NToken, Identifier>> qualified = null;
      option<list<Expr>> genericArguments = null;
      int end = __GENERATED_PEG__RULE__identifier__(pos, ref name, text);
      if (end >= 0)
      {
        NToken scopeTok = default(NToken);
        Identifier member = null;
        int afterMember = -1;
        // The '::' must follow the first identifier directly; if it or the member identifier is
        // missing, qualified is None and end stays after the first identifier, leaving '::'
        // unconsumed.
        if (end + 1 < text.Length && text[end] == ':' && text[end + 1] == ':')
        {
          scopeTok = new NToken(end, end + 2);
          int afterSpace = __GENERATED_PEG__RULE__s__(end + 2, text);
          if (afterSpace >= 0)
            afterMember = __GENERATED_PEG__RULE__identifier__(afterSpace, ref member, text);
        }
        if (afterMember >= 0)
        {
          qualified = new option<Tuple<NToken, Identifier>>.Some(new Tuple<NToken, Identifier>(scopeTok, member));
          end = afterMember;
        }
        else
          qualified = option<Tuple<NToken, Identifier>>.None._N_constant_object;

        list<Expr> arguments = null;
        // Generic arguments are tried where the name ended, after the member when '::' matched; on
        // failure end is unchanged, e.g. in 'a < b;' no '>' follows, so the name is just 'a'.
        int afterArguments = __GENERATED_PEG__RULE__mayBeGenericArgumentList__(end, ref arguments, text);
        if (afterArguments >= 0)
        {
          genericArguments = new option<list<Expr>>.Some(arguments);
          end = afterArguments;
        }
        else
          genericArguments = option<list<Expr>>.None._N_constant_object;
      }

      __GENERATED_PEG__Memeoize_Pos__simpleName__ = pos;
      __GENERATED_PEG__Memeoize_End__simpleName__ = end;
      if (end >= 0)
      {
        result = simpleName(name, qualified, genericArguments);
        result.Location = new Location(_parsingSource, name.StartPos, end);
        __GENERATED_PEG__Memeoize_Res__simpleName__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___simpleName__ < pos)
        __GENERATED_PEG__MaxRollback___simpleName__ = pos;
      return end;
    }

    // Literals
    private int __GENERATED_PEG__RULE__booleanLiteral__(int pos, ref Literal result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__booleanLiteral__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__booleanLiteral__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__booleanLiteral__;
        return __GENERATED_PEG__Memeoize_End__booleanLiteral__;
      }
      __GENERATED_PEG__Memeoize_Pos__booleanLiteral__ = pos;

      NToken tok = default(NToken);
      int afterKeyword = -1;
      // false is tested before true; either keyword must then be followed by a successful S, and
      // the returned end includes what S consumed while the location covers only the keyword.
      if (pos + 5 <= text.Length && string.CompareOrdinal(text, pos, "false", 0, 5) == 0)
        afterKeyword = pos + 5;
      else if (pos + 4 <= text.Length && string.CompareOrdinal(text, pos, "true", 0, 4) == 0)
        afterKeyword = pos + 4;
      if (afterKeyword >= 0)
        tok = new NToken(pos, afterKeyword);
      // With no keyword match S is not called and end is -1.
      int end = afterKeyword < 0 ? -1 : __GENERATED_PEG__RULE__S__(afterKeyword, text);

      __GENERATED_PEG__Memeoize_Pos__booleanLiteral__ = pos;
      __GENERATED_PEG__Memeoize_End__booleanLiteral__ = end;
      if (end >= 0)
      {
        result = booleanLiteral(tok);
        result.Location = new Location(_parsingSource, tok.StartPos, tok.EndPos);
        __GENERATED_PEG__Memeoize_Res__booleanLiteral__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___booleanLiteral__ < pos)
        __GENERATED_PEG__MaxRollback___booleanLiteral__ = pos;
      return end;
    }

    private int __GENERATED_PEG__RULE__nullLiteral__(int pos, ref Literal result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__nullLiteral__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__nullLiteral__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__nullLiteral__;
        return __GENERATED_PEG__Memeoize_End__nullLiteral__;
      }
      __GENERATED_PEG__Memeoize_Pos__nullLiteral__ = pos;

      NToken tok = default(NToken);
      int afterKeyword = -1;
      // Same shape as booleanLiteral for the single keyword null: the length check guards the
      // four-character compare, and end depends on S succeeding right after the keyword.
      if (pos + 4 <= text.Length && string.CompareOrdinal(text, pos, "null", 0, 4) == 0)
      {
        afterKeyword = pos + 4;
        tok = new NToken(pos, afterKeyword);
      }
      int end = afterKeyword < 0 ? -1 : __GENERATED_PEG__RULE__S__(afterKeyword, text);

      __GENERATED_PEG__Memeoize_Pos__nullLiteral__ = pos;
      __GENERATED_PEG__Memeoize_End__nullLiteral__ = end;
      if (end >= 0)
      {
        result = nullLiteral(tok);
        // The location covers just the four keyword characters, not the text S consumed after
        // them.
        result.Location = new Location(_parsingSource, tok.StartPos, tok.EndPos);
        __GENERATED_PEG__Memeoize_Res__nullLiteral__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___nullLiteral__ < pos)
        __GENERATED_PEG__MaxRollback___nullLiteral__ = pos;
      return end;
    }
  }
}
