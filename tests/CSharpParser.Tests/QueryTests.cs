/*
 * Checks how the parser turns C# query expressions into trees. Most cases wrap a query in a
 * one-method class, parse it, and go down through the namespace member, the class, the method
 * block, the variable declaration and its initializer to reach the Expr.Query node. The assertions
 * then inspect the leading from clause, the ordered body clauses and continuations, and compare
 * node spans against the source through Text. The last tests cover contextual keywords used as
 * plain names, a query found after skipped text, and a query that lacks its select or group
 * clause, both inside a method body and in a field initializer.
 */
using System.Linq;
using CSharpParser;
using Nemerle.Core;
using Nemerle.Peg;
using static CSharpParser.Tests.Parsing;

namespace CSharpParser.Tests
{
  public class QueryTests
  {
    /// <summary>The query inside a method body, as a caller writes it.</summary>
    private static string Source(string query) => "class C { void M() { var q = " + query + "; } }";

    /// <summary>
    /// Each Assert.Single and Assert.IsType both checks the shape and narrows the node. A source
    /// with more than one type or member, or a method whose body is not a block, fails here rather
    /// than further down the test.
    /// </summary>
    private static list<Statement> Statements(string source)
    {
      var type = Assert.IsType<NamespaceNode.TypeDeclaration>(Assert.Single(Parse(source).Members));
      var method = Assert.IsType<TypeMember.Method>(Assert.Single(Assert.IsType<TypeDeclaration.Class>(type.Declaration).Members));
      return Assert.IsType<Statement.Block>(method.Body).Statements;
    }

    /// <summary>
    /// Accepts only a declaration of exactly one variable with a plain expression initializer.
    /// Field0 of the pair is the name and Field1 the initializer, so a braced initializer or a
    /// second declarator fails the assertion.
    /// </summary>
    private static Expr Initializer(Statement statement)
    {
      var variable = Assert.Single(Assert.IsType<Statement.VariableDecl>(statement).Variables).Value;
      return Assert.IsType<VariableInitializer.Simple>(variable.Field1).Value;
    }

    /// <summary>
    /// The method must hold a single statement whose initializer is itself a query expression;
    /// anything else fails the type check.
    /// </summary>
    private static Expr.Query Query(string source) => Assert.IsType<Expr.Query>(Initializer(Assert.Single(Statements(source))));

    /// <summary>
    /// Reads the identifier of a simple name reference; any other expression kind, such as a member
    /// access, fails.
    /// </summary>
    private static string Name(Expr expr) => Assert.IsType<Expr.Ref>(expr).Id.Id;

    [Fact]
    public void ParsesQueryExpressionToTree()
    {
      var source = Source("from c in customers where c.Age > 18 orderby c.Name descending select c.Name");
      var query = Query(source);

      // The first from clause is kept apart from Body. With no type written before the variable,
      // VariableType is None.
      var from = Assert.IsType<QueryExpr.From>(query.From);
      Assert.IsType<option<Expr>.None>(from.VariableType);
      Assert.Equal("c", from.Variable.Id);
      Assert.Equal("customers", Name(from.Source));

      // Body holds the clauses after the first from in source order, so where, orderby and the
      // closing select make three entries.
      Assert.Equal(3, query.Body.Count);
      var where = Assert.IsType<QueryExpr.Where>(query.Body[0]);
      Assert.Equal(">", Assert.IsType<Expr.Binary>(where.Condition).Op.Id);
      var ordering = Assert.Single(Assert.IsType<QueryExpr.OrderBy>(query.Body[1]).Orderings);
      // The ordering key c.Name is a member access whose Name part is the reference to Name, and
      // descending sets Field1 to Desc.
      Assert.Equal("Name", Name(Assert.IsType<Expr.Member>(ordering.Field0).Name));
      Assert.Equal(OrderDirection.Desc, ordering.Field1);
      var select = Assert.IsType<QueryExpr.Select>(query.Body[2]);
      Assert.Equal("c.Name", Text(source, select.Selected));

      // The query's span runs from the from keyword to the end of the selected expression and
      // stops before the semicolon; the select clause's span starts at its keyword.
      Assert.Equal("from c in customers where c.Age > 18 orderby c.Name descending select c.Name", Text(source, query));
      Assert.Equal("select c.Name", Text(source, select));
    }

