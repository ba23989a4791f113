/*
 * Checks the statement grammar by parsing snippets as a method body through Body, then matching
 * node types, their parts and their spans against the source. Besides each statement kind, several
 * tests cover recovery: an unparseable statement becomes a Statement.Error holding the skipped
 * text, and parsing goes on at the next statement, also inside blocks, switch sections and nested
 * bodies. One test runs the parser on a task with a time limit, so a parse that does not finish
 * within thirty seconds fails the test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CSharpParser;
using Nemerle.Peg;
using static CSharpParser.Tests.Parsing;

namespace CSharpParser.Tests
{
  public class StatementTests
  {
    [Fact]
    public void ParsesMethodBodyStatementsAndRecoversFromAnUnparseableOne()
    {
      // The line total = total + has no right operand, so it and its line break become an Error,
      // and return total; still parses on its own.
      var (source, body) = Body(@"
var total = 0;
foreach (int n in numbers)
{
  if (n < 0) continue;
  total += n;
}
total = total +
return total;");
      // The four types in this order show that recovery made exactly one error and went on at the
      // return.
      Assert.Equal(
        new[] { typeof(Statement.VariableDecl), typeof(Statement.Foreach), typeof(Statement.Error), typeof(Statement.Return) },
        body.Select(s => s.GetType()));

      var loop = (Statement.Foreach)body[1];
      Assert.Equal("int", Assert.IsType<Expr.PredefinedType>(loop.VariableType).Keyword);
      Assert.Equal("n", loop.Variable.Id);
      Assert.Equal("numbers", Name(loop.Collection));
      var loopBody = Assert.IsType<Statement.Block>(loop.Body).Statements;
      Assert.IsType<Statement.Continue>(Assert.IsType<Statement.If>(loopBody[0]).Then);
      Assert.Equal("+=", Assert.IsType<Expr.Assign>(Assert.IsType<Statement.Expression>(loopBody[1]).Expr).Op.Id);

      var error = (Statement.Error)body[2];
      // The expected text ends with the line break found in source, which Newline picks as either
      // "\r\n" or "\n".
      Assert.Equal("total = total +" + Newline(source), error.Text);
      // The error's span covers exactly the text it stores.
      Assert.Equal(error.Text, Text(source, error));
      Assert.Equal(244, error.RuleId);
      Assert.Equal("total", Name(((Statement.Return)body[3]).Value));
    }

    [Fact]
    public void ParsesLocalDeclarations()
    {
      // Five statements on one line: a typed declaration, var with two declarators, a const
      // declaration, a labeled declaration and an array initializer.
      var (source, body) = Body("int x = 1; var y = 2, z; const long K = 3, L = 4; lbl: string s; int[] a = { 1, 2 };");

      var typed = Assert.IsType<Statement.VariableDecl>(body[0]);
      Assert.Equal("int", Assert.IsType<Expr.PredefinedType>(typed.VariableType).Keyword);
      // A declaration's text includes its closing semicolon.
      Assert.Equal("int x = 1;", Text(source, typed));

      var implicitlyTyped = Assert.IsType<Statement.VariableDecl>(body[1]);
      // var is represented by a null VariableType rather than a type node.
      Assert.Null(implicitlyTyped.VariableType);
      Assert.Equal(new[] { "y", "z" }, implicitlyTyped.Variables.Select(v => v.Value.Field0.Id));
      Assert.IsType<VariableInitializer.Simple>(implicitlyTyped.Variables[0].Value.Field1);
      // A declarator without an equals sign has a null Field1.
      Assert.Null(implicitlyTyped.Variables[1].Value.Field1);

      var constants = Assert.IsType<Statement.ConstantDecl>(body[2]);
      Assert.Equal("long", Assert.IsType<Expr.PredefinedType>(constants.ConstantType).Keyword);
      Assert.Equal(new[] { "K", "L" }, constants.Constants.Select(c => c.Value.Field0.Id));
      // The second constant's initializer is the integer literal whose Digits is "4".
      Assert.Equal("4", Assert.IsType<Literal.Integer>(Assert.IsType<Expr.LiteralExpr>(constants.Constants[1].Value.Field1).Value).Digits);
      Assert.Equal("const long K = 3, L = 4;", Text(source, constants));

      // lbl: becomes a Labeled node whose Body is the declaration that follows it.
      var labeled = Assert.IsType<Statement.Labeled>(body[3]);
      Assert.Equal("lbl", labeled.Label.Id);
      Assert.Equal("s", Assert.Single(Assert.IsType<Statement.VariableDecl>(labeled.Body).Variables).Value.Field0.Id);

      var array = Assert.Single(Assert.IsType<Statement.VariableDecl>(body[4]).Variables).Value;
      // The braced initializer { 1, 2 } parses as Complex with two items.
      Assert.Equal(2, Assert.IsType<VariableInitializer.Complex>(array.Field1).Items.Count);
    }

    [Fact]
    public void ParsesBlocksEmptyAndExpressionStatements()
    {
      var (source, body) = Body("{ ; { } } ; f(1, 2); i++; alias::N.M(); x.y = 3;");

      // The outer block holds an empty statement and an empty nested block; the semicolon after
      // the block is a separate Empty statement.
      var block = Assert.IsType<Statement.Block>(body[0]);
      Assert.IsType<Statement.Empty>(block.Statements[0]);
      Assert.Empty(Assert.IsType<Statement.Block>(block.Statements[1]).Statements);
      Assert.Equal("{ ; { } }", Text(source, block));
      Assert.IsType<Statement.Empty>(body[1]);

      Assert.Equal(2, Assert.IsType<Expr.Call>(Assert.IsType<Statement.Expression>(body[2]).Expr).Args.Count);
      // i++ parses as a Postfix expression with the operator "++".
      Assert.Equal("++", Assert.IsType<Expr.Postfix>(Assert.IsType<Statement.Expression>(body[3]).Expr).Op.Id);
      // "::" is not read as a label.
      Assert.IsType<Expr.Call>(Assert.IsType<Statement.Expression>(body[4]).Expr);
      // An expression statement's text includes its semicolon.
      Assert.Equal("x.y = 3;", Text(source, body[5]));
    }

    [Fact]
    public void ParsesIfAndSwitch()
    {
      // The snippet has five lines, but the body holds six entries, because the third line is an
      // if followed by a separate call to elsewhere.
      var (source, body) = Body(@"
if (a) b(); else if (c) d(); else { }
if (a) if (b) c(); else d();
if (a) x(); elsewhere();
switch (k) { case 1: case A.B: f(); break; default: goto case 1; }
switch (k) { }");

      // else if is an If whose Else is another If, which ends in a block.
      var chain = Assert.IsType<Statement.If>(body[0]);
      Assert.Equal("a", Name(chain.Condition));
      var elseIf = Assert.IsType<Statement.If>(chain.Else);
      Assert.IsType<Statement.Block>(elseIf.Else);
      Assert.Equal("if (a) b(); else if (c) d(); else { }", Text(source, chain));

      // The else belongs to the nearest if.
      var outer = Assert.IsType<Statement.If>(body[1]);
      Assert.Null(outer.Else);
      Assert.IsType<Statement.Expression>(Assert.IsType<Statement.If>(outer.Then).Else);

      // "else" must end as a word.
      Assert.Null(Assert.IsType<Statement.If>(body[2]).Else);
      // Since else was not taken from elsewhere, elsewhere(); parses as the next statement, at
      // index 3.
      Assert.Equal("elsewhere", Name(Assert.IsType<Expr.Call>(Assert.IsType<Statement.Expression>(body[3]).Expr).Target));

      var cases = Assert.IsType<Statement.Switch>(body[4]);
      Assert.Equal("k", Name(cases.Expr));
      // The stacked labels case 1: and case A.B: each count as a section, so there are three. The
      // first has an empty body, and the statements follow the last label.
      Assert.Equal(3, cases.Sections.Count);
      var first = Assert.IsType<SwitchCaseEntry.Case>(cases.Sections[0]);
      Assert.Empty(first.Body);
      var second = Assert.IsType<SwitchCaseEntry.Case>(cases.Sections[1]);
      Assert.IsType<Expr.Member>(second.Value);
      Assert.Equal(new[] { typeof(Statement.Expression), typeof(Statement.Break) }, second.Body.Select(s => s.GetType()));
      var fallback = Assert.IsType<SwitchCaseEntry.Default>(cases.Sections[2]);
      // goto case 1; under default comes back as a GotoCase.
      Assert.IsType<Statement.GotoCase>(Assert.Single(fallback.Body));
      Assert.Equal("switch (k) { case 1: case A.B: f(); break; default: goto case 1; }", Text(source, cases));

      // An empty switch has no sections.
      Assert.Empty(Assert.IsType<Statement.Switch>(body[5]).Sections);
    }

    [Fact]
    public void ParsesLoops()
    {
      var (source, body) = Body(@"
while (x > 0) x--;
do x++; while (x < 10);
for (int i = 0, j = 1; i < j; i++, j--) f();
for (i = 0, j = 0; ; ) ;
for (;;) { break; }
foreach (var item in items) { }
foreach (List<int> row in rows) ;");

      var whileLoop = Assert.IsType<Statement.While>(body[0]);
      Assert.Equal(">", Assert.IsType<Expr.Binary>(whileLoop.Condition).Op.Id);
      Assert.IsType<Statement.Expression>(whileLoop.Body);

      var doLoop = Assert.IsType<Statement.DoWhile>(body[1]);
      Assert.IsType<Statement.Expression>(doLoop.Body);
      Assert.Equal("<", Assert.IsType<Expr.Binary>(doLoop.Condition).Op.Id);
      Assert.Equal("do x++; while (x < 10);", Text(source, doLoop));

      // A for with declared variables keeps them in Declaration and leaves Initializers empty;
      // body[3] shows the reverse, with assignments and a null Declaration.
      var declared = Assert.IsType<Statement.For>(body[2]);
      Assert.Equal(new[] { "i", "j" }, declared.Declaration.Variables.Select(v => v.Value.Field0.Id));
      Assert.Empty(declared.Initializers);
      Assert.IsType<Expr.Binary>(declared.Condition);
      // Both iterators are kept in order as Postfix expressions.
      Assert.Equal(new[] { "++", "--" }, declared.Iterators.Select(e => Assert.IsType<Expr.Postfix>(e).Op.Id));
      Assert.Equal("for (int i = 0, j = 1; i < j; i++, j--) f();", Text(source, declared));

      var assigned = Assert.IsType<Statement.For>(body[3]);
      Assert.Null(assigned.Declaration);
      Assert.Equal(2, assigned.Initializers.Count);
      Assert.All(assigned.Initializers, e => Assert.IsType<Expr.Assign>(e));
      // An omitted condition is null and omitted iterators are an empty list; the lone semicolon
      // body is Empty.
      Assert.Null(assigned.Condition);
      Assert.Empty(assigned.Iterators);
      Assert.IsType<Statement.Empty>(assigned.Body);

      var forever = Assert.IsType<Statement.For>(body[4]);
      Assert.Null(forever.Declaration);
      Assert.Empty(forever.Initializers);
      Assert.Null(forever.Condition);
      Assert.IsType<Statement.Break>(Assert.Single(Assert.IsType<Statement.Block>(forever.Body).Statements));

      var implicitlyTyped = Assert.IsType<Statement.Foreach>(body[5]);
      // foreach over var has a null VariableType, like var in a local declaration.
      Assert.Null(implicitlyTyped.VariableType);
      Assert.Equal("item", implicitlyTyped.Variable.Id);
      Assert.Equal("items", Name(implicitlyTyped.Collection));

      var typed = Assert.IsType<Statement.Foreach>(body[6]);
      // List<int> parses as a GenericType whose Target is the name List.
      Assert.Equal("List", Name(Assert.IsType<Expr.GenericType>(typed.VariableType).Target));
      Assert.Equal("row", typed.Variable.Id);
    }

    [Fact]
    public void ParsesJumps()
    {
      var (source, body) = Body("break; continue; goto done; goto case 2; goto default; return; return-1; throw; throw new E(); yield return x; yield break;");

      // return-1 with no space still splits into return and a prefix minus, so there are eleven
      // statements of these types.
      Assert.Equal(
        new[]
        {
          typeof(Statement.Break), typeof(Statement.Continue), typeof(Statement.Goto), typeof(Statement.GotoCase),
          typeof(Statement.GotoDefault), typeof(Statement.Return), typeof(Statement.Return), typeof(Statement.Throw),
          typeof(Statement.Throw), typeof(Statement.YieldReturn), typeof(Statement.YieldBreak),
        },
        body.Select(s => s.GetType()));
      Assert.Equal("done", ((Statement.Goto)body[2]).Label.Id);
      Assert.IsType<Expr.LiteralExpr>(((Statement.GotoCase)body[3]).Value);
      // A bare return or throw has a null Value.
      Assert.Null(((Statement.Return)body[5]).Value);
      Assert.Equal("-", Assert.IsType<Expr.Prefix>(((Statement.Return)body[6]).Value).Op.Id);
      Assert.Null(((Statement.Throw)body[7]).Value);
      Assert.IsType<Expr.NewObject>(((Statement.Throw)body[8]).Value);
      Assert.Equal("x", Name(((Statement.YieldReturn)body[9]).Value));
      // The text of goto default; and yield return x; covers both keywords and the semicolon.
      Assert.Equal("goto default;", Text(source, body[4]));
      Assert.Equal("yield return x;", Text(source, body[9]));
    }

    [Fact]
    public void ParsesTryWithCatchesAndFinally()
    {
      var (source, body) = Body(@"
try { a(); } catch { b(); }
try { } catch (IOException) { } catch (System.Exception e) { throw; } finally { c(); }
try { } finally { }");

      var bare = Assert.IsType<Statement.Try>(body[0]);
      Assert.IsType<Statement.Expression>(Assert.Single(Assert.IsType<Statement.Block>(bare.Body).Statements));
      var anyException = Assert.IsType<TryCatchEntry.Catch>(Assert.Single(bare.Catches));
      // A catch without parentheses has a null ExceptionType and a null Variable.
      Assert.Null(anyException.ExceptionType);
      Assert.Null(anyException.Variable);
      Assert.Single(Assert.IsType<Statement.Block>(anyException.Body).Statements);
      Assert.Null(bare.Finally);
      Assert.Equal("catch { b(); }", Text(source, anyException));

      var full = Assert.IsType<Statement.Try>(body[1]);
      Assert.Equal(2, full.Catches.Count);
      var unnamed = Assert.IsType<TryCatchEntry.Catch>(full.Catches[0]);
      // catch (IOException) has a type but a null Variable.
      Assert.Equal("IOException", Name(unnamed.ExceptionType));
      Assert.Null(unnamed.Variable);
      var named = Assert.IsType<TryCatchEntry.Catch>(full.Catches[1]);
      // System.Exception is a member access whose Name part is Exception.
      Assert.Equal("Exception", Name(Assert.IsType<Expr.Member>(named.ExceptionType).Name));
      Assert.Equal("e", named.Variable.Id);
      Assert.IsType<Statement.Throw>(Assert.Single(Assert.IsType<Statement.Block>(named.Body).Statements));
      Assert.Single(Assert.IsType<Statement.Block>(full.Finally).Statements);

      var onlyFinally = Assert.IsType<Statement.Try>(body[2]);
      // A try with only a finally has empty Catches and a non-null Finally.
      Assert.Empty(onlyFinally.Catches);
      Assert.NotNull(onlyFinally.Finally);
    }

    [Fact]
    public void ParsesStatementsWithABody()
    {
      var (source, body) = Body(@"
checked { x++; }
unchecked { }
lock (this) f();
using (var s = Open()) { }
using (Stream s = Open(), t = Open()) ;
using (Open()) using (other) ;
unsafe { int* p = null; }
fixed (char* p = s, q = t) *p = 'a';");

      // checked and unchecked each wrap their block as Body.
      Assert.Single(Assert.IsType<Statement.Block>(Assert.IsType<Statement.Checked>(body[0]).Body).Statements);
      Assert.Empty(Assert.IsType<Statement.Block>(Assert.IsType<Statement.Unchecked>(body[1]).Body).Statements);

      var locked = Assert.IsType<Statement.Lock>(body[2]);
      Assert.IsType<Expr.This>(locked.Target);
      Assert.IsType<Statement.Expression>(locked.Body);
      Assert.Equal("lock (this) f();", Text(source, locked));

      var implicitResource = Assert.IsType<Statement.Using>(body[3]);
      // using with a declaration leaves Resource null; with an expression, Declaration is null
      // instead.
      Assert.Null(implicitResource.Resource);
      Assert.Null(implicitResource.Declaration.VariableType);
      Assert.Equal("s", Assert.Single(implicitResource.Declaration.Variables).Value.Field0.Id);

      var typedResources = Assert.IsType<Statement.Using>(body[4]);
      // The typed using keeps Stream once for both declarators s and t.
      Assert.Equal("Stream", Name(typedResources.Declaration.VariableType));
      Assert.Equal(2, typedResources.Declaration.Variables.Count);

      var expressionResource = Assert.IsType<Statement.Using>(body[5]);
      Assert.Null(expressionResource.Declaration);
      Assert.IsType<Expr.Call>(expressionResource.Resource);
      // The inner using (other) is the Body of the first using.
      Assert.Equal("other", Name(Assert.IsType<Statement.Using>(expressionResource.Body).Resource));

      var unsafeBlock = Assert.IsType<Statement.Block>(Assert.IsType<Statement.UnSafe>(body[6]).Body);
      // int* parses as a SpecifiedType.
      Assert.IsType<Expr.SpecifiedType>(Assert.IsType<Statement.VariableDecl>(Assert.Single(unsafeBlock.Statements)).VariableType);

      var pinned = Assert.IsType<Statement.Fixed>(body[7]);
      // fixed keeps both declarators, and its body is the assignment through the pointer.
      Assert.Equal(new[] { "p", "q" }, pinned.Declaration.Variables.Select(v => v.Value.Field0.Id));
      Assert.IsType<Expr.Assign>(Assert.IsType<Statement.Expression>(pinned.Body).Expr);
    }

    [Fact]
    public void ReadsWordsThatBeginWithAStatementKeywordAsNames()
    {
      // Each call or assignment starts with a statement keyword followed by more letters, so every
      // keyword match has to end as a whole word for these to read as expressions.
      var (_, body) = Body("iffy(); dox(); forx(); foreachItem(); whileLoop(); switchy(); breakpoint(); continued(); gotoX(); returned = 1; throwIt(); tryParse(); checkedValue++; lockObj.Enter(); usingX(); unsafeCall(); fixedSize = 1; yieldValue = 1; constant = 1; varName = 1; variable v;");

      Assert.All(body.Take(body.Count - 1), s => Assert.IsType<Statement.Expression>(s));
      // variable v; begins with the letters of var but is a declaration whose type is the name
      // variable.
      Assert.Equal("variable", Name(Assert.IsType<Statement.VariableDecl>(body[body.Count - 1]).VariableType));
    }

    [Theory]
    [InlineData("@@ ")]
    [InlineData("@@ \"}\" ")]
    [InlineData("@@ { c(); ## } ")]
    public void SkipsAnUnparseableStatementIntoAnError(string bad)
    {
      // bad carries its own trailing space, so the error text equals it exactly: "@@ " alone, with
      // a string literal holding a brace, or with a block holding another bad token.
      var (source, body) = Body("a(); " + bad + "b();");

      // The brace inside the string literal does not end the skipped text, and the braced block is
      // skipped whole, so b(); is still the third statement.
      Assert.Equal(3, body.Count);
      Assert.IsType<Statement.Expression>(body[0]);
      var error = Assert.IsType<Statement.Error>(body[1]);
      Assert.Equal(bad, error.Text);
      Assert.Equal(bad, Text(source, error));
      Assert.Equal("b", Name(Assert.IsType<Expr.Call>(Assert.IsType<Statement.Expression>(body[2]).Expr).Target));
    }

    [Fact]
    public void FinishesRecoveryOverManyUnclosedBlocks()
    {
      // Each '{' below lacks its '}', so each enclosing recovery meets the inner blocks again.
      var source = "class C { void M() { a(); " + string.Concat(Enumerable.Repeat("@@ f(x => { ## ); ", 40)) + "b(); } }";
      // The parse runs on a thread-pool task, so the Wait below can fail the test after thirty
      // seconds instead of blocking it.
      var parse = Task.Run(() => new Parser().Parse(new SourceSnapshot(source)));
      // Only completion within the limit is checked, not the parse result.
      Assert.True(parse.Wait(TimeSpan.FromSeconds(30)));
    }

    [Fact]
    public void ReadsAgainTheStatementsInsideAFailedOneWhereRecoveryStops()
    {
      // The do loop fails at its condition; recovery stops at the for loop it held.
      var (_, body) = Body("do for (;;) x(); while (##);");
      // The error covers only "do ", and the for loop inside it is read again as the next
      // statement.
      Assert.Equal("do ", Assert.IsType<Statement.Error>(body[0]).Text);
      Assert.IsType<Statement.Expression>(Assert.IsType<Statement.For>(body[1]).Body);

      // The statement fails after its lambdas; recovery stops at the first lambda's block.
      (_, body) = Body("return F(() => { return 1; }, () => { x(); }) ## ;");
      // body[1] is the first lambda's block, now a statement of the method body, holding return
      // 1;.
      Assert.IsType<Statement.Return>(Assert.Single(Assert.IsType<Statement.Block>(body[1]).Statements));

      (_, body) = Body("new A(() => { new B(); }, () => { x(); }) ## ;");
      // The same holds for an expression statement: the first lambda's block is read again and
      // holds new B();.
      var created = Assert.IsType<Statement.Expression>(Assert.Single(Assert.IsType<Statement.Block>(body[1]).Statements));
      Assert.IsType<Expr.NewObject>(created.Expr);
    }

    [Fact]
    public void RecoversInsideNestedBlocksAndSwitchSections()
    {
      var (_, body) = Body(@"
if (c) { x(); @@ }
while (c) { { ## } y(); }
switch (k) { case 1: f(); %% default: z(); }
done();");

      // Errors in an if block, in a nested block and in a switch section stay inside their
      // container, so the method body still has four statements.
      Assert.Equal(4, body.Count);
      var then = Assert.IsType<Statement.Block>(Assert.IsType<Statement.If>(body[0]).Then).Statements;
      // "@@ " before the closing brace is the second statement of the then block.
      Assert.Equal("@@ ", Assert.IsType<Statement.Error>(then[1]).Text);

      var loop = Assert.IsType<Statement.Block>(Assert.IsType<Statement.While>(body[1]).Body).Statements;
      // "## " fills the inner block alone, and y(); after that block is still read in the while
      // body.
      Assert.Equal("## ", Assert.IsType<Statement.Error>(Assert.Single(Assert.IsType<Statement.Block>(loop[0]).Statements)).Text);
      Assert.IsType<Statement.Expression>(loop[1]);

      var sections = Assert.IsType<Statement.Switch>(body[2]).Sections;
      Assert.Equal(2, sections.Count);
      // Skipping stops where a switch section starts.
      var first = Assert.IsType<SwitchCaseEntry.Case>(sections[0]).Body;
      Assert.IsType<Statement.Expression>(first[0]);
      Assert.Equal("%% ", Assert.IsType<Statement.Error>(first[1]).Text);
      // The default section still parses with its single call.
      Assert.IsType<Statement.Expression>(Assert.Single(Assert.IsType<SwitchCaseEntry.Default>(sections[1]).Body));

      Assert.IsType<Statement.Expression>(body[3]);
    }

    /// <summary>Parses the statements as the body of a method and returns the source and the body's statements.</summary>
    private static (string Source, IReadOnlyList<Statement> Statements) Body(string statements)
    {
      // The statements sit between newlines inside M, and the full source is returned with the
      // list so tests can compare spans through Text.
      var source = "class C { void M() {\n" + statements + "\n} }";
      var type = Assert.IsType<NamespaceNode.TypeDeclaration>(Assert.Single(Parse(source).Members));
      var method = Assert.IsType<TypeMember.Method>(Assert.Single(Assert.IsType<TypeDeclaration.Class>(type.Declaration).Members));
      return (source, Assert.IsType<Statement.Block>(method.Body).Statements);
    }

    /// <summary>
    /// A verbatim snippet carries the line ending of the source it is written in; this returns
    /// whichever one the source uses.
    /// </summary>
    private static string Newline(string source) => source.Contains("\r\n") ? "\r\n" : "\n";

    /// <summary>
    /// Reads the identifier of a simple name reference; any other expression kind fails.
    /// </summary>
    private static string Name(Expr expr) => Assert.IsType<Expr.Ref>(expr).Id.Id;
  }
}
