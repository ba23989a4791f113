// TEMPORARY: semantic actions not written yet (Queries); each is replaced by its real
// body in Parser.Actions.Queries.cs and removed from here.
using System.Collections.Generic;
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    private QueryExpr groupClause(NToken _0, Expr _1, NToken _2, Expr _3) => throw new System.NotImplementedException(); // from Parser.9.cs
    private list<Tuple<Expr, OrderDirection>> oderings(Tuple<Expr, OrderDirection> _0, List<Tuple<NToken, Tuple<Expr, OrderDirection>>> _1) => throw new System.NotImplementedException(); // from Parser.9.cs
    private QueryExpr orderbyClause(NToken _0, list<Tuple<Expr, OrderDirection>> _1) => throw new System.NotImplementedException(); // from Parser.9.cs
    private list<QueryExpr> queryBody(option<list<QueryExpr>> _0, QueryExpr _1, option<QueryExpr> _2) => throw new System.NotImplementedException(); // from Parser.9.cs
    private QueryExpr queryBodyClause(QueryExpr _0) => throw new System.NotImplementedException(); // from Parser.9.cs
    private list<QueryExpr> queryBodyClauses(List<QueryExpr> _0) => throw new System.NotImplementedException(); // from Parser.9.cs
    private QueryExpr queryContinuation(NToken _0, Identifier _1, list<QueryExpr> _2) => throw new System.NotImplementedException(); // from Parser.9.cs
    private Expr queryExpression(QueryExpr _0, list<QueryExpr> _1) => throw new System.NotImplementedException(); // from Parser.9.cs
    private QueryExpr selectClause(NToken _0, Expr _1) => throw new System.NotImplementedException(); // from Parser.9.cs
    private QueryExpr selectOrGroupClause(QueryExpr _0) => throw new System.NotImplementedException(); // from Parser.9.cs
  }
}
