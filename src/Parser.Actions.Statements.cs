/*
 * Semantic actions that turn the parts matched by the statement rules into syntax tree nodes. Each
 * method receives the tokens, sub-nodes and options of one rule or alternative and returns a node,
 * a list, or a value that a later action unpacks. Optional parts arrive as option values and
 * become null or an empty list here, so the nodes built in this file hold no options. Keyword and
 * punctuation tokens are accepted and dropped. The calling rules set the locations, except for the
 * error node from statementRecovery.
 */
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;
using System.Collections.Generic;

namespace CSharpParser
{
  public partial class Parser
  {
    // Wrappers whose rule only picks an alternative or renames its part pass the part on.

    private Statement statement(Statement st) => st;
    private Statement embeddedStatement(Statement st) => st;
    private Statement selectionStatement(Statement st) => st;
    private Statement iterationStatement(Statement st) => st;
    private Statement jumpStatement(Statement st) => st;
    private Statement gotoStatement(Statement st) => st;
    private Statement yieldStatement(Statement st) => st;
    private Expr booleanExpression(Expr expr) => expr;
    private Expr forCondition(Expr expr) => expr;
    private Expr statementExpression(Expr expr) => expr;
    private Expr constantExpression(Expr expr) => expr;
    private list<Expr> forIterator(list<Expr> exprs) => exprs;

    // Local declarations.

    /// <summary>None stands for "var".</summary>
    private option<Expr> localVariableType(option<Expr> type) => type;

    /// <summary>
    /// The "var" keyword becomes None; localVariableDeclaration and foreachStatement then store a
    /// null type, so a null type in those nodes means "var" was written.
    /// </summary>
    private option<Expr> localVariableType_var(NToken _var) => option<Expr>.None._N_constant_object;

    private option<Expr> localVariableType_any(Expr type) => new option<Expr>.Some(type);

    private VToken<Tuple<Identifier, VariableInitializer>> variableDeclarator(Identifier name, option<Tuple<NToken, VariableInitializer>> initializer)
    {
      // Field0 of the initializer pair is the '=' token and Field1 the initializer. "x" gives (x,
      // null) and "x = 1" gives (x, the initializer of 1).
      VariableInitializer value = initializer is option<Tuple<NToken, VariableInitializer>>.Some some ? some.Value.Field1 : null;
      return new VToken<Tuple<Identifier, VariableInitializer>>(new Tuple<Identifier, VariableInitializer>(name, value));
    }

    /// <summary>
    /// Each item of rest is a comma token with the declarator after it. The commas are dropped and
    /// the order is kept, so "a, b = 2, c" yields [a, b, c].
    /// </summary>
    private list<VToken<Tuple<Identifier, VariableInitializer>>> variableDeclarators(VToken<Tuple<Identifier, VariableInitializer>> first, List<Tuple<NToken, VToken<Tuple<Identifier, VariableInitializer>>>> rest)
    {
      var items = new List<VToken<Tuple<Identifier, VariableInitializer>>> { first };
      foreach (var item in rest)
        items.Add(item.Field1);
      return new list<VToken<Tuple<Identifier, VariableInitializer>>>(items);
    }

    private Statement localVariableDeclaration(option<Expr> type, list<VToken<Tuple<Identifier, VariableInitializer>>> variables)
    {
      // A None type, that is "var", is stored as null. Any other type is unwrapped and stored as
      // it is.
      return new Statement.VariableDecl(type is option<Expr>.Some some ? some.Value : null, variables);
    }

    private VToken<Tuple<Identifier, Expr>> constantDeclarator(Identifier name, NToken _eq, Expr value)
    {
      return new VToken<Tuple<Identifier, Expr>>(new Tuple<Identifier, Expr>(name, value));
    }