    [Theory]
    [InlineData("from x in xs select x", null, "x")]
    [InlineData("from int x in xs select x", "int", "x")]
    [InlineData("from List<int> x in xs select x", "List<int>", "x")]
    // The untyped form reads "Foo" and the "in" of "inner", then gives way to the typed form.
    [InlineData("from Foo inner in xs select inner", "Foo", "inner")]
    public void FromClauseWithAndWithoutType(string text, string type, string variable)
    {
      // The query sits in the one-method class, so the same fixed path leads to its from clause
      // for every case.
      var source = Source(text);
      var from = Assert.IsType<QueryExpr.From>(Query(source).From);
      // Without a written type the option must be None; otherwise the type is compared as trimmed
      // text, which covers a predefined type, a generic type and a simple name alike.
      if (type == null)
        Assert.IsType<option<Expr>.None>(from.VariableType);
      else
        Assert.Equal(type, Text(source, Assert.IsType<option<Expr>.Some>(from.VariableType).Value).Trim());
      Assert.Equal(variable, from.Variable.Id);
      Assert.Equal("xs", Name(from.Source));
      // The from clause's text must equal everything before " select"; for "from int x in xs
      // select x" that is "from int x in xs". TrimEnd drops any trailing space the span takes in.
      Assert.Equal(text.Substring(0, text.IndexOf(" select")), Text(source, from).TrimEnd());
    }

    [Fact]
    public void BodyClausesKeepTheirOrderAndParts()
    {
      var source = Source("from x in xs from long y in ys let z=x * y where z > 10 && x != y select z");
      var body = Query(source).Body;
      // The first from is not in Body, so the four entries are the second from, the let, the where
      // and the select.
      Assert.Equal(4, body.Count);

      var second = Assert.IsType<QueryExpr.From>(body[0]);
      Assert.Equal("y", second.Variable.Id);
      // A typed from inside the body carries its type the same way the leading one does.
      Assert.Equal("long", Text(source, Assert.IsType<option<Expr>.Some>(second.VariableType).Value).Trim());
      Assert.Equal("ys", Name(second.Source));

      var let = Assert.IsType<QueryExpr.Let>(body[1]);
      Assert.Equal("z", let.Variable.Id);
      Assert.Equal("*", Assert.IsType<Expr.Binary>(let.Value).Op.Id);
      // Without spaces around the equals sign, let still splits into the variable z and the value
      // x * y.
      Assert.Equal("let z=x * y", Text(source, let).TrimEnd());

      var where = Assert.IsType<QueryExpr.Where>(body[2]);
      // && binds looser than !=, so the root of the where condition is && and the inequality is
      // its right operand.
      var and = Assert.IsType<Expr.Binary>(where.Condition);
      Assert.Equal("&&", and.Op.Id);
      Assert.Equal("!=", Assert.IsType<Expr.Binary>(and.Right).Op.Id);

      // The closing select is the fourth body entry and selects the plain name z.
      Assert.Equal("z", Name(Assert.IsType<QueryExpr.Select>(body[3]).Selected));
    }

    [Fact]
    public void JoinClausesWithAndWithoutIntoAndType()
    {
      var source = Source(
        "from a in xs join b in ys on a.Id equals b.Id join Foo c in zs on a equals c into g"
        + " join int d in ds on a equals d join e in es on a equals e into h select g");
      var body = Query(source).Body;
      // Four joins plus the select make five body entries.
      Assert.Equal(5, body.Count);

      // A join without into becomes Join and one with into becomes JoinInto; both carry an
      // optional type, a source and two keys.
      var plain = Assert.IsType<QueryExpr.Join>(body[0]);
      Assert.IsType<option<Expr>.None>(plain.VariableType);
      Assert.Equal("b", plain.Variable.Id);
      Assert.Equal("ys", Name(plain.Source));
      // The keys are compared as trimmed text because the text around them is the equals keyword
      // and the next clause.
      Assert.Equal("a.Id", Text(source, plain.LeftKey).Trim());
      Assert.Equal("b.Id", Text(source, plain.RightKey).Trim());

      var typedInto = Assert.IsType<QueryExpr.JoinInto>(body[1]);
      // The written type Foo is a plain name reference here, while int in the third join comes
      // back as a PredefinedType.
      Assert.Equal("Foo", Name(Assert.IsType<option<Expr>.Some>(typedInto.VariableType).Value));
      Assert.Equal("c", typedInto.Variable.Id);
      Assert.Equal("a", Name(typedInto.LeftKey));
      Assert.Equal("c", Name(typedInto.RightKey));
      Assert.Equal("g", typedInto.Into.Id);
      Assert.Equal("join Foo c in zs on a equals c into g", Text(source, typedInto));

      var typed = Assert.IsType<QueryExpr.Join>(body[2]);
      Assert.IsType<Expr.PredefinedType>(Assert.IsType<option<Expr>.Some>(typed.VariableType).Value);
      Assert.Equal("d", Name(typed.RightKey));

      // The last join has no type but an into, so it is a JoinInto with None and the continuation
      // name h.
      var into = Assert.IsType<QueryExpr.JoinInto>(body[3]);
      Assert.IsType<option<Expr>.None>(into.VariableType);
      Assert.Equal("h", into.Into.Id);
    }

