// TEMPORARY: semantic actions not written yet (Statements); each is replaced by its real
// body in Parser.Actions.Statements.cs and removed from here.
using System.Collections.Generic;
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    private option<Expr> localVariableType(option<Expr> _0) => throw new System.NotImplementedException(); // from Parser.14.cs
    private option<Expr> localVariableType_any(Expr _0) => throw new System.NotImplementedException(); // from Parser.14.cs
    private option<Expr> localVariableType_var(NToken _0) => throw new System.NotImplementedException(); // from Parser.14.cs
    private object resourceAcquisition(object _0) => throw new System.NotImplementedException(); // from Parser.14.cs
    private Statement unsafeStatement(NToken _0, Statement _1) => throw new System.NotImplementedException(); // from Parser.14.cs
    private Statement usingStatement(NToken _0, NToken _1, object _2, NToken _3, Statement _4) => throw new System.NotImplementedException(); // from Parser.14.cs
    private Statement yieldStatement(Statement _0) => throw new System.NotImplementedException(); // from Parser.14.cs
    private Statement yieldStatement_break(NToken _0, NToken _1, NToken _2) => throw new System.NotImplementedException(); // from Parser.14.cs
    private Statement yieldStatement_return(NToken _0, NToken _1, Expr _2, NToken _3) => throw new System.NotImplementedException(); // from Parser.14.cs
    private Statement block(NToken _0, option<list<Statement>> _1, NToken _2) => throw new System.NotImplementedException(); // from Parser.15.cs
    private Statement embeddedStatement(Statement _0) => throw new System.NotImplementedException(); // from Parser.15.cs
    private Statement fixedStatement(NToken _0, NToken _1, Statement _2, NToken _3, Statement _4) => throw new System.NotImplementedException(); // from Parser.15.cs
    private Statement localVariableDeclaration(option<Expr> _0, list<VToken<Tuple<Identifier, VariableInitializer>>> _1) => throw new System.NotImplementedException(); // from Parser.15.cs
    private Statement statement(Statement _0) => throw new System.NotImplementedException(); // from Parser.15.cs
    private list<Statement> statementList(List<Statement> _0) => throw new System.NotImplementedException(); // from Parser.15.cs
    private Statement statementRecovery(int _0, int _1, int _2) => throw new System.NotImplementedException(); // from Parser.15.cs
    private VToken<Tuple<Identifier, VariableInitializer>> variableDeclarator(Identifier _0, option<Tuple<NToken, VariableInitializer>> _1) => throw new System.NotImplementedException(); // from Parser.15.cs
    private list<VToken<Tuple<Identifier, VariableInitializer>>> variableDeclarators(VToken<Tuple<Identifier, VariableInitializer>> _0, List<Tuple<NToken, VToken<Tuple<Identifier, VariableInitializer>>>> _1) => throw new System.NotImplementedException(); // from Parser.15.cs
    private Statement checkedStatement(NToken _0, Statement _1) => throw new System.NotImplementedException(); // from Parser_Statements_Checked.n.cs
    private Statement jumpStatement(Statement _0) => throw new System.NotImplementedException(); // from Parser_Statements_Jump.n.cs
    private Statement returnStatement(NToken _0, option<Expr> _1, NToken _2) => throw new System.NotImplementedException(); // from Parser_Statements_Jump.n.cs
    private Statement throwStatement(NToken _0, option<Expr> _1, NToken _2) => throw new System.NotImplementedException(); // from Parser_Statements_Jump.n.cs
    private Statement lockStatement(NToken _0, NToken _1, Expr _2, NToken _3, Statement _4) => throw new System.NotImplementedException(); // from Parser_Statements_Lock.n.cs
    private object resourceAcquisition_expr(Expr _0) => throw new System.NotImplementedException(); // from Parser_Statements_Lock.n.cs
    private object resourceAcquisition_var(Statement _0) => throw new System.NotImplementedException(); // from Parser_Statements_Lock.n.cs
    private TryCatchEntry catchClause(NToken _0, option<Tuple<NToken, Expr, option<Identifier>, NToken>> _1, Statement _2) => throw new System.NotImplementedException(); // from Parser_Statements_Try.n.cs
    private list<TryCatchEntry> catchClauses(List<TryCatchEntry> _0) => throw new System.NotImplementedException(); // from Parser_Statements_Try.n.cs
    private Statement finallyClause(NToken _0, Statement _1) => throw new System.NotImplementedException(); // from Parser_Statements_Try.n.cs
    private Statement tryStatement(NToken _0, Statement _1, Tuple<list<TryCatchEntry>, option<Statement>> _2) => throw new System.NotImplementedException(); // from Parser_Statements_Try.n.cs
    private Tuple<list<TryCatchEntry>, option<Statement>> tryStatement_catch(list<TryCatchEntry> _0, option<Statement> _1) => throw new System.NotImplementedException(); // from Parser_Statements_Try.n.cs
    private Tuple<list<TryCatchEntry>, option<Statement>> tryStatement_finally(Statement _0) => throw new System.NotImplementedException(); // from Parser_Statements_Try.n.cs
    private Statement uncheckedStatement(NToken _0, Statement _1) => throw new System.NotImplementedException(); // from Parser_Statements_Unchecked.n.cs
    private Expr booleanExpression(Expr _0) => throw new System.NotImplementedException(); // from ParserGenerated.cs
    private Statement doStatement(NToken _0, Statement _1, NToken _2, NToken _3, Expr _4, NToken _5, NToken _6) => throw new System.NotImplementedException(); // from ParserGenerated.cs
    private Expr forCondition(Expr _0) => throw new System.NotImplementedException(); // from ParserGenerated.cs
    private object forInitializer(object _0) => throw new System.NotImplementedException(); // from ParserGenerated.cs
    private object forInitializer_expr(list<Expr> _0) => throw new System.NotImplementedException(); // from ParserGenerated.cs
    private object forInitializer_var(Statement _0) => throw new System.NotImplementedException(); // from ParserGenerated.cs
    private Statement selectionStatement(Statement _0) => throw new System.NotImplementedException(); // from ParserGenerated.cs
    private Expr statementExpression(Expr _0) => throw new System.NotImplementedException(); // from ParserGenerated.cs
    private option<Expr> switchLabel_case(NToken _0, Expr _1, NToken _2) => throw new System.NotImplementedException(); // from ParserGenerated.cs
    private option<Expr> switchLabel_default(NToken _0, NToken _1) => throw new System.NotImplementedException(); // from ParserGenerated.cs
    private SwitchCaseEntry switchSection(option<Expr> _0, option<list<Statement>> _1) => throw new System.NotImplementedException(); // from ParserGenerated.cs
    private list<SwitchCaseEntry> switchSections(List<SwitchCaseEntry> _0) => throw new System.NotImplementedException(); // from ParserGenerated.cs
    private Statement switchStatement(NToken _0, NToken _1, Expr _2, NToken _3, NToken _4, option<list<SwitchCaseEntry>> _5, NToken _6) => throw new System.NotImplementedException(); // from ParserGenerated.cs
    private Statement whileStatement(NToken _0, NToken _1, Expr _2, NToken _3, Statement _4) => throw new System.NotImplementedException(); // from ParserGenerated.cs
    private Statement breakStatement(NToken _0, NToken _1) => throw new System.NotImplementedException(); // from ParserGrammar.cs
    private Expr constantExpression(Expr _0) => throw new System.NotImplementedException(); // from ParserGrammar.cs
    private Statement continueStatement(NToken _0, NToken _1) => throw new System.NotImplementedException(); // from ParserGrammar.cs
    private Statement foreachStatement(NToken _0, NToken _1, option<Expr> _2, Identifier _3, NToken _4, Expr _5, NToken _6, Statement _7) => throw new System.NotImplementedException(); // from ParserGrammar.cs
    private list<Expr> forIterator(list<Expr> _0) => throw new System.NotImplementedException(); // from ParserGrammar.cs
    private Statement forStatement(NToken _0, NToken _1, option<object> _2, NToken _3, option<Expr> _4, NToken _5, option<list<Expr>> _6, NToken _7, Statement _8) => throw new System.NotImplementedException(); // from ParserGrammar.cs
    private Statement gotoStatement(Statement _0) => throw new System.NotImplementedException(); // from ParserGrammar.cs
    private Statement gotoStatement_case(NToken _0, NToken _1, Expr _2, NToken _3) => throw new System.NotImplementedException(); // from ParserGrammar.cs
    private Statement gotoStatement_default(NToken _0, NToken _1, NToken _2) => throw new System.NotImplementedException(); // from ParserGrammar.cs
    private Statement gotoStatement_id(NToken _0, Identifier _1, NToken _2) => throw new System.NotImplementedException(); // from ParserGrammar.cs
    private Statement iterationStatement(Statement _0) => throw new System.NotImplementedException(); // from ParserGrammar.cs
    private list<Expr> statementExpressionList(Expr _0, List<Tuple<NToken, Expr>> _1) => throw new System.NotImplementedException(); // from ParserGrammar.cs
  }
}