    private list<VToken<Tuple<Identifier, Expr>>> constantDeclarators(VToken<Tuple<Identifier, Expr>> first, List<Tuple<NToken, VToken<Tuple<Identifier, Expr>>>> rest)
    {
      var items = new List<VToken<Tuple<Identifier, Expr>>> { first };
      foreach (var item in rest)
        items.Add(item.Field1);
      return new list<VToken<Tuple<Identifier, Expr>>>(items);
    }

    /// <summary>
    /// The "const" token is dropped. Unlike a local variable, a constant's type comes as a plain
    /// Expr, never as an option, so it is never null for "var".
    /// </summary>
    private Statement localConstantDeclaration(NToken _const, Expr type, list<VToken<Tuple<Identifier, Expr>>> constants)
    {
      return new Statement.ConstantDecl(type, constants);
    }

    /// <summary>The declaration itself; its rule stretches its location over the semicolon.</summary>
    private Statement declarationStatement(Statement declaration, NToken _semicolon) => declaration;

    // Simple statements.

    private Statement emptyStatement(NToken _semicolon) => new Statement.Empty();

    private Statement expressionStatement(Expr expr, NToken _semicolon) => new Statement.Expression(expr);

    private Statement labeledStatement(Identifier label, NToken _colon, Statement body) => new Statement.Labeled(label, body);

    private Statement block(NToken _lbrace, option<list<Statement>> statements, NToken _rbrace)
    {
      // "{ }" gets an empty list, not null, so a block's statement list can be walked without a
      // null test.
      return new Statement.Block(statements is option<list<Statement>>.Some some ? some.Value : new list<Statement>(new Statement[0]));
    }

    private list<Statement> statementList(List<Statement> statements) => new list<Statement>(statements);

    /// <summary>
    /// The error statement for the text [start, end) that recovery skipped; no rule locates it, so
    /// it gets its location here.
    /// </summary>
    private Statement statementRecovery(int start, int end, int ruleId)
    {
      // Substring takes a length, hence end - start. For start 10 and end 14 the node holds the
      // four skipped characters. Substring throws when end is below start or beyond the text.
      var error = new Statement.Error(_parsingSource.Text.Substring(start, end - start), ruleId);
      error.Location = new Location(_parsingSource, start, end);
      return error;
    }

    // Selection.

    private Statement ifStatement(NToken _if, NToken _lparen, Expr condition, NToken _rparen, Statement then, option<Tuple<NToken, Statement>> elsePart)
    {
      // Without an else part the node's else branch is null. With one, Field1 of the pair is the
      // statement, and Field0 is the "else" token, which is dropped.
      return new Statement.If(condition, then, elsePart is option<Tuple<NToken, Statement>>.Some some ? some.Value.Field1 : null);
    }

    /// <summary>None stands for "default".</summary>
    private option<Expr> switchLabel_case(NToken _case, Expr value, NToken _colon) => new option<Expr>.Some(value);

    private option<Expr> switchLabel_default(NToken _default, NToken _colon) => option<Expr>.None._N_constant_object;

    /// <summary>
    /// A section has one label. Some becomes a Case entry with its value, and None, which is
    /// "default", becomes a Default entry.
    /// </summary>
    private SwitchCaseEntry switchSection(option<Expr> label, option<list<Statement>> statements)
    {
      // A label with no statements after it gets an empty body, not null.
      list<Statement> body = statements is option<list<Statement>>.Some some ? some.Value : new list<Statement>(new Statement[0]);
      if (label is option<Expr>.Some value)
        return new SwitchCaseEntry.Case(value.Value, body);
      return new SwitchCaseEntry.Default(body);
    }

    private list<SwitchCaseEntry> switchSections(List<SwitchCaseEntry> sections) => new list<SwitchCaseEntry>(sections);

    private Statement switchStatement(NToken _switch, NToken _lparen, Expr expr, NToken _rparen, NToken _lbrace, option<list<SwitchCaseEntry>> sections, NToken _rbrace)
    {
      // "switch (x) { }" has no sections and gets an empty list.
      return new Statement.Switch(expr, sections is option<list<SwitchCaseEntry>>.Some some ? some.Value : new list<SwitchCaseEntry>(new SwitchCaseEntry[0]));
    }