    [Fact]
    public void OrderingsTakeTheirDirectionOrAscending()
    {
      // The keys ascendingKey and descendingKey begin with the direction words, so a direction is
      // taken only as a whole word. An ordering with no direction reads as Asc, which is why
      // descendingKey gets Asc.
      var source = Source("from x in xs orderby x.A descending, ascendingKey, x.B ascending, descendingKey select x");
      var orderBy = Assert.IsType<QueryExpr.OrderBy>(Query(source).Body[0]);
      Assert.Equal(new[] { "x.A", "ascendingKey", "x.B", "descendingKey" }, orderBy.Orderings.Select(o => Text(source, o.Field0).Trim()));
      Assert.Equal(
        new[] { OrderDirection.Desc, OrderDirection.Asc, OrderDirection.Asc, OrderDirection.Asc },
        orderBy.Orderings.Select(o => o.Field1));
    }

    [Fact]
    public void GroupByAndChainedContinuations()
    {
      var source = Source("from x in xs group x by x.Key into g where g.Count() > 1 select g into h group h by h");
      var body = Query(source).Body;
      // group x by x.Key into g ends the outer body, so it holds only the Group and the first
      // Into; every clause after into g lives in that Into's Body.
      Assert.Equal(2, body.Count);

      var group = Assert.IsType<QueryExpr.Group>(body[0]);
      Assert.Equal("x", Name(group.Grouped));
      Assert.Equal("Key", Name(Assert.IsType<Expr.Member>(group.Key).Name));

      var first = Assert.IsType<QueryExpr.Into>(body[1]);
      Assert.Equal("g", first.Variable.Id);
      // The where, the select and the second into make three entries in the first continuation.
      Assert.Equal(3, first.Body.Count);
      Assert.IsType<QueryExpr.Where>(first.Body[0]);
      Assert.Equal("g", Name(Assert.IsType<QueryExpr.Select>(first.Body[1]).Selected));

      // The second into follows the continuation's select, so it nests inside the first Into's
      // Body rather than following it in the outer body.
      var second = Assert.IsType<QueryExpr.Into>(first.Body[2]);
      Assert.Equal("h", second.Variable.Id);
      var lastGroup = Assert.IsType<QueryExpr.Group>(Assert.Single(second.Body));
      Assert.Equal("h", Name(lastGroup.Key));
      // A continuation's span starts at its into keyword and covers its own body up to the end of
      // the query.
      Assert.Equal("into h group h by h", Text(source, second));
    }

    [Fact]
    public void QueriesNestInsideQueries()
    {
      // A query appears here as a from source, inside parentheses in a let value, and as the
      // selected expression.
      var source = Source("from x in from y in ys select y let n = (from z in x select z).Count() select from w in n select w");
      var query = Query(source);

      // The inner query from y in ys select y ends at its select, so the let and the final select
      // belong to the outer query.
      var inner = Assert.IsType<Expr.Query>(Assert.IsType<QueryExpr.From>(query.From).Source);
      Assert.Equal("y", Assert.IsType<QueryExpr.From>(inner.From).Variable.Id);
      Assert.Equal("y", Name(Assert.IsType<QueryExpr.Select>(Assert.Single(inner.Body)).Selected));

      // The outer body holds only the let and the select whose expression is the third query.
      Assert.Equal(2, query.Body.Count);
      var let = Assert.IsType<QueryExpr.Let>(query.Body[0]);
      // (from z in x select z).Count() parses as a call whose target is a member access on the
      // parenthesized query.
      var count = Assert.IsType<Expr.Call>(let.Value);
      var parenthesized = Assert.IsType<Expr.Parenthesized>(Assert.IsType<Expr.Member>(count.Target).Target);
      Assert.Equal("from z in x select z", Text(source, Assert.IsType<Expr.Query>(parenthesized.Inner)));

      var selected = Assert.IsType<Expr.Query>(Assert.IsType<QueryExpr.Select>(query.Body[1]).Selected);
      Assert.Equal("w", Assert.IsType<QueryExpr.From>(selected.From).Variable.Id);

      // A continuation after a nested query's select belongs to the nested query.
      query = Query(Source("from a in b select from c in a select c into d select d"));
      // The outer body holds a single select; the selected query holds select c at index 0 and the
      // into d continuation at index 1.
      var nested = Assert.IsType<Expr.Query>(Assert.IsType<QueryExpr.Select>(Assert.Single(query.Body)).Selected);
      Assert.Equal("d", Assert.IsType<QueryExpr.Into>(nested.Body[1]).Variable.Id);
    }

