// TEMPORARY: semantic actions not written yet (Expressions); each is replaced by its real
// body in Parser.Actions.Expressions.cs and removed from here.
using System.Collections.Generic;
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    private Expr baseAccess(NToken _0) => throw new System.NotImplementedException(); // from Parser.12.cs
    private list<Expr> expressionList(Expr _0, List<Tuple<NToken, Expr>> _1) => throw new System.NotImplementedException(); // from Parser.12.cs
    private Expr newArray_1(Expr _0, NToken _1, list<Expr> _2, NToken _3, List<TypeSpecifier> _4, option<VariableInitializer> _5) => throw new System.NotImplementedException(); // from Parser.12.cs
    private Expr newObject_1(Expr _0, NToken _1, option<list<FunctionArgument>> _2, NToken _3, option<VariableInitializer> _4) => throw new System.NotImplementedException(); // from Parser.12.cs
    private Expr parenthesizedExpression(NToken _0, Expr _1, NToken _2) => throw new System.NotImplementedException(); // from Parser.12.cs
    private Expr predefinedAccess(Expr _0) => throw new System.NotImplementedException(); // from Parser.12.cs
    private Expr thisAccess(NToken _0) => throw new System.NotImplementedException(); // from Parser.12.cs
    private Expr anyNonArrayType(Expr _0, NToken _1) => throw new System.NotImplementedException(); // from Parser.13.cs
    private Expr checkedExpression(NToken _0, NToken _1, Expr _2, NToken _3) => throw new System.NotImplementedException(); // from Parser.13.cs
    private Expr defaultValueExpression(NToken _0, NToken _1, Expr _2, NToken _3) => throw new System.NotImplementedException(); // from Parser.13.cs
    private FormalParameter explicitAnonymousFunctionParameter(option<FormalParameterModifier> _0, Expr _1, Identifier _2) => throw new System.NotImplementedException(); // from Parser.13.cs
    private list<FormalParameter> explicitAnonymousFunctionParameterList(FormalParameter _0, List<Tuple<NToken, FormalParameter>> _1) => throw new System.NotImplementedException(); // from Parser.13.cs
    private FormalParameterModifier explicitAnonymousFunctionParameterModifier(NToken _0) => throw new System.NotImplementedException(); // from Parser.13.cs
    private Expr newAnonymous(VariableInitializer _0) => throw new System.NotImplementedException(); // from Parser.13.cs
    private Expr newArray_2(Expr _0, List<TypeSpecifier> _1, VariableInitializer _2) => throw new System.NotImplementedException(); // from Parser.13.cs
    private Expr newArray_3(TypeSpecifier _0, VariableInitializer _1) => throw new System.NotImplementedException(); // from Parser.13.cs
    private Expr newExpression(NToken _0, Expr _1) => throw new System.NotImplementedException(); // from Parser.13.cs
    private Expr newObject_2(Expr _0, VariableInitializer _1) => throw new System.NotImplementedException(); // from Parser.13.cs
    private Expr typeofExpression(NToken _0, NToken _1, Expr _2, NToken _3) => throw new System.NotImplementedException(); // from Parser.13.cs
    private Expr uncheckedExpression(NToken _0, NToken _1, Expr _2, NToken _3) => throw new System.NotImplementedException(); // from Parser.13.cs
    private VariableInitializer expressionInitializer(Expr _0) => throw new System.NotImplementedException(); // from Parser.14.cs
    private VariableInitializer propertyInitializer(Identifier _0, NToken _1, VariableInitializer _2) => throw new System.NotImplementedException(); // from Parser.14.cs
    private VariableInitializer stackallocInitializer(NToken _0, Expr _1, NToken _2, Expr _3, NToken _4) => throw new System.NotImplementedException(); // from Parser.14.cs
    private VariableInitializer variableInitializer(VariableInitializer _0) => throw new System.NotImplementedException(); // from Parser.14.cs
    private list<VariableInitializer> variableInitializerList(VariableInitializer _0, List<Tuple<NToken, VariableInitializer>> _1) => throw new System.NotImplementedException(); // from Parser.14.cs
    private Expr anonymousMethodExpression(NToken _0, option<list<FormalParameter>> _1, Statement _2) => throw new System.NotImplementedException(); // from Parser.15.cs
    private VariableInitializer complexInitializer(NToken _0, option<Tuple<list<VariableInitializer>, NToken>> _1, NToken _2) => throw new System.NotImplementedException(); // from Parser.15.cs
    private FunctionArgument argument(option<Identifier> _0, option<FunctionArgumentModifier> _1, Expr _2) => throw new System.NotImplementedException(); // from Parser.16.cs
    private list<FunctionArgument> argumentList(FunctionArgument _0, List<Tuple<NToken, FunctionArgument>> _1) => throw new System.NotImplementedException(); // from Parser.16.cs
    private FunctionArgumentModifier argumentModfier(NToken _0) => throw new System.NotImplementedException(); // from Parser.16.cs
    private Identifier argumentName(Identifier _0, NToken _1) => throw new System.NotImplementedException(); // from Parser.16.cs
    private Tuple<list<FunctionArgument>, bool> callArguments(NToken _0, option<list<FunctionArgument>> _1, NToken _2) => throw new System.NotImplementedException(); // from Parser.16.cs
    private Expr callOrIndexerExpression(Expr _0, List<Tuple<list<FunctionArgument>, bool>> _1) => throw new System.NotImplementedException(); // from Parser.16.cs
    private Tuple<list<FunctionArgument>, bool> indexerArguments(NToken _0, option<list<FunctionArgument>> _1, NToken _2) => throw new System.NotImplementedException(); // from Parser.16.cs
    private Expr memberExpression(Expr _0, List<Tuple<bool, Expr>> _1) => throw new System.NotImplementedException(); // from Parser.16.cs
    private bool memberOperator(NToken _0) => throw new System.NotImplementedException(); // from Parser.16.cs
    private Expr otherExpression(Expr _0) => throw new System.NotImplementedException(); // from Parser.16.cs
    private Expr postfixExpression(Expr _0, List<Identifier> _1) => throw new System.NotImplementedException(); // from Parser.16.cs
    private Identifier postfixOperator(NToken _0) => throw new System.NotImplementedException(); // from Parser.16.cs
    private Expr sizeofExpression(NToken _0, NToken _1, Expr _2, NToken _3) => throw new System.NotImplementedException(); // from Parser.16.cs
    private Expr assignmentExpression(Expr _0, option<Tuple<Identifier, Expr>> _1) => throw new System.NotImplementedException(); // from Parser.22.cs
    private Identifier assignmentOperator(NToken _0) => throw new System.NotImplementedException(); // from Parser.22.cs
    private Expr binaryOperatorExpression(Expr _0, List<Tuple<Tuple<Identifier, int, int>, Expr>> _1) => throw new System.NotImplementedException(); // from Parser.22.cs
    private Expr conditionalExpression(Expr _0, option<Tuple<NToken, Expr, NToken, Expr>> _1) => throw new System.NotImplementedException(); // from Parser.22.cs
    private Expr defaultArgument(NToken _0, Expr _1) => throw new System.NotImplementedException(); // from Parser.22.cs
    private Expr expression(Expr _0) => throw new System.NotImplementedException(); // from Parser.22.cs
    private FormalParameter formalParameter(option<list<CustomAttribute>> _0, option<FormalParameterModifier> _1, Expr _2, Identifier _3, option<Expr> _4) => throw new System.NotImplementedException(); // from Parser.22.cs
    private list<FormalParameter> formalParameterList(FormalParameter _0, List<Tuple<NToken, FormalParameter>> _1) => throw new System.NotImplementedException(); // from Parser.22.cs
  }
}