    // Iteration.

    private Statement whileStatement(NToken _while, NToken _lparen, Expr condition, NToken _rparen, Statement body)
    {
      return new Statement.While(condition, body);
    }

    private Statement doStatement(NToken _do, Statement body, NToken _while, NToken _lparen, Expr condition, NToken _rparen, NToken _semicolon)
    {
      return new Statement.DoWhile(body, condition);
    }

    /// <summary>A declaration statement or a list of expressions (list&lt;Expr&gt;).</summary>
    private object forInitializer(object init) => init;

    /// <summary>
    /// Only a VariableDecl survives in forStatement. Any other Statement passed here is dropped
    /// there by the "as" cast.
    /// </summary>
    private object forInitializer_var(Statement declaration) => declaration;

    private object forInitializer_expr(list<Expr> exprs) => exprs;

    private list<Expr> statementExpressionList(Expr first, List<Tuple<NToken, Expr>> rest)
    {
      var items = new List<Expr> { first };
      foreach (var item in rest)
        items.Add(item.Field1);
      return new list<Expr>(items);
    }

    private Statement forStatement(NToken _for, NToken _lparen, option<object> init, NToken _semicolon1, option<Expr> condition, NToken _semicolon2, option<list<Expr>> iterators, NToken _rparen, Statement body)
    {
      // init holds either a Statement from forInitializer_var or a list<Expr> from
      // forInitializer_expr, and each "as" below takes one kind. "for (int i = 0; ...)" gives the
      // declaration and an empty expression list. "for (i = 0, j = 1; ...)" gives a null
      // declaration and two expressions. With no initializer, both fall back to null and the empty
      // list.
      object initValue = init is option<object>.Some someInit ? someInit.Value : null;
      // One empty list stands in for the initializer expressions and for the iterators when either
      // is missing. A missing condition becomes null.
      var empty = new list<Expr>(new Expr[0]);
      return new Statement.For(
        initValue as Statement.VariableDecl,
        initValue as list<Expr> ?? empty,
        condition is option<Expr>.Some someCondition ? someCondition.Value : null,
        iterators is option<list<Expr>>.Some someIterators ? someIterators.Value : empty,
        body);
    }

    private Statement foreachStatement(NToken _foreach, NToken _lparen, option<Expr> type, Identifier variable, NToken _in, Expr collection, NToken _rparen, Statement body)
    {
      // A "var" loop variable arrives as None and is stored as a null type.
      return new Statement.Foreach(type is option<Expr>.Some some ? some.Value : null, variable, collection, body);
    }

    // Jumps.

    private Statement breakStatement(NToken _break, NToken _semicolon) => new Statement.Break();

    private Statement continueStatement(NToken _continue, NToken _semicolon) => new Statement.Continue();

    private Statement gotoStatement_id(NToken _goto, Identifier label, NToken _semicolon) => new Statement.Goto(label);

    private Statement gotoStatement_case(NToken _goto, NToken _case, Expr value, NToken _semicolon) => new Statement.GotoCase(value);

    private Statement gotoStatement_default(NToken _goto, NToken _default, NToken _semicolon) => new Statement.GotoDefault();

    private Statement returnStatement(NToken _return, option<Expr> value, NToken _semicolon)
    {
      // A bare "return;" gives null.
      return new Statement.Return(value is option<Expr>.Some some ? some.Value : null);
    }

    private Statement throwStatement(NToken _throw, option<Expr> value, NToken _semicolon)
    {
      // A bare "throw;", which rethrows inside a catch, gives null.
      return new Statement.Throw(value is option<Expr>.Some some ? some.Value : null);
    }

    private Statement yieldStatement_return(NToken _yield, NToken _return, Expr value, NToken _semicolon) => new Statement.YieldReturn(value);

