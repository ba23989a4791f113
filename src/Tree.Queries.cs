using Nemerle.Builtins;
using Nemerle.Core;

namespace CSharpParser
{
  /// <summary>A clause of a query expression.</summary>
  public abstract partial class QueryExpr
  {
    /// <summary>"from VariableType? Variable in Source" (VariableType is None when the type is not written).</summary>
    public sealed class From : QueryExpr
    {
      public readonly option<Expr> VariableType;
      public readonly Identifier Variable;
      public readonly Expr Source;

      public From(option<Expr> variableType, Identifier variable, Expr source)
      {
        VariableType = variableType;
        Variable = variable;
        Source = source;
      }
    }

    /// <summary>"let Variable = Value".</summary>
    public sealed class Let : QueryExpr
    {
      public readonly Identifier Variable;
      public readonly Expr Value;

      public Let(Identifier variable, Expr value)
      {
        Variable = variable;
        Value = value;
      }
    }

    /// <summary>"where Condition".</summary>
    public sealed class Where : QueryExpr
    {
      public readonly Expr Condition;

      public Where(Expr condition)
      {
        Condition = condition;
      }
    }

    /// <summary>"join VariableType? Variable in Source on LeftKey equals RightKey".</summary>
    public sealed class Join : QueryExpr
    {
      public readonly option<Expr> VariableType;
      public readonly Identifier Variable;
      public readonly Expr Source;
      public readonly Expr LeftKey;
      public readonly Expr RightKey;

      public Join(option<Expr> variableType, Identifier variable, Expr source, Expr leftKey, Expr rightKey)
      {
        VariableType = variableType;
        Variable = variable;
        Source = source;
        LeftKey = leftKey;
        RightKey = rightKey;
      }
    }

    /// <summary>"join VariableType? Variable in Source on LeftKey equals RightKey into Into" (a group join).</summary>
    public sealed class JoinInto : QueryExpr
    {
      public readonly option<Expr> VariableType;
      public readonly Identifier Variable;
      public readonly Expr Source;
      public readonly Expr LeftKey;
      public readonly Expr RightKey;
      public new readonly Identifier Into;

      public JoinInto(option<Expr> variableType, Identifier variable, Expr source, Expr leftKey, Expr rightKey, Identifier into)
      {
        VariableType = variableType;
        Variable = variable;
        Source = source;
        LeftKey = leftKey;
        RightKey = rightKey;
        Into = into;
      }
    }

    /// <summary>"orderby e1 dir1, e2 dir2, ...": each key with its direction (Asc when none is written).</summary>
    public sealed class OrderBy : QueryExpr
    {
      public readonly list<Tuple<Expr, OrderDirection>> Orderings;

      public OrderBy(list<Tuple<Expr, OrderDirection>> orderings)
      {
        Orderings = orderings;
      }
    }

    /// <summary>"select Selected".</summary>
    public sealed class Select : QueryExpr
    {
      public readonly Expr Selected;

      public Select(Expr selected)
      {
        Selected = selected;
      }
    }

    /// <summary>"group Grouped by Key".</summary>
    public sealed class Group : QueryExpr
    {
      public readonly Expr Grouped;
      public readonly Expr Key;

      public Group(Expr grouped, Expr key)
      {
        Grouped = grouped;
        Key = key;
      }
    }

    /// <summary>"into Variable Body": a continuation; Body is the clauses of the query body that follows, in order.</summary>
    public sealed class Into : QueryExpr
    {
      public readonly Identifier Variable;
      public readonly list<QueryExpr> Body;

      public Into(Identifier variable, list<QueryExpr> body)
      {
        Variable = variable;
        Body = body;
      }
    }
  }

  public partial class Expr
  {
    /// <summary>A query expression: its first from clause, then the clauses of its body in order.</summary>
    public sealed class Query : Expr
    {
      public readonly QueryExpr From;
      public readonly list<QueryExpr> Body;

      public Query(QueryExpr from, list<QueryExpr> body)
      {
        From = from;
        Body = body;
      }
    }
  }
}
