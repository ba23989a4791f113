using System.Collections.Generic;
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  // Semantic actions of expressions, arguments, initializers and formal parameters.
  public partial class Parser
  {
    #region Helpers

    /// <summary>Lists and options as the nodes hold them.</summary>
    private static class ExpressionParts
    {
      public static list<T> Empty<T>() => new list<T>(new T[0]);

      public static list<T> Of<T>(T first, List<Tuple<NToken, T>> rest)
      {
        var items = new List<T> { first };
        foreach (var pair in rest)
          items.Add(pair.Field1);
        return new list<T>(items);
      }

      public static list<T> OrEmpty<T>(option<list<T>> items) =>
        items is option<list<T>>.Some some ? some.Value : Empty<T>();

      public static option<T> Some<T>(T value) => new option<T>.Some(value);

      public static option<T> None<T>() => option<T>.None._N_constant_object;
    }

    /// <summary>An operator as an Identifier located on its token.</summary>
    private Identifier OperatorOfToken(NToken token)
    {
      var op = new Identifier(GetText(token));
      op.Location = new Location(_parsingSource, token.StartPos, token.EndPos);
      return op;
    }

    /// <summary>Gives a node built inside a fold the span from start to end and returns it.</summary>
    private T LocateFolded<T>(T node, int start, int end) where T : Located
    {
      node.Location = new Location(_parsingSource, start, end);
      return node;
    }

    #endregion

    #region Primary expressions

    private Expr thisAccess(NToken _) => new Expr.This();

    private Expr baseAccess(NToken _) => new Expr.Base();

    private Expr parenthesizedExpression(NToken _, Expr inner, NToken __) => new Expr.Parenthesized(inner);

    /// <summary>A predefined type standing as an expression ("int.Parse"): the type itself.</summary>
    private Expr predefinedAccess(Expr type) => type;

    private Expr otherExpression(Expr expr) => expr;

    private Expr typeofExpression(NToken _, NToken __, Expr type, NToken ___) => new Expr.TypeOf(type);

    private Expr sizeofExpression(NToken _, NToken __, Expr type, NToken ___) => new Expr.SizeOf(type);

    private Expr defaultValueExpression(NToken _, NToken __, Expr type, NToken ___) => new Expr.Default(type);

    private Expr checkedExpression(NToken _, NToken __, Expr inner, NToken ___) => new Expr.Checked(inner);

    private Expr uncheckedExpression(NToken _, NToken __, Expr inner, NToken ___) => new Expr.Unchecked(inner);

    /// <summary>A type with an optional nullable mark: the same node as the nullable-hack form.</summary>
    private Expr anyNonArrayType(Expr type, NToken nullableSpecifier) => anyNonArrayTypeNullableHack(type, nullableSpecifier);

    private list<Expr> expressionList(Expr first, List<Tuple<NToken, Expr>> rest) => ExpressionParts.Of(first, rest);

    #endregion

    #region Object and array creation

    /// <summary>"new" and one of the creation forms, which already tell what is created.</summary>
    private Expr newExpression(NToken _, Expr creation) => creation;

    private Expr newObject_1(Expr type, NToken _, option<list<FunctionArgument>> arguments, NToken __, option<VariableInitializer> initializer) =>
      new Expr.NewObject(type, ExpressionParts.OrEmpty(arguments), initializer);

    private Expr newObject_2(Expr type, VariableInitializer initializer) =>
      new Expr.NewObject(type, ExpressionParts.Empty<FunctionArgument>(), ExpressionParts.Some(initializer));

    private Expr newArray_1(Expr elementType, NToken _, list<Expr> sizes, NToken __, List<TypeSpecifier> ranks, option<VariableInitializer> initializer) =>
      new Expr.NewArray(ExpressionParts.Some(elementType), sizes, new list<TypeSpecifier>(ranks), initializer);

    private Expr newArray_2(Expr elementType, List<TypeSpecifier> ranks, VariableInitializer initializer) =>
      new Expr.NewArray(ExpressionParts.Some(elementType), ExpressionParts.Empty<Expr>(), new list<TypeSpecifier>(ranks), ExpressionParts.Some(initializer));

    private Expr newArray_3(TypeSpecifier rank, VariableInitializer initializer) =>
      new Expr.NewArray(ExpressionParts.None<Expr>(), ExpressionParts.Empty<Expr>(), new list<TypeSpecifier>(new[] { rank }), ExpressionParts.Some(initializer));

    private Expr newAnonymous(VariableInitializer initializer) => new Expr.NewAnonymous(initializer);

    #endregion

    #region Arguments, calls, indexers, members, postfix operators

    private FunctionArgument argument(option<Identifier> name, option<FunctionArgumentModifier> modifier, Expr value) =>
      new FunctionArgument(name, modifier, value);

    private list<FunctionArgument> argumentList(FunctionArgument first, List<Tuple<NToken, FunctionArgument>> rest) => ExpressionParts.Of(first, rest);

    private FunctionArgumentModifier argumentModfier(NToken keyword)
    {
      switch (GetText(keyword))
      {
        case "ref": return new FunctionArgumentModifier.Ref();
        case "out": return new FunctionArgumentModifier.Out();
        default: throw new System.ArgumentException("not an argument modifier: " + GetText(keyword));
      }
    }

    /// <summary>The name of a named argument; a new node, since the rule locates it with its colon.</summary>
    private Identifier argumentName(Identifier name, NToken _) => new Identifier(name.Id);

    /// <summary>The arguments of a call; true tells a call from an indexer.</summary>
    private Tuple<list<FunctionArgument>, bool> callArguments(NToken _, option<list<FunctionArgument>> arguments, NToken __) =>
      new Tuple<list<FunctionArgument>, bool>(ExpressionParts.OrEmpty(arguments), true);

    /// <summary>The arguments of an indexer; false tells an indexer from a call.</summary>
    private Tuple<list<FunctionArgument>, bool> indexerArguments(NToken _, option<list<FunctionArgument>> arguments, NToken __) =>
      new Tuple<list<FunctionArgument>, bool>(ExpressionParts.OrEmpty(arguments), false);

    /// <summary>
    /// The end of the bracket that closes a call's or an indexer's arguments, read on from the
    /// last argument or, with none, from the target and its opening bracket (only white space
    /// stands between them).
    /// </summary>
    private int ClosingBracketEnd(Expr target, list<FunctionArgument> arguments)
    {
      string text = _parsingSource.Text;
      int pos = arguments.Count > 0
        ? arguments[arguments.Count - 1].EndPos
        : __GENERATED_PEG__RULE__s__(target.EndPos, text) + 1;
      return __GENERATED_PEG__RULE__s__(pos, text) + 1;
    }

    /// <summary>Applies the call and indexer suffixes left to right: "f(a)[b]" is an indexer of a call.</summary>
    private Expr callOrIndexerExpression(Expr target, List<Tuple<list<FunctionArgument>, bool>> suffixes)
    {
      Expr result = target;
      foreach (var suffix in suffixes)
      {
        int end = ClosingBracketEnd(result, suffix.Field0);
        Expr applied = suffix.Field1 ? new Expr.Call(result, suffix.Field0) : new Expr.Indexer(result, suffix.Field0);
        result = LocateFolded(applied, target.StartPos, end);
      }
      return result;
    }

    /// <summary>"." when false, "-&gt;" when true.</summary>
    private bool memberOperator(NToken op) => GetText(op) == "->";

    /// <summary>
    /// Applies the member accesses left to right. A member comes with its own calls and indexers
    /// ("a.b(c)"): the access goes to the name inside them, so that it becomes "(a.b)(c)".
    /// </summary>
    private Expr memberExpression(Expr head, List<Tuple<bool, Expr>> members)
    {
      Expr result = head;
      foreach (var member in members)
        result = MemberAccessOf(result, member.Field0, member.Field1);
      return result;
    }

    private Expr MemberAccessOf(Expr target, bool throughPointer, Expr member)
    {
      switch (member)
      {
        case Expr.Call call:
          return LocateFolded(new Expr.Call(MemberAccessOf(target, throughPointer, call.Target), call.Args), target.StartPos, call.EndPos);
        case Expr.Indexer indexer:
          return LocateFolded(new Expr.Indexer(MemberAccessOf(target, throughPointer, indexer.Target), indexer.Args), target.StartPos, indexer.EndPos);
        default:
          Expr access = throughPointer ? new Expr.PointerMember(target, member) : new Expr.Member(target, member);
          return LocateFolded(access, target.StartPos, member.EndPos);
      }
    }

    private Identifier postfixOperator(NToken op) => new Identifier(GetText(op));

    /// <summary>Applies the postfix operators left to right: "x++--" is "(x++)--".</summary>
    private Expr postfixExpression(Expr operand, List<Identifier> operators)
    {
      Expr result = operand;
      foreach (var op in operators)
        result = LocateFolded(new Expr.Postfix(result, op), operand.StartPos, op.EndPos);
      return result;
    }

    #endregion

    #region Prefix operators and casts

    private Identifier prefixOperator(NToken op) => new Identifier(GetText(op));

    /// <summary>The type of a cast, located on "(type)".</summary>
    private VToken<Expr> castOperator(NToken _, Expr type, NToken __) => new VToken<Expr>(type);

    /// <summary>
    /// Applies the prefix operators (Identifiers) and casts (VToken of the type) right to left, the
    /// nearest to the operand first: "-(int)x" is "-((int)x)".
    /// </summary>
    private Expr prefixExpression(List<Located> prefixes, Expr operand)
    {
      Expr result = operand;
      for (int i = prefixes.Count - 1; i >= 0; i--)
      {
        Expr applied = prefixes[i] is VToken<Expr> cast
          ? new Expr.Cast(cast.Value, result)
          : new Expr.Prefix((Identifier)prefixes[i], result);
        result = LocateFolded(applied, prefixes[i].StartPos, operand.EndPos);
      }
      return result;
    }

    #endregion

    #region Binary operators

    // Each binary operator comes with its precedence (the higher binds the tighter) and 1 when it
    // groups right to left (only ??), 0 when it groups left to right.
    private const int BinaryRightToLeft = 1;
    private const int BinaryLeftToRight = 0;

    private static int BinaryPrecedence(string op)
    {
      switch (op)
      {
        case "??": return 1;
        case "||": return 2;
        case "&&": return 3;
        case "|": return 4;
        case "^": return 5;
        case "&": return 6;
        case "==": case "!=": return 7;
        case "<": case ">": case "<=": case ">=": case "is": case "as": return 8;
        case "<<": case ">>": return 9;
        case "+": case "-": return 10;
        case "*": case "/": case "%": return 11;
        default: throw new System.ArgumentException("not a binary operator: " + op);
      }
    }

    private Tuple<Identifier, int, int> binaryOperator(NToken token)
    {
      Identifier op = OperatorOfToken(token);
      return new Tuple<Identifier, int, int>(op, BinaryPrecedence(op.Id), op.Id == "??" ? BinaryRightToLeft : BinaryLeftToRight);
    }

    /// <summary>"is" and "as": relational precedence, left to right; their right operand is a type.</summary>
    private Tuple<Identifier, int, int> typeTestingOperator(NToken token)
    {
      Identifier op = OperatorOfToken(token);
      return new Tuple<Identifier, int, int>(op, BinaryPrecedence(op.Id), BinaryLeftToRight);
    }

    /// <summary>
    /// Builds the tree of a flat "operand (operator operand)*" sequence by precedence and
    /// associativity: an operator on the stack is applied before the next one when it binds
    /// tighter, or as tight and the next one groups left to right.
    /// </summary>
    private Expr binaryOperatorExpression(Expr first, List<Tuple<Tuple<Identifier, int, int>, Expr>> rest)
    {
      var operands = new List<Expr> { first };
      var operators = new List<Tuple<Identifier, int, int>>();
      foreach (var pair in rest)
      {
        Tuple<Identifier, int, int> op = pair.Field0;
        while (operators.Count > 0)
        {
          Tuple<Identifier, int, int> top = operators[operators.Count - 1];
          if (top.Field1 > op.Field1 || top.Field1 == op.Field1 && op.Field2 == BinaryLeftToRight)
            ApplyBinary(operands, operators);
          else
            break;
        }
        operators.Add(op);
        operands.Add(pair.Field1);
      }
      while (operators.Count > 0)
        ApplyBinary(operands, operators);
      return operands[0];
    }

    /// <summary>Replaces the last two operands with the last operator applied to them.</summary>
    private void ApplyBinary(List<Expr> operands, List<Tuple<Identifier, int, int>> operators)
    {
      Identifier op = operators[operators.Count - 1].Field0;
      Expr right = operands[operands.Count - 1];
      Expr left = operands[operands.Count - 2];
      operators.RemoveAt(operators.Count - 1);
      operands.RemoveAt(operands.Count - 1);
      Expr node;
      switch (op.Id)
      {
        case "is": node = new Expr.Is(left, right); break;
        case "as": node = new Expr.As(left, right); break;
        default: node = new Expr.Binary(left, op, right); break;
      }
      operands[operands.Count - 1] = LocateFolded(node, left.StartPos, right.EndPos);
    }

    #endregion

    #region Conditional, assignment, expression

    private Expr conditionalExpression(Expr condition, option<Tuple<NToken, Expr, NToken, Expr>> branches) =>
      branches is option<Tuple<NToken, Expr, NToken, Expr>>.Some some
        ? new Expr.Conditional(condition, some.Value.Field1, some.Value.Field3)
        : condition;

    private Identifier assignmentOperator(NToken op) => new Identifier(GetText(op));

    private Expr assignmentExpression(Expr target, option<Tuple<Identifier, Expr>> assignment) =>
      assignment is option<Tuple<Identifier, Expr>>.Some some
        ? new Expr.Assign(target, some.Value.Field0, some.Value.Field1)
        : target;

    private Expr expression(Expr inner) => inner;

    #endregion

    #region Lambdas and anonymous methods

    private Expr lambdaExpression(list<FormalParameter> parameters, NToken _, Located body) => new Expr.Lambda(parameters, body);

    private list<FormalParameter> anonymousFunctionSignature(list<FormalParameter> parameters) => parameters;

    /// <summary>"( parameters? )": an empty list for "()".</summary>
    private list<FormalParameter> explicitAnonymousFunctionSignature(NToken _, option<list<FormalParameter>> parameters, NToken __) =>
      ExpressionParts.OrEmpty(parameters);

    private list<FormalParameter> implicitAnonymousFunctionSignature(list<FormalParameter> parameters) => parameters;

    /// <summary>A lone parameter without parentheses: "x =&gt; ...".</summary>
    private list<FormalParameter> implicitAnonymousFunctionSignature_1(FormalParameter parameter) =>
      new list<FormalParameter>(new[] { parameter });

    private list<FormalParameter> implicitAnonymousFunctionSignature_2(NToken _, option<list<FormalParameter>> parameters, NToken __) =>
      ExpressionParts.OrEmpty(parameters);

    private list<FormalParameter> implicitAnonymousFunctionParameterList(FormalParameter first, List<Tuple<NToken, FormalParameter>> rest) =>
      ExpressionParts.Of(first, rest);

    /// <summary>An implicitly typed parameter: a name only.</summary>
    private FormalParameter implicitAnonymousFunctionParameter(Identifier name) =>
      new FormalParameter(ExpressionParts.Empty<CustomAttribute>(), ExpressionParts.None<FormalParameterModifier>(), ExpressionParts.None<Expr>(), name, ExpressionParts.None<Expr>());

    private Located anonymousFunctionBody(Located body) => body;

    private Located anonymousFunctionBody_expression(Expr body) => body;

    private Located anonymousFunctionBody_block(Statement body) => body;

    private Expr anonymousMethodExpression(NToken _, option<list<FormalParameter>> parameters, Statement body) =>
      new Expr.AnonymousMethod(parameters, body);

    #endregion

    #region Formal parameters

    private FormalParameter formalParameter(option<list<CustomAttribute>> attributes, option<FormalParameterModifier> modifier, Expr type, Identifier name, option<Expr> defaultValue) =>
      new FormalParameter(ExpressionParts.OrEmpty(attributes), modifier, ExpressionParts.Some(type), name, defaultValue);

    private list<FormalParameter> formalParameterList(FormalParameter first, List<Tuple<NToken, FormalParameter>> rest) => ExpressionParts.Of(first, rest);

    /// <summary>The value after "=" of an optional parameter.</summary>
    private Expr defaultArgument(NToken _, Expr value) => value;

    private FormalParameter explicitAnonymousFunctionParameter(option<FormalParameterModifier> modifier, Expr type, Identifier name) =>
      new FormalParameter(ExpressionParts.Empty<CustomAttribute>(), modifier, ExpressionParts.Some(type), name, ExpressionParts.None<Expr>());

    private list<FormalParameter> explicitAnonymousFunctionParameterList(FormalParameter first, List<Tuple<NToken, FormalParameter>> rest) =>
      ExpressionParts.Of(first, rest);

    /// <summary>ref, out, params or this: also the action of every parameter modifier.</summary>
    private FormalParameterModifier explicitAnonymousFunctionParameterModifier(NToken keyword)
    {
      switch (GetText(keyword))
      {
        case "ref": return new FormalParameterModifier.Ref();
        case "out": return new FormalParameterModifier.Out();
        case "params": return new FormalParameterModifier.Params();
        case "this": return new FormalParameterModifier.This();
        default: throw new System.ArgumentException("not a parameter modifier: " + GetText(keyword));
      }
    }

    #endregion

    #region Initializers

    private VariableInitializer variableInitializer(VariableInitializer initializer) => initializer;

    private VariableInitializer expressionInitializer(Expr value) => new VariableInitializer.Simple(value);

    private VariableInitializer propertyInitializer(Identifier name, NToken _, VariableInitializer value) =>
      new VariableInitializer.Property(name, value);

    private VariableInitializer complexInitializer(NToken _, option<Tuple<list<VariableInitializer>, NToken>> items, NToken __) =>
      new VariableInitializer.Complex(items is option<Tuple<list<VariableInitializer>, NToken>>.Some some
        ? some.Value.Field0
        : ExpressionParts.Empty<VariableInitializer>());

    private VariableInitializer stackallocInitializer(NToken _, Expr type, NToken __, Expr size, NToken ___) =>
      new VariableInitializer.StackAlloc(type, size);

    private list<VariableInitializer> variableInitializerList(VariableInitializer first, List<Tuple<NToken, VariableInitializer>> rest) =>
      ExpressionParts.Of(first, rest);

    #endregion
  }
}