    private Statement yieldStatement_break(NToken _yield, NToken _break, NToken _semicolon) => new Statement.YieldBreak();

    // try / catch / finally.

    private TryCatchEntry catchClause(NToken _catch, option<Tuple<NToken, Expr, option<Identifier>, NToken>> spec, Statement body)
    {
      // The spec tuple is (the '(' token, the exception type, the optional variable name, the ')'
      // token). "catch (IOException e)" gives both type and name. "catch (IOException)" gives a
      // null name. A bare "catch" gives null for both.
      if (spec is option<Tuple<NToken, Expr, option<Identifier>, NToken>>.Some some)
      {
        Identifier variable = some.Value.Field2 is option<Identifier>.Some name ? name.Value : null;
        return new TryCatchEntry.Catch(some.Value.Field1, variable, body);
      }
      return new TryCatchEntry.Catch(null, null, body);
    }

    private list<TryCatchEntry> catchClauses(List<TryCatchEntry> clauses) => new list<TryCatchEntry>(clauses);

    /// <summary>The finally block; its rule stretches its location over the keyword.</summary>
    private Statement finallyClause(NToken _finally, Statement body) => body;

    /// <summary>
    /// Both try alternatives return the same pair (catch clauses, optional finally), so
    /// tryStatement unpacks them alike. This alternative passes the finally option on unchanged.
    /// </summary>
    private Tuple<list<TryCatchEntry>, option<Statement>> tryStatement_catch(list<TryCatchEntry> clauses, option<Statement> finallyBlock)
    {
      return new Tuple<list<TryCatchEntry>, option<Statement>>(clauses, finallyBlock);
    }

    private Tuple<list<TryCatchEntry>, option<Statement>> tryStatement_finally(Statement finallyBlock)
    {
      // A try with only a finally gets an empty catch list and Some finally.
      return new Tuple<list<TryCatchEntry>, option<Statement>>(new list<TryCatchEntry>(new TryCatchEntry[0]), new option<Statement>.Some(finallyBlock));
    }

    private Statement tryStatement(NToken _try, Statement body, Tuple<list<TryCatchEntry>, option<Statement>> handlers)
    {
      // Field0 is the catch list and Field1 the optional finally block, which is stored as null
      // when absent.
      return new Statement.Try(body, handlers.Field0, handlers.Field1 is option<Statement>.Some some ? some.Value : null);
    }

    // Other statements with a body.

    private Statement checkedStatement(NToken _checked, Statement body) => new Statement.Checked(body);

    private Statement uncheckedStatement(NToken _unchecked, Statement body) => new Statement.Unchecked(body);

    private Statement lockStatement(NToken _lock, NToken _lparen, Expr target, NToken _rparen, Statement body)
    {
      return new Statement.Lock(target, body);
    }

    /// <summary>A declaration statement or an expression.</summary>
    private object resourceAcquisition(object resource) => resource;

    private object resourceAcquisition_var(Statement declaration) => declaration;

    private object resourceAcquisition_expr(Expr expr) => expr;

    private Statement usingStatement(NToken _using, NToken _lparen, object resource, NToken _rparen, Statement body)
    {
      // The resource is a declaration or an expression, and each "as" cast takes one kind and
      // leaves the other null. "using (var s = Open())" fills the first and "using (stream)" the
      // second.
      return new Statement.Using(resource as Statement.VariableDecl, resource as Expr, body);
    }

    private Statement unsafeStatement(NToken _unsafe, Statement body) => new Statement.UnSafe(body);

    private Statement fixedStatement(NToken _fixed, NToken _lparen, Statement declaration, NToken _rparen, Statement body)
    {
      // The cast needs the declaration to be a VariableDecl. Any other Statement makes it throw
      // InvalidCastException.
      return new Statement.Fixed((Statement.VariableDecl)declaration, body);
    }
  }
}