    [Fact]
    public void ContextualKeywordsAreIdentifiersOutsideQueries()
    {
      // from, select, where and group are used as a local name, an operand, a call target and a
      // member-access target, and each must come back as an ordinary name rather than start a
      // query.
      var source = "class C { void M() { int from = 1; var select = from + 1; where(select); var group = from.Length; } }";
      var statements = Statements(source);
      // Four statements show that none of the words took the following text into a query.
      Assert.Equal(4, statements.Count);

      Assert.Equal("from", Assert.Single(Assert.IsType<Statement.VariableDecl>(statements[0]).Variables).Value.Field0.Id);
      Assert.Equal("select", Assert.Single(Assert.IsType<Statement.VariableDecl>(statements[1]).Variables).Value.Field0.Id);
      var plus = Assert.IsType<Expr.Binary>(Initializer(statements[1]));
      Assert.Equal("from", Name(plus.Left));

      var call = Assert.IsType<Expr.Call>(Assert.IsType<Statement.Expression>(statements[2]).Expr);
      Assert.Equal("where", Name(call.Target));
      Assert.Equal("select", Name(Assert.Single(call.Args).Value));

      var member = Assert.IsType<Expr.Member>(Initializer(statements[3]));
      Assert.Equal("from", Name(member.Target));
    }

    [Fact]
    public void QueryAfterSkippedTextIsRecognizedWhole()
    {
      // Recovery looks for the next statement with the recognizer forms of the query rules, so
      // every clause has to be recognized for the skipped text to stop right before "var".
      var query = "from int x in xs from y in ys let z = x where z > 1 join Foo w in ws on z equals w into g"
        + " join v in vs on x equals v orderby z descending, y select z into r group r by r.Key into s select s";
      // The @ makes the first statement unparseable, so recovery skips text and the declaration
      // holding the query follows the skipped part.
      var source = "class C { void M() { @ var q = " + query + "; } }";
      var statements = Statements(source);
      // Only the skipped text and the full declaration remain, and the error text is "@ " with its
      // trailing space.
      Assert.Equal(2, statements.Count);

      var error = Assert.IsType<Statement.Error>(statements[0]);
      Assert.Equal("@ ", error.Text);
      var parsed = Assert.IsType<Expr.Query>(Initializer(statements[1]));
      Assert.Equal(query, Text(source, parsed));
      // Eight body entries: the second from, let, where, the JoinInto, the Join, orderby, select
      // and the Into continuation, which holds the group and its own into.
      Assert.Equal(8, parsed.Body.Count);
    }

    [Fact]
    public void QueryWithoutSelectOrGroupFails()
    {
      // In a method body the statement is recovered as an error and the next one still parses.
      var statements = Statements("class C { void M() { var q = from x in xs where x > 1; var r = 1; } }");
      // Without select or group the declaration cannot end at the semicolon. The error text starts
      // with the declaration, and var r = 1; after it still parses as a declaration.
      Assert.StartsWith("var q = from x in xs", Assert.IsType<Statement.Error>(statements[0]).Text);
      Assert.Equal("r", Assert.Single(Assert.IsType<Statement.VariableDecl>(statements.Last()).Variables).Value.Field0.Id);

      // In a field initializer the parse fails where a select or group clause was looked for.
      var source = "class C { object q = from x in xs orderby x descending; }";
      var parser = new Parser();
      // Parse returns None for the whole source.
      Assert.IsType<option<CompilationUnit>.None>(parser.Parse(new SourceSnapshot(source)));
      var rollback = parser.GetMaxRollbackPosAndIds();
      // Field0 of the result must equal the position of the semicolon, where the query stopped.
      Assert.Equal(source.IndexOf(';'), rollback.Field0);
      // selectOrGroupClause, groupClause, selectClause, queryBodyClause, orderbyClause, joinClause,
      // whereClause, letClause and fromClause.
      Assert.Equal(new[] { 170, 171, 172, 175, 179, 180, 181, 182, 184 }, rollback.Field1.OrderBy(id => id));
    }
  }
}
