/*
 * Builds LINQ query nodes from from, let, where, join, orderby, select, group and into clauses,
 * dropping their keyword tokens. queryExpression pairs the leading from clause with the body,
 * which queryBody flattens into one list in source order. A continuation carries its own body, so
 * each further "into" nests inside the one before. The from and join clauses store an option type,
 * None when no type is written, and a join with "into" becomes JoinInto.
 */
using System.Collections.Generic;
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    // queryExpression: Expr = fromClause queryBody;
    private Expr queryExpression(QueryExpr fromClause, list<QueryExpr> body)
    {
      // The from clause stays separate from the body, so the body list never starts with it.
      return new Expr.Query(fromClause, body);
    }

    /// <summary>The body's clauses in source order: the body clauses, the select or group clause, then the continuation.</summary>
    private list<QueryExpr> queryBody(option<list<QueryExpr>> clauses, QueryExpr selectOrGroup, option<QueryExpr> continuation)
    {
      // "where p select x into y select y" gives [Where, Select, Into(y, [Select])]. Only the
      // select or group clause is certain to be there.
      List<QueryExpr> all = new List<QueryExpr>();
      if (clauses is option<list<QueryExpr>>.Some someClauses)
        all.AddRange(someClauses.Value);
      all.Add(selectOrGroup);
      if (continuation is option<QueryExpr>.Some someContinuation)
        all.Add(someContinuation.Value);
      return new list<QueryExpr>(all);
    }

    private QueryExpr queryBodyClause(QueryExpr clause)
    {
      return clause;
    }

    private list<QueryExpr> queryBodyClauses(List<QueryExpr> clauses)
    {
      // Copies the matched clauses into the list form the nodes hold.
      return new list<QueryExpr>(clauses);
    }

    // queryContinuation: QueryExpr = "into"S identifier queryBody;
    private QueryExpr queryContinuation(NToken intoKeyword, Identifier variable, list<QueryExpr> body)
    {
      // The body came through queryBody, so it holds its own clauses, select or group, and any
      // further continuation.
      return new QueryExpr.Into(variable, body);
    }

    private QueryExpr selectClause(NToken selectKeyword, Expr selected)
    {
      return new QueryExpr.Select(selected);
    }

    private QueryExpr groupClause(NToken groupKeyword, Expr grouped, NToken byKeyword, Expr key)
    {
      // "group p by p.K" gives Group(p, p.K).
      return new QueryExpr.Group(grouped, key);
    }

    private QueryExpr selectOrGroupClause(QueryExpr clause)
    {
      return clause;
    }

    private QueryExpr orderbyClause(NToken orderbyKeyword, list<Tuple<Expr, OrderDirection>> orderings)
    {
      return new QueryExpr.OrderBy(orderings);
    }

    private list<Tuple<Expr, OrderDirection>> oderings(Tuple<Expr, OrderDirection> first, List<Tuple<NToken, Tuple<Expr, OrderDirection>>> rest)
    {
      // The commas are dropped and the orderings keep their source order, which gives the sort
      // keys their priority.
      List<Tuple<Expr, OrderDirection>> all = new List<Tuple<Expr, OrderDirection>> { first };
      foreach (Tuple<NToken, Tuple<Expr, OrderDirection>> commaAndOrdering in rest)
        all.Add(commaAndOrdering.Field1);
      return new list<Tuple<Expr, OrderDirection>>(all);
    }

    /// <summary>A key and its direction; a key with no direction written is ascending.</summary>
    private Tuple<Expr, OrderDirection> ordering(Expr key, option<OrderDirection> direction)
    {
      // A key with no direction is ascending.
      OrderDirection dir = direction is option<OrderDirection>.Some someDirection ? someDirection.Value : OrderDirection.Asc;
      return new Tuple<Expr, OrderDirection>(key, dir);
    }

    private OrderDirection orderingDirection(NToken keyword)
    {
      // Any keyword other than "descending", "ascending" included, gives Asc.
      return GetText(keyword) == "descending" ? OrderDirection.Desc : OrderDirection.Asc;
    }

    private QueryExpr fromClause(NToken fromKeyword, QueryExpr clause)
    {
      return clause;
    }

    // fromClause_1: identifier "in"S expression
    private QueryExpr fromClause_1(Identifier variable, NToken inKeyword, Expr source)
    {
      // No type was written, so the type is None.
      return new QueryExpr.From(option<Expr>.None._N_constant_object, variable, source);
    }

    // fromClause_2: anyType identifier "in"S expression
    private QueryExpr fromClause_2(Expr variableType, Identifier variable, NToken inKeyword, Expr source)
    {
      // A written type is kept as Some, as in "from int x in xs".
      return new QueryExpr.From(new option<Expr>.Some(variableType), variable, source);
    }

    private QueryExpr letClause(NToken letKeyword, Identifier variable, NToken assign, Expr value)
    {
      return new QueryExpr.Let(variable, value);
    }

    private QueryExpr whereClause(NToken whereKeyword, Expr condition)
    {
      return new QueryExpr.Where(condition);
    }

    private QueryExpr joinClause(NToken joinKeyword, QueryExpr clause)
    {
      return clause;
    }

    // joinClause_1: identifier "in"S expression "on"S expression "equals"S expression ("into"S identifier)?
    private QueryExpr joinClause_1(Identifier variable, NToken inKeyword, Expr source, NToken onKeyword, Expr leftKey, NToken equalsKeyword, Expr rightKey, option<Tuple<NToken, Identifier>> into)
    {
      // With "into" the group variable is kept and the node becomes JoinInto; otherwise it is a
      // plain Join. Both have a None type.
      if (into is option<Tuple<NToken, Identifier>>.Some someInto)
        return new QueryExpr.JoinInto(option<Expr>.None._N_constant_object, variable, source, leftKey, rightKey, someInto.Value.Field1);
      return new QueryExpr.Join(option<Expr>.None._N_constant_object, variable, source, leftKey, rightKey);
    }

    // joinClause_2: anyType identifier "in"S expression "on"S expression "equals"S expression ("into"S identifier)?
    private QueryExpr joinClause_2(Expr variableType, Identifier variable, NToken inKeyword, Expr source, NToken onKeyword, Expr leftKey, NToken equalsKeyword, Expr rightKey, option<Tuple<NToken, Identifier>> into)
    {
      // The same choice as joinClause_1, with the written type as Some.
      option<Expr> type = new option<Expr>.Some(variableType);
      if (into is option<Tuple<NToken, Identifier>>.Some someInto)
        return new QueryExpr.JoinInto(type, variable, source, leftKey, rightKey, someInto.Value.Field1);
      return new QueryExpr.Join(type, variable, source, leftKey, rightKey);
    }
  }
}
