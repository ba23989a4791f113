/*
 * Checks how Parser turns C# expressions into trees. Each snippet is wrapped in a fixed class and
 * method, and the whole text goes through Parsing.Parse before the node under test is dug out.
 * Body, Value and Literal form a chain: Body returns the method's statements, Value takes the
 * right side of the single statement "x = expr;", and Literal unwraps that value's literal. Source
 * rebuilds the exact text Value parses, so node spans can be checked with Parsing.Text. Every
 * helper asserts the node kind it expects, so a test fails at the first node of the wrong kind.
 */
using System.Linq;
using CSharpParser;
using Nemerle.Core;
using Nemerle.Peg;
using static CSharpParser.Tests.Parsing;

namespace CSharpParser.Tests
{
  public class ExpressionTests
  {
    /// <summary>
    /// Opening text for every parse here; Body closes it with " } }" so the snippet becomes the
    /// statements of method M in class C. Its 21 characters shift every StartPos the tests compare.
    /// </summary>
    private const string Head = "class C { void M() { ";

    /// <summary>The statements of M in "class C { void M() { statements } }".</summary>
    private static list<Statement> Body(string statements)
    {
      var unit = Parse(Head + statements + " } }");
      // Each step asserts a single member, so a snippet that yields a second type or member fails
      // here rather than returning the wrong statements.
      var type = Assert.IsType<NamespaceNode.TypeDeclaration>(Assert.Single(unit.Members));
      var method = Assert.IsType<TypeMember.Method>(Assert.Single(Assert.IsType<TypeDeclaration.Class>(type.Declaration).Members));
      // The statement list is returned as parsed, so a malformed statement shows up as an error
      // entry instead of failing the parse.
      return Assert.IsType<Statement.Block>(method.Body).Statements;
    }

    /// <summary>The source that Value parses for expr.</summary>
    private static string Source(string expr) => Head + "x = " + expr + "; } }";

    /// <summary>The right side of "x = expr;", the method body's only statement.</summary>
    private static Expr Value(string expr)
    {
      // The snippet has to parse as exactly one expression statement holding an assignment; a
      // snippet the parser reads as a declaration or as two statements fails here.
      var statement = Assert.IsType<Statement.Expression>(Assert.Single(Body("x = " + expr + ";")));
      return Assert.IsType<Expr.Assign>(statement.Expr).Value;
    }

    /// <summary>
    /// Unwraps two layers, the literal expression node and then its Literal value, and checks that
    /// the value is of kind T.
    /// </summary>
    private static T Literal<T>(string expr) where T : Literal =>
      Assert.IsType<T>(Assert.IsType<Expr.LiteralExpr>(Value(expr)).Value);

    /// <summary>
    /// Accepts only a plain reference, so member accesses and generic names fail here; returns the
    /// identifier text.
    /// </summary>
    private static string Name(Expr expr) => Assert.IsType<Expr.Ref>(expr).Id.Id;

    /// <summary>
    /// Asserts a binary node with the given operator text and returns it, so callers can step into
    /// Left or Right.
    /// </summary>
    private static Expr.Binary Binary(Expr expr, string op)
    {
      var binary = Assert.IsType<Expr.Binary>(expr);
      Assert.Equal(op, binary.Op.Id);
      return binary;
    }

    /// <summary>
    /// Unwraps a Nemerle option and fails when it is None.
    /// </summary>
    private static T Some<T>(option<T> value) => Assert.IsType<option<T>.Some>(value).Value;

    [Fact]
    public void ParsesAssignmentOfCallAndArithmeticToTree()
    {
      // Must match the snippet passed to Body in the next call so positions line up: Head is 21
      // characters and "total = " is 8, so "Sum" starts at offset 29.
      var source = Head + "total = Sum(a, 2) * -b + 0x10; } }";
      var statement = Assert.IsType<Statement.Expression>(Assert.Single(Body("total = Sum(a, 2) * -b + 0x10;")));
      var assign = Assert.IsType<Expr.Assign>(statement.Expr);
      Assert.Equal("total", Name(assign.Target));
      Assert.Equal("=", assign.Op.Id);
      // The tree follows precedence: + is the root, its left is the product of the call and the
      // negation, and its right is the hex literal.
      var plus = Binary(assign.Value, "+");
      var times = Binary(plus.Left, "*");
      var call = Assert.IsType<Expr.Call>(times.Left);
      Assert.Equal("Sum", Name(call.Target));
      Assert.Equal(2, call.Args.Count);
      Assert.Equal(source.IndexOf("Sum"), call.StartPos);
      Assert.Equal("-", Assert.IsType<Expr.Prefix>(times.Right).Op.Id);
      var hex = Assert.IsType<Literal.Integer>(Assert.IsType<Expr.LiteralExpr>(plus.Right).Value);
      Assert.Equal("10", hex.Digits);
      Assert.True(hex.IsHexadecimal);
      // The assignment's span runs from the target through the last literal and stops before the
      // semicolon.
      Assert.Equal("total = Sum(a, 2) * -b + 0x10", Text(source, assign));
    }

    /// <summary>
    /// Digits are kept without the 0x or 0X prefix, and the suffix keeps its written case; for
    /// example, "0XABCDEFu" gives "ABCDEF", hexadecimal, "u".
    /// </summary>
    [Theory]
    [InlineData("42", "42", false, "")]
    [InlineData("7uL", "7", false, "uL")]
    [InlineData("0XABCDEFu", "ABCDEF", true, "u")]
    [InlineData("0x1f", "1f", true, "")]
    public void IntegerLiteralsKeepDigitsBaseAndSuffix(string text, string digits, bool hexadecimal, string suffix)
    {
      var literal = Literal<Literal.Integer>(text);
      Assert.Equal((digits, hexadecimal, suffix), (literal.Digits, literal.IsHexadecimal, literal.Suffix));
    }

    /// <summary>
    /// Each part is kept as text and may be empty: ".5" has no integer part, "2e+10" keeps the
    /// exponent letter and sign, and "3M" is real only because of its decimal suffix.
    /// </summary>
    [Theory]
    [InlineData(".5", "", "5", "", "")]
    [InlineData("12.25E-3f", "12", "25", "E-3", "f")]
    [InlineData("1.0m", "1", "0", "", "m")]
    [InlineData("2e+10", "2", "", "e+10", "")]
    [InlineData("1e5D", "1", "", "e5", "D")]
    [InlineData("3M", "3", "", "", "M")]
    public void RealLiteralsKeepTheirParts(string text, string integerPart, string fractionPart, string exponent, string suffix)
    {
      var literal = Literal<Literal.Real>(text);
      Assert.Equal((integerPart, fractionPart, exponent, suffix), (literal.IntegerPart, literal.FractionPart, literal.Exponent, literal.Suffix));
    }

    /// <summary>
    /// Escapes decode to the characters they denote. "\U00110000" lies past the last Unicode code
    /// point and decodes to U+FFFD, and "\x" takes one to four hex digits, so "\x7" is U+0007.
    /// </summary>
    [Theory]
    [InlineData(@"'a'", "a")]
    [InlineData(@"'\n'", "\n")]
    [InlineData(@"'\''", "'")]
    [InlineData(@"'\u00e9'", "\u00e9")]
    [InlineData(@"'\U0001F600'", "\U0001F600")]
    [InlineData(@"'\U00110000'", "\uFFFD")]
    [InlineData(@"'\x7'", "\u0007")]
    [InlineData(@"'\x0041'", "A")]
    public void CharacterLiteralsDecodeEscapes(string text, string value)
    {
      Assert.Equal(value, Literal<Literal.Char>(text).Value);
    }

    /// <summary>
    /// "\x" reads at most four hex digits and stops at a non-hex one, so "\x41g\x12345" gives "A",
    /// "g", U+1234 and then "5". Verbatim strings turn doubled quotes into one quote, keep
    /// backslashes as written and may span a raw newline.
    /// </summary>
    [Theory]
    [InlineData(@"""""", "", false)]
    [InlineData(@"""a\tb\\c\""""", "a\tb\\c\"", false)]
    [InlineData(@"""\x41g\x12345""", "Ag\u12345", false)]
    [InlineData(@"""\u0041\U0001F600z""", "A\U0001F600z", false)]
    [InlineData(@"@""c:\dir""""q""""""", "c:\\dir\"q\"", true)]
    [InlineData("@\"line1\nline2\"", "line1\nline2", true)]
    public void StringLiteralsDecodeEscapesAndVerbatimQuotes(string text, string value, bool verbatim)
    {
      var literal = Literal<Literal.String>(text);
      Assert.Equal((value, verbatim), (literal.Value, literal.IsVerbatim));
    }

    [Fact]
    public void BooleanAndNullLiteralsButNotIdentifiersStartingSo()
    {
      Assert.True(Literal<Literal.Boolean>("true").Value);
      Assert.False(Literal<Literal.Boolean>("false").Value);
      Assert.IsType<Literal.Null>(Literal<Literal.Null>("null"));
      Assert.Equal("nullable", Name(Value("nullable")));
      Assert.Equal("if", Name(Value("@if")));
    }

    /// <summary>
    /// A bad literal inside a method body does not fail the whole parse, because Parse still
    /// returns a unit; only the statement holding it becomes an error statement. The cases are a
    /// two-character character literal, an empty one, and a regular string broken by a newline.
    /// </summary>
    [Theory]
    [InlineData("x = 'ab';")]
    [InlineData("x = '';")]
    [InlineData("x = \"abc\n\";")]
    public void MalformedLiteralsBecomeErrorStatements(string statement)
    {
      Assert.IsType<Statement.Error>(Body(statement)[0]);
    }

    [Fact]
    public void MalformedLiteralOutsideABodyFailsWhereTheLiteralStops()
    {
      // A field initializer lies outside any method body, so the same bad character literal makes
      // Parse return None for the whole unit.
      var parser = new Parser();
      Assert.IsType<option<CompilationUnit>.None>(parser.Parse(new SourceSnapshot("class C { int x = 'ab'; }")));
      // Field0 is the position the parser reports; 19 is the offset of the "a" just after the
      // opening quote of 'ab'.
      Assert.Equal(19, parser.GetMaxRollbackPosAndIds().Field0);
    }

    [Fact]
    public void BinaryOperatorsNestByPrecedence()
    {
      // Each operator binds looser than the next, so every one takes the rest as its right side.
      var node = Value("a || b && c | d ^ e & f == g < h << i + j * k");
      // Steps down the right side once per operator, checking that each level holds the next
      // tighter operator.
      foreach (var op in new[] { "||", "&&", "|", "^", "&", "==", "<", "<<", "+", "*" })
        node = Binary(node, op).Right;
      Assert.Equal("k", Name(node));

      // In "a >= b != c > d >> 1", != is the root with the comparisons beneath it, and the shift
      // binds tighter than >, so the right side of > is d >> 1.
      var greater = Binary(Binary(Value("a >= b != c > d >> 1"), "!=").Right, ">");
      Binary(greater.Right, ">>");
    }

    [Fact]
    public void AssociativityIsLeftButRightForCoalesceConditionalAndAssignment()
    {
      // Subtraction groups to the left: "a - b - c" is (a - b) - c.
      var minus = Binary(Value("a - b - c"), "-");
      Assert.Equal("c", Name(minus.Right));
      Assert.Equal("a", Name(Binary(minus.Left, "-").Left));

      // ?? groups to the right and binds looser than ||, so "a || b ?? c" has the || on its left.
      var coalesce = Binary(Value("a ?? b ?? c"), "??");
      Assert.Equal("a", Name(coalesce.Left));
      Binary(coalesce.Right, "??");
      Binary(Binary(Value("a || b ?? c"), "??").Left, "||");

      // A conditional in the false branch nests to the right; one in the true branch is read
      // between ? and its matching :.
      var conditional = Assert.IsType<Expr.Conditional>(Value("a ? b : c ? d : e"));
      Assert.IsType<Expr.Conditional>(conditional.WhenFalse);
      Assert.IsType<Expr.Conditional>(Assert.IsType<Expr.Conditional>(Value("a ? b ? c : d : e")).WhenTrue);

      // Assignment groups to the right, so b += c becomes the value assigned to a.
      var assign = Assert.IsType<Expr.Assign>(Value("a = b += c"));
      Assert.Equal("a", Name(assign.Target));
      Assert.Equal("+=", Assert.IsType<Expr.Assign>(assign.Value).Op.Id);
    }

    /// <summary>
    /// Each assignment operator, plain or compound, yields an assignment node whose Op holds the
    /// operator text, never a binary node.
    /// </summary>
    [Theory]
    [InlineData("=")]
    [InlineData("+=")]
    [InlineData("&=")]
    [InlineData("<<=")]
    [InlineData(">>=")]
    public void CompoundAssignmentOperatorsAreNotBinaryOperators(string op)
    {
      var assign = Assert.IsType<Expr.Assign>(Value("a " + op + " b"));
      Assert.Equal((op, "a", "b"), (assign.Op.Id, Name(assign.Target), Name(assign.Value)));
    }

    /// <summary>
    /// The expected kind is compared with the simple name of the node's runtime type. A
    /// parenthesized keyword type, or a type with array, nullable or generic parts, casts what
    /// follows. A lone parenthesized name casts before ( or !, but before -b, &amp;&amp; or != it
    /// gives a binary expression. "(T)-1" is still a cast, so the token after the minus decides.
    /// </summary>
    [Theory]
    [InlineData("(int)-y", "Cast")]
    [InlineData("(int[])y", "Cast")]
    [InlineData("(int?)y", "Cast")]
    [InlineData("(List<int>)y", "Cast")]
    [InlineData("(Foo)(y)", "Cast")]
    [InlineData("(Foo)!y", "Cast")]
    [InlineData("(T)-1", "Cast")]
    [InlineData("(a)-b", "Binary")]
    [InlineData("(a)&&b", "Binary")]
    [InlineData("(a)!=b", "Binary")]
    [InlineData("(a) is B", "Is")]
    public void ParenthesizedTypeIsACastOnlyWhenAnOperandFollows(string text, string kind)
    {
      Assert.Equal(kind, Value(text).GetType().Name);
    }

    [Fact]
    public void CastsAndPrefixOperatorsApplyRightToLeftAroundPostfix()
    {
      // Prefix operators and casts nest right to left, while postfix ++ binds tightest, so
      // -(int)+y++ is -((int)(+(y++))).
      var minus = Assert.IsType<Expr.Prefix>(Value("-(int)+y++"));
      Assert.Equal("-", minus.Op.Id);
      var cast = Assert.IsType<Expr.Cast>(minus.Operand);
      Assert.Equal("int", Assert.IsType<Expr.PredefinedType>(cast.Type).Keyword);
      // The cast's span starts at its opening parenthesis and takes in the whole operand.
      Assert.Equal("(int)+y++", Text(Source("-(int)+y++"), cast));
      var plus = Assert.IsType<Expr.Prefix>(cast.Operand);
      var increment = Assert.IsType<Expr.Postfix>(plus.Operand);
      Assert.Equal("++", increment.Op.Id);

      // Prefix * applies to p++, not to p.
      var deref = Assert.IsType<Expr.Prefix>(Value("*p++"));
      Assert.Equal("*", deref.Op.Id);
      Assert.IsType<Expr.Postfix>(deref.Operand);
      Assert.Equal("&", Assert.IsType<Expr.Prefix>(Value("&a.b")).Op.Id);
      Assert.Equal("++", Assert.IsType<Expr.Postfix>(Assert.IsType<Expr.Postfix>(Value("a++--")).Operand).Op.Id);
      // "a---b" is read as (a--) - b, because the first two minuses form a decrement.
      var decrement = Binary(Value("a---b"), "-");
      Assert.Equal("--", Assert.IsType<Expr.Postfix>(decrement.Left).Op.Id);
      Assert.Equal("!", Assert.IsType<Expr.Prefix>(Value("!~a")).Op.Id);
    }

    [Fact]
    public void MemberAccessCallsAndIndexersFoldLeftToRight()
    {
      // Postfix parts fold left to right, so the last one applied, the [f] indexer, is the root
      // and the first name is the deepest node.
      var indexer = Assert.IsType<Expr.Indexer>(Value("a.b.c(d).e[f]"));
      var e = Assert.IsType<Expr.Member>(indexer.Target);
      Assert.Equal("e", Name(e.Name));
      var call = Assert.IsType<Expr.Call>(e.Target);
      // The call's span covers "a.b.c(d)" and stops before ".e".
      Assert.Equal("a.b.c(d)", Text(Source("a.b.c(d).e[f]"), call));
      var c = Assert.IsType<Expr.Member>(call.Target);
      Assert.Equal("c", Name(c.Name));
      Assert.Equal("b", Name(Assert.IsType<Expr.Member>(c.Target).Name));

      // -> builds pointer-member nodes that fold like ordinary member access.
      var pointer = Assert.IsType<Expr.Call>(Value("p->q->r()"));
      var r = Assert.IsType<Expr.PointerMember>(pointer.Target);
      Assert.Equal("q", Name(Assert.IsType<Expr.PointerMember>(r.Target).Name));

      // A call can itself be called; the empty first call keeps its inner space in its span.
      var twice = Assert.IsType<Expr.Call>(Value("f( )(1)"));
      var first = Assert.IsType<Expr.Call>(twice.Target);
      Assert.Empty(first.Args);
      Assert.Equal("f( )", Text(Source("f( )(1)"), first));
      Assert.Equal("int", Assert.IsType<Expr.PredefinedType>(Assert.IsType<Expr.Member>(Assert.IsType<Expr.Call>(Value("int.Parse(s)")).Target).Target).Keyword);
      Assert.IsType<Expr.This>(Assert.IsType<Expr.Member>(Value("this.a")).Target);
      Assert.IsType<Expr.Base>(Assert.IsType<Expr.Indexer>(Value("base[1, 2]")).Target);
      Assert.IsType<Expr.LiteralExpr>(Assert.IsType<Expr.Indexer>(Value("\"abc\"[0]")).Target);
      // "1.ToString()" is an integer literal followed by member access, not a real literal "1.".
      var number = Assert.IsType<Expr.Member>(Assert.IsType<Expr.Call>(Value("1.ToString()")).Target).Target;
      Assert.Equal("1", Assert.IsType<Literal.Integer>(Assert.IsType<Expr.LiteralExpr>(number).Value).Digits);
    }

    [Fact]
    public void ArgumentsCarryNamesAndRefOrOut()
    {
      // Each argument has an optional name and an optional ref or out modifier, and the two can
      // combine, as in "d: ref e". "global::g" is a member access on an alias node.
      var args = Assert.IsType<Expr.Call>(Value("f(ref a, out b, name: c, d: ref e, global::g)")).Args;
      Assert.Equal(5, args.Count);
      Assert.IsType<FunctionArgumentModifier.Ref>(Some(args[0].Modifier));
      Assert.IsType<FunctionArgumentModifier.Out>(Some(args[1].Modifier));
      Assert.Equal("name", Some(args[2].Name).Id);
      Assert.IsType<option<FunctionArgumentModifier>.None>(args[2].Modifier);
      Assert.Equal("d", Some(args[3].Name).Id);
      Assert.IsType<FunctionArgumentModifier.Ref>(Some(args[3].Modifier));
      Assert.IsType<option<Identifier>.None>(args[4].Name);
      Assert.IsType<Expr.Alias>(Assert.IsType<Expr.Member>(args[4].Value).Target);
    }

    [Fact]
    public void GenericNamesNeedAFollowingTokenThatEndsThem()
    {
      // Nested type arguments are accepted, with the closing ">>" read as two closing brackets.
      var call = Assert.IsType<Expr.Call>(Value("F<int, List<T>>(a)"));
      var generic = Assert.IsType<Expr.GenericType>(call.Target);
      Assert.Equal("F", Name(generic.Target));
      Assert.IsType<Expr.GenericType>(generic.Args[1]);

      // Here the > is followed by the name d, so < is not read as opening type arguments and both
      // stay comparisons.
      var comparisons = Assert.IsType<Expr.Call>(Value("f(a < b, c > d)")).Args;
      Binary(comparisons[0].Value, "<");
      Binary(comparisons[1].Value, ">");

      var member = Assert.IsType<Expr.Member>(Value("List<int>.Count"));
      Assert.IsType<Expr.GenericType>(member.Target);

      // "A::B<int>.C" nests as (A::B<int>).C, with the alias A as the innermost target and the
      // generic name B<int> as the member name.
      var aliased = Assert.IsType<Expr.Member>(Value("A::B<int>.C"));
      var qualified = Assert.IsType<Expr.Member>(aliased.Target);
      Assert.Equal("A", Assert.IsType<Expr.Alias>(qualified.Target).Id.Id);
      Assert.IsType<Expr.GenericType>(qualified.Name);

      // A generic call as a statement is first tried as a declaration, then read again as a call.
      var statement = Assert.IsType<Statement.Expression>(Assert.Single(Body("F<List<int>>(a);")));
      Assert.IsType<Expr.GenericType>(Assert.IsType<Expr.Call>(statement.Expr).Target);

      // The first < stays a comparison, while M<int> followed by ( is read as a generic call.
      var compared = Binary(Value("a < M<int>()"), "<");
      Assert.IsType<Expr.GenericType>(Assert.IsType<Expr.Call>(compared.Right).Target);
    }

    [Fact]
    public void ObjectCreationTakesArgumentsAndInitializers()
    {
      // Constructor arguments and a brace initializer can combine. The trailing comma adds no
      // item, and "B = { 2, 3 }" nests a two-item initializer under a property.
      var full = Assert.IsType<Expr.NewObject>(Value("new Foo(1, b) { A = 1, B = { 2, 3 }, }"));
      Assert.Equal("Foo", Name(full.Type));
      Assert.Equal(2, full.Args.Count);
      var items = Assert.IsType<VariableInitializer.Complex>(Some(full.Initializer)).Items;
      Assert.Equal(2, items.Count);
      var a = Assert.IsType<VariableInitializer.Property>(items[0]);
      Assert.Equal("A", a.Name.Id);
      Assert.IsType<VariableInitializer.Simple>(a.Value);
      Assert.Equal(2, Assert.IsType<VariableInitializer.Complex>(Assert.IsType<VariableInitializer.Property>(items[1]).Value).Items.Count);

      // Without braces the initializer is None; a dotted generic type becomes a member node.
      var plain = Assert.IsType<Expr.NewObject>(Value("new A.B<T>()"));
      Assert.IsType<Expr.Member>(plain.Type);
      Assert.Empty(plain.Args);
      Assert.IsType<option<VariableInitializer>.None>(plain.Initializer);

      var collection = Assert.IsType<Expr.NewObject>(Value("new List<int> { 1, 2 }"));
      Assert.IsType<Expr.GenericType>(collection.Type);
      Assert.All(Assert.IsType<VariableInitializer.Complex>(Some(collection.Initializer)).Items, item => Assert.IsType<VariableInitializer.Simple>(item));

      // The anonymous form's initializer is read directly, not as an option. "b.C" has no name and
      // is kept as a simple item holding the member access.
      var anonymous = Assert.IsType<Expr.NewAnonymous>(Value("new { A = 1, b.C }"));
      var members = Assert.IsType<VariableInitializer.Complex>(anonymous.Initializer).Items;
      Assert.IsType<VariableInitializer.Property>(members[0]);
      Assert.IsType<Expr.Member>(Assert.IsType<VariableInitializer.Simple>(members[1]).Value);
    }

    [Fact]
    public void ArrayCreationTakesSizesRanksAndInitializers()
    {
      // Bracket sizes and trailing rank specifiers are kept apart: [3, n] gives two sizes and []
      // one rank of one dimension. Empty braces give an initializer with no items.
      var sized = Assert.IsType<Expr.NewArray>(Value("new int[3, n][] { }"));
      Assert.Equal("int", Assert.IsType<Expr.PredefinedType>(Some(sized.ElementType)).Keyword);
      Assert.Equal(2, sized.Sizes.Count);
      Assert.Equal(1, Assert.IsType<TypeSpecifier.Array>(Assert.Single(sized.Ranks)).Dimensions);
      Assert.Empty(Assert.IsType<VariableInitializer.Complex>(Some(sized.Initializer)).Items);

      // Without sizes the rank keeps its dimension count, one more than its commas, so [,] gives
      // 2.
      var unsized = Assert.IsType<Expr.NewArray>(Value("new int[,] { { 1, }, { 2 } }"));
      Assert.Empty(unsized.Sizes);
      Assert.Equal(2, Assert.IsType<TypeSpecifier.Array>(Assert.Single(unsized.Ranks)).Dimensions);
      Assert.Equal(2, Assert.IsType<VariableInitializer.Complex>(Some(unsized.Initializer)).Items.Count);

      // "new[]" has no element type, which is recorded as None.
      var implicitly = Assert.IsType<Expr.NewArray>(Value("new[] { 1, 2, }"));
      Assert.IsType<option<Expr>.None>(implicitly.ElementType);
      Assert.Equal(2, Assert.IsType<VariableInitializer.Complex>(Some(implicitly.Initializer)).Items.Count);

      // Without braces the initializer is None even when a size is given.
      var nullable = Assert.IsType<Expr.NewArray>(Value("new int?[5]"));
      Assert.IsType<Expr.NullableType>(Some(nullable.ElementType));
      Assert.IsType<option<VariableInitializer>.None>(nullable.Initializer);

      // stackalloc is checked only as a variable initializer; Field1 of the declared variable is
      // that initializer.
      var declaration = Assert.IsType<Statement.VariableDecl>(Assert.Single(Body("int* p = stackalloc int[n * 2];")));
      var stack = Assert.IsType<VariableInitializer.StackAlloc>(Assert.Single(declaration.Variables).Value.Field1);
      Assert.Equal("int", Assert.IsType<Expr.PredefinedType>(stack.Type).Keyword);
      Binary(stack.Size, "*");
    }

    [Fact]
    public void TypeofSizeofDefaultCheckedAndUncheckedWrapTheirOperand()
    {
      // The open generic arity counts the empty slots, one more than the commas, so <,> gives 2.
      var open = Assert.IsType<Expr.OpenGenericType>(Assert.IsType<Expr.TypeOf>(Value("typeof(Dictionary<,>)")).Type);
      Assert.Equal(2, open.Arity);
      // Specifiers follow source order, so int?[][,] lists a rank-1 and then a rank-2 array around
      // the nullable base.
      var array = Assert.IsType<Expr.SpecifiedType>(Assert.IsType<Expr.TypeOf>(Value("typeof(int?[][,])")).Type);
      Assert.IsType<Expr.NullableType>(array.Type);
      Assert.Equal(new[] { 1, 2 }, array.Specifiers.Select(s => Assert.IsType<TypeSpecifier.Array>(s).Dimensions));
      var pointer = Assert.IsType<Expr.SpecifiedType>(Assert.IsType<Expr.SizeOf>(Value("sizeof(int*)")).Type);
      Assert.IsType<TypeSpecifier.Pointer>(Assert.Single(pointer.Specifiers));
      Assert.IsType<Expr.GenericType>(Assert.IsType<Expr.Default>(Value("default(List<int>)")).Type);
      Binary(Assert.IsType<Expr.Checked>(Value("checked(a + b)")).Inner, "+");
      Assert.IsType<Expr.Prefix>(Assert.IsType<Expr.Unchecked>(Value("unchecked(-a)")).Inner);
    }

    [Fact]
    public void TypeTestsTakeNullableTypesUnlessAConditionalFollows()
    {
      // After "is int?" a second ? starts the conditional, so int? stays a nullable type.
      var nullable = Assert.IsType<Expr.Conditional>(Value("a is int? ? b : c"));
      Assert.IsType<Expr.NullableType>(Assert.IsType<Expr.Is>(nullable.Condition).Type);

      // Here the ? is followed by an operand and a matching :, so it is the conditional operator
      // and the tested type is plain int.
      var conditional = Assert.IsType<Expr.Conditional>(Value("a is int? F<int?>(b) : c"));
      Assert.IsType<Expr.PredefinedType>(Assert.IsType<Expr.Is>(conditional.Condition).Type);
      Assert.IsType<Expr.Call>(conditional.WhenTrue);

      // as also takes a nullable type, and ?? then applies to the whole as expression.
      var coalesce = Binary(Value("a as int? ?? 0"), "??");
      Assert.IsType<Expr.NullableType>(Assert.IsType<Expr.As>(coalesce.Left).Type);

      var logical = Binary(Value("a is string && b as List<int> != null"), "&&");
      Assert.IsType<Expr.Is>(logical.Left);
      Assert.IsType<Expr.As>(Binary(logical.Right, "!=").Left);
      // is binds looser than +, so the tested operand is a + b.
      Binary(Assert.IsType<Expr.Is>(Value("a + b is int")).Operand, "+");
    }

    [Fact]
    public void LambdasTakeImplicitOrExplicitParametersAndEitherBody()
    {
      // An untyped parameter has Type None, and an expression body is kept as the expression
      // itself.
      var single = Assert.IsType<Expr.Lambda>(Value("y => y + 1"));
      var y = Assert.Single(single.Parameters);
      Assert.Equal("y", y.Name.Id);
      Assert.IsType<option<Expr>.None>(y.Type);
      Assert.Equal("+", Assert.IsType<Expr.Binary>(single.Body).Op.Id);

      var pair = Assert.IsType<Expr.Lambda>(Value("(a, b) => a * b"));
      Assert.Equal(new[] { "a", "b" }, pair.Parameters.Select(p => p.Name.Id));

      // A block body is stored as a block statement.
      var block = Assert.IsType<Expr.Lambda>(Value("() => { return 1; }"));
      Assert.Empty(block.Parameters);
      Assert.IsType<Statement.Return>(Assert.Single(Assert.IsType<Statement.Block>(block.Body).Statements));

      // Explicit parameters carry their type and any ref modifier.
      var typed = Assert.IsType<Expr.Lambda>(Value("(int a, ref List<int> b) => a"));
      Assert.Equal("int", Assert.IsType<Expr.PredefinedType>(Some(typed.Parameters[0].Type)).Keyword);
      Assert.IsType<FormalParameterModifier.Ref>(Some(typed.Parameters[1].Modifier));
      Assert.IsType<Expr.GenericType>(Some(typed.Parameters[1].Type));

      // A lambda body may itself be a lambda, nesting to the right, and lambdas can fill both
      // branches of a conditional.
      var curried = Assert.IsType<Expr.Lambda>(Value("a => b => a + b"));
      Assert.IsType<Expr.Lambda>(curried.Body);

      var branches = Assert.IsType<Expr.Conditional>(Value("c ? p => p : q => q"));
      Assert.IsType<Expr.Lambda>(branches.WhenTrue);
      Assert.IsType<Expr.Lambda>(branches.WhenFalse);
    }

    [Fact]
    public void AnonymousMethodsTellAMissingFromAnEmptyParameterList()
    {
      // Without parentheses Parameters is None, while "delegate()" gives Some of an empty list, so
      // the two cases stay distinct.
      var bare = Assert.IsType<Expr.AnonymousMethod>(Value("delegate { return 1; }"));
      Assert.IsType<option<list<FormalParameter>>.None>(bare.Parameters);
      Assert.Single(Assert.IsType<Statement.Block>(bare.Body).Statements);

      Assert.Empty(Some(Assert.IsType<Expr.AnonymousMethod>(Value("delegate() { }")).Parameters));

      var typed = Some(Assert.IsType<Expr.AnonymousMethod>(Value("delegate(int a, out int b) { b = a; }")).Parameters);
      Assert.Equal(new[] { "a", "b" }, typed.Select(p => p.Name.Id));
      Assert.IsType<FormalParameterModifier.Out>(Some(typed[1].Modifier));
    }
  }
}
