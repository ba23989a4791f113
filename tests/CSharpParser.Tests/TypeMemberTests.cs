/*
 * Checks how the parser reads type members. Each test parses one type declaration, takes its
 * member list through Members, and checks member kinds, names, modifiers, parameters, accessors
 * and spans. Name renders type and name expressions back into short strings, so qualified,
 * generic, aliased and array names can be compared as text, and Some unwraps option values while
 * asserting that they are present. The closing tests cover members that make the whole parse fail,
 * read through GetMaxRollbackPosAndIds, and bad statements inside member bodies, which are
 * recovered without losing the members that follow.
 */
using System.Linq;
using CSharpParser;
using Nemerle.Core;
using Nemerle.Peg;
using static CSharpParser.Tests.Parsing;

namespace CSharpParser.Tests
{
  public class TypeMemberTests
  {
    /// <summary>The members of the one type that the text declares.</summary>
    private static list<TypeMember> Members(string text)
    {
      // Fails unless the source declares exactly one top-level type.
      var type = Assert.IsType<NamespaceNode.TypeDeclaration>(Assert.Single(Parse(text).Members));
      switch (type.Declaration)
      {
        case TypeDeclaration.Class c: return c.Members;
        case TypeDeclaration.Struct s: return s.Members;
        case TypeDeclaration.Interface i: return i.Members;
        // The default branch asserts Enum, so any other declaration kind fails here.
        default: return Assert.IsType<TypeDeclaration.Enum>(type.Declaration).Members;
      }
    }

    /// <summary>
    /// Asserts that the option holds a value and returns it; None fails the test.
    /// </summary>
    private static T Some<T>(option<T> value)
    {
      return Assert.IsType<option<T>.Some>(value).Value;
    }

    /// <summary>A simple name, a predefined type or a dotted name as written ("int", "IFoo.Bar").</summary>
    private static string Name(Expr name)
    {
      // Builds the string recursively: IEnumerable<T> gives Name(IEnumerable) + "<" + "T" + ">",
      // and generic arguments are joined by commas without spaces.
      switch (name)
      {
        case Expr.Ref r: return r.Id.Id;
        case Expr.PredefinedType p: return p.Keyword;
        // An alias renders with one colon; the member case adds the second, so global followed by
        // System reads global::System.
        case Expr.Alias a: return a.Id.Id + ":";
        case Expr.GenericType g: return Name(g.Target) + "<" + string.Join(",", g.Args.Select(Name)) + ">";
        // An array type shows as its element type followed by [].
        case Expr.SpecifiedType t: return Name(t.Type) + "[]";
        default:
          var member = Assert.IsType<Expr.Member>(name);
          // The separator is a second colon after an alias target and a dot otherwise.
          return Name(member.Target) + (member.Target is Expr.Alias ? ":" : ".") + Name(member.Name);
      }
    }

    [Fact]
    public void ParsesTheMembersOfAClass()
    {
      var members = Members(@"
public class Account
{
  private decimal balance = 0;
  public decimal Balance { get { return balance; } }
  public Account(decimal initial) { balance = initial; }
  public void Deposit(decimal amount) { balance += amount; }
}");
      // Four members: the field, the property, the constructor and the method.
      Assert.Equal(4, members.Count);
      var field = Assert.IsType<TypeMember.Field>(members[0]);
      Assert.Equal("balance", Assert.Single(field.Declarators).Value.Field0.Id);
      var property = Assert.IsType<TypeMember.Property>(members[1]);
      Assert.Equal("Balance", Name(property.Name));
      Assert.IsType<PropertyAccessor.Get>(Some(property.Getter));
      // A get-only property has None for Setter.
      Assert.IsType<option<PropertyAccessor>.None>(property.Setter);
      Assert.Equal("Account", Assert.IsType<TypeMember.Constructor>(members[2]).Name.Id);
      var method = Assert.IsType<TypeMember.Method>(members[3]);
      Assert.Equal("Deposit", Name(method.Name));
      Assert.Equal("amount", Assert.Single(method.Parameters).Name.Id);
    }

    [Fact]
    public void FieldsAndConstantsKeepEveryDeclarator()
    {
      const string source = @"class C
{
  [Obsolete] protected static readonly int[] a = { 1, 2 }, b;
  public const long Max = 10, Min = -Max;
}";
      var members = Members(source);
      var field = Assert.IsType<TypeMember.Field>(members[0]);
      Assert.Single(field.Attributes);
      // Modifiers are compared by their node class names, in source order.
      Assert.Equal(new[] { "Protected", "Static", "Readonly" }, field.Modifiers.Select(m => m.GetType().Name));
      Assert.Equal("int[]", Name(field.Type));
      Assert.Equal(new[] { "a", "b" }, field.Declarators.Select(d => d.Value.Field0.Id));
      Assert.IsType<VariableInitializer.Complex>(field.Declarators[0].Value.Field1);
      // b has no initializer, so its Field1 is null.
      Assert.Null(field.Declarators[1].Value.Field1);
      // The field's span starts at its attribute and ends at the semicolon.
      Assert.Equal("[Obsolete] protected static readonly int[] a = { 1, 2 }, b;", Text(source, field));

      var constant = Assert.IsType<TypeMember.Constant>(members[1]);
      Assert.Equal("long", Name(constant.Type));
      Assert.Equal(new[] { "Max", "Min" }, constant.Declarators.Select(d => d.Value.Field0.Id));
      // A declarator's span covers the name and its initializer, without the comma before it.
      Assert.Equal("Min = -Max", Text(source, constant.Declarators[1]));
      Assert.Equal("-", Assert.IsType<Expr.Prefix>(constant.Declarators[1].Value.Field1).Op.Id);
    }

    [Fact]
    public void MethodsCarryTypeParametersParameterModifiersAndDefaults()
    {
      const string source = @"static class C
{
  public static T Find<T, U>(this List<T> items, ref int index, out U found, params object[] rest) where T : class, new() where U : struct { found = default(U); return null; }
  [return: X] void Log(string text = ""none"", int level = 2) { }
  abstract void Hook();
}";
      var members = Members(source);
      var find = Assert.IsType<TypeMember.Method>(members[0]);
      Assert.Equal("Find", Name(find.Name));
      // The return type T is a plain name reference.
      Assert.Equal("T", Name(find.ReturnType));
      Assert.Equal(new[] { "T", "U" }, find.TypeParameters.Select(p => p.Name.Id));
      Assert.Equal(new[] { "items", "index", "found", "rest" }, find.Parameters.Select(p => p.Name.Id));
      // this, ref, out and params each map to a modifier class of the same name.
      Assert.Equal(new[] { "This", "Ref", "Out", "Params" }, find.Parameters.Select(p => Some(p.Modifier).GetType().Name));
      Assert.Equal("List<T>", Name(Some(find.Parameters[0].Type)));
      Assert.Equal(new[] { "T", "U" }, find.Constraints.Select(c => c.ParameterName.Id));
      // T : class, new() gives two constraints for T.
      Assert.Equal(2, find.Constraints[0].Constraints.Count);
      Assert.Equal(2, Assert.IsType<Statement.Block>(find.Body).Statements.Count);

      var log = Assert.IsType<TypeMember.Method>(members[1]);
      // [return: X] is an attribute with a return target.
      Assert.Equal("Return", Some(Assert.Single(log.Attributes).Target).GetType().Name);
      // The method starts at its attribute, not at void.
      Assert.Equal(source.IndexOf("[return"), log.StartPos);
      var text = Assert.IsType<Literal.String>(Assert.IsType<Expr.LiteralExpr>(Some(log.Parameters[0].DefaultValue)).Value);
      // The default value is the string literal whose Value is none, without its quotes.
      Assert.Equal("none", text.Value);
      // level has no modifier, so Modifier is None.
      Assert.IsType<option<FormalParameterModifier>.None>(log.Parameters[1].Modifier);
      Assert.Equal("int level = 2", Text(source, log.Parameters[1]));

      var hook = Assert.IsType<TypeMember.Method>(members[2]);
      Assert.Empty(hook.Parameters);
      // abstract void Hook(); has Statement.Empty as its body for the bare semicolon.
      Assert.IsType<Statement.Empty>(hook.Body);
    }

    [Fact]
    public void PropertyAccessorsComeBackAsGetAndSetInEitherOrder()
    {
      const string source = @"class C
{
  public int A { get { return 1; } protected internal set { } }
  int B { [Conditional] set { } get; }
  public virtual int C { set; }
}";
      var members = Members(source);
      var a = Assert.IsType<TypeMember.Property>(members[0]);
      var getA = Assert.IsType<PropertyAccessor.Get>(Some(a.Getter));
      Assert.Single(Assert.IsType<Statement.Block>(getA.Body).Statements);
      var setA = Assert.IsType<PropertyAccessor.Set>(Some(a.Setter));
      // The setter keeps both of its modifiers, and its span starts at the first of them.
      Assert.Equal(new[] { "Protected", "Internal" }, setA.Modifiers.Select(m => m.GetType().Name));
      Assert.Equal("protected internal set { }", Text(source, setA));

      var b = Assert.IsType<TypeMember.Property>(members[1]);
      var getB = Assert.IsType<PropertyAccessor.Get>(Some(b.Getter));
      // get; without a body gives Statement.Empty.
      Assert.IsType<Statement.Empty>(getB.Body);
      var setB = Assert.IsType<PropertyAccessor.Set>(Some(b.Setter));
      Assert.Single(setB.Attributes);
      // B's setter is written first, yet it is still returned as Setter; the start positions show
      // the source order.
      Assert.True(setB.StartPos < getB.StartPos);

      var c = Assert.IsType<TypeMember.Property>(members[2]);
      // A set-only property has None for Getter.
      Assert.IsType<option<PropertyAccessor>.None>(c.Getter);
      Assert.IsType<PropertyAccessor.Set>(Some(c.Setter));
    }

    [Fact]
    public void IndexersTakeParametersAndAnOptionalInterface()
    {
      var members = Members(@"class C
{
  public string this[int row, params int[] columns] { get { return null; } }
  int IList<int>.this[int index] { set { } get { return 0; } }
}");
      var plain = Assert.IsType<TypeMember.Indexer>(members[0]);
      Assert.Equal("string", Name(plain.Type));
      Assert.IsType<option<Expr>.None>(plain.InterfaceType);
      // Indexer parameters are kept like method parameters, including params.
      Assert.Equal(new[] { "row", "columns" }, plain.Parameters.Select(p => p.Name.Id));
      Assert.IsType<FormalParameterModifier.Params>(Some(plain.Parameters[1].Modifier));
      Assert.IsType<option<PropertyAccessor>.None>(plain.Setter);

      var explicitOne = Assert.IsType<TypeMember.Indexer>(members[1]);
      // The interface type before .this is kept as InterfaceType and renders as IList<int>.
      Assert.Equal("IList<int>", Name(Some(explicitOne.InterfaceType)));
      // The set accessor is written first, but each accessor still lands in its own slot.
      Assert.IsType<PropertyAccessor.Get>(Some(explicitOne.Getter));
      Assert.IsType<PropertyAccessor.Set>(Some(explicitOne.Setter));
    }

    [Fact]
    public void EventsAreFieldLikeOrHaveAddAndRemoveInEitherOrder()
    {
      const string source = @"class C
{
  public event EventHandler<Args> Changed, Closed = null;
  event Action Started { add { list += value; } remove { } }
  event Action IRunner.Stopped { [A] remove { } add { } }
}";
      var members = Members(source);
      var fieldLike = Assert.IsType<TypeMember.EventField>(members[0]);
      Assert.Equal("EventHandler<Args>", Name(fieldLike.Type));
      // Changed has no initializer; Closed = null gives a Simple one.
      Assert.Equal(new[] { "Changed", "Closed" }, fieldLike.Declarators.Select(d => d.Value.Field0.Id));
      Assert.IsType<VariableInitializer.Simple>(fieldLike.Declarators[1].Value.Field1);

      var started = Assert.IsType<TypeMember.Event>(members[1]);
      Assert.Equal("Started", Name(started.Name));
      Assert.Single(Assert.IsType<Statement.Block>(Assert.IsType<PropertyAccessor.Add>(started.Adder).Body).Statements);
      Assert.IsType<PropertyAccessor.Remove>(started.Remover);
      // A property-like event's span runs from event to its closing brace.
      Assert.Equal("event Action Started { add { list += value; } remove { } }", Text(source, started));

      var stopped = Assert.IsType<TypeMember.Event>(members[2]);
      // An explicit interface event keeps the qualifier in its Name.
      Assert.Equal("IRunner.Stopped", Name(stopped.Name));
      var remove = Assert.IsType<PropertyAccessor.Remove>(stopped.Remover);
      Assert.Single(remove.Attributes);
      // add is written second, yet it is returned as Adder, and its span covers only add { }.
      Assert.Equal("add { }", Text(source, Assert.IsType<PropertyAccessor.Add>(stopped.Adder)));
    }

    [Theory]
    [InlineData("public static V operator +(V a, V b) { return a; }", "+", "V", 2)]
    [InlineData("public static bool operator ==(V a, V b) { return true; }", "==", "bool", 2)]
    [InlineData("public static bool operator !(V a) { return false; }", "!", "bool", 1)]
    [InlineData("public static V operator <<(V a, int n) { return a; }", "<<", "V", 2)]
    [InlineData("public static V operator --(V a) { return a; }", "--", "V", 1)]
    [InlineData("public static bool operator true(V a) { return true; }", "true", "bool", 1)]
    [InlineData("public static implicit operator long(V a) { return 0; }", "implicit", "long", 1)]
    [InlineData("public static explicit operator V[](int n) { return null; }", "explicit", "V[]", 1)]
    public void OperatorsAreNamedByTheirTokenOrConversionKind(string declaration, string name, string returnType, int parameters)
    {
      // Each declaration sits in struct V, so Members yields its single member.
      var source = "struct V { " + declaration + " }";
      var op = Assert.IsType<TypeMember.Operator>(Assert.Single(Members(source)));
      // The operator's name is its token, or implicit or explicit for conversions, and its span
      // text is that same token, such as "<<" or "true".
      Assert.Equal(name, op.Name.Id);
      Assert.Equal(name, Text(source, op.Name));
      // For conversion operators the target type is the ReturnType, such as V[] for the explicit
      // one.
      Assert.Equal(returnType, Name(op.ReturnType));
      Assert.Equal(parameters, op.Parameters.Count);
      Assert.Equal(new[] { "Public", "Static" }, op.Modifiers.Select(m => m.GetType().Name));
      // The operator's span covers the whole declaration, from the first modifier to the closing
      // brace.
      Assert.Equal(declaration, Text(source, op));
    }

    [Fact]
    public void ConstructorsTakeThisOrBaseInitializersAndDestructorsATilde()
    {
      const string source = @"class C : B
{
  public C() : this(0, ""x"") { }
  protected C(int n, ref string s) : base(ref s) { Count = n; }
  static C() { }
  ~C() { }
}";
      var members = Members(source);
      var first = Assert.IsType<TypeMember.Constructor>(members[0]);
      Assert.Empty(first.Parameters);
      var toThis = Assert.IsType<ConstructorInitializer.This>(Some(first.Initializer));
      Assert.Equal(2, toThis.Arguments.Count);
      // The initializer's span starts at the colon.
      Assert.Equal(@": this(0, ""x"")", Text(source, toThis));

      var second = Assert.IsType<TypeMember.Constructor>(members[1]);
      Assert.Equal(2, second.Parameters.Count);
      var toBase = Assert.IsType<ConstructorInitializer.Base>(Some(second.Initializer));
      // ref s as a base argument keeps its Ref modifier.
      Assert.IsType<FunctionArgumentModifier.Ref>(Some(Assert.Single(toBase.Arguments).Modifier));

      var staticOne = Assert.IsType<TypeMember.Constructor>(members[2]);
      // static C() has Static as its only modifier and no initializer.
      Assert.IsType<Modifier.Static>(Assert.Single(staticOne.Modifiers));
      Assert.IsType<option<ConstructorInitializer>.None>(staticOne.Initializer);

      var destructor = Assert.IsType<TypeMember.Destructor>(members[3]);
      Assert.Equal("C", destructor.Name.Id);
      // The destructor's span includes the tilde.
      Assert.Equal("~C() { }", Text(source, destructor));
    }

    [Fact]
    public void FixedBuffersNestedTypesAndEnumMembers()
    {
      const string source = @"unsafe struct S
{
  public fixed char name[32], code[N * 2];
  class Inner<T> where T : new() { int x; }
  delegate void Handler(int n);
  enum Mode : byte { Off, On = 1, Auto = On << 1, }
}";
      var members = Members(source);
      var buffer = Assert.IsType<TypeMember.FixedSizeBuffer>(members[0]);
      Assert.Equal("char", Name(buffer.ElementType));
      Assert.Equal(new[] { "name", "code" }, buffer.Declarators.Select(d => d.Value.Field0.Id));
      // Field1 of a fixed buffer declarator holds the size expression, 32 or N * 2.
      Assert.Equal("32", Assert.IsType<Literal.Integer>(Assert.IsType<Expr.LiteralExpr>(buffer.Declarators[0].Value.Field1).Value).Digits);
      Assert.Equal("*", Assert.IsType<Expr.Binary>(buffer.Declarators[1].Value.Field1).Op.Id);
      // The declarator's span covers the name and its bracketed size.
      Assert.Equal("code[N * 2]", Text(source, buffer.Declarators[1]));

      var inner = Assert.IsType<TypeDeclaration.Class>(Assert.IsType<TypeMember.NestedType>(members[1]).Declaration);
      Assert.Equal("Inner", inner.Name.Id);
      // The nested class keeps its single where constraint and its single field.
      Assert.Single(inner.Constraints);
      Assert.IsType<TypeMember.Field>(Assert.Single(inner.Members));
      Assert.Equal("Handler", Assert.IsType<TypeDeclaration.Delegate>(Assert.IsType<TypeMember.NestedType>(members[2]).Declaration).Name.Id);

      var mode = Assert.IsType<TypeDeclaration.Enum>(Assert.IsType<TypeMember.NestedType>(members[3]).Declaration);
      // The enum's underlying type byte is its only base type.
      Assert.Equal("byte", Name(Assert.Single(mode.BaseTypes)));
      // Cast throws if any enum member is not an EnumMember.
      var values = mode.Members.Cast<TypeMember.EnumMember>().ToList();
      Assert.Equal(new[] { "Off", "On", "Auto" }, values.Select(v => v.Name.Id));
      // Off has no value, and the trailing comma after Auto adds no fourth member.
      Assert.IsType<option<Expr>.None>(values[0].Value);
      Assert.IsType<Expr.LiteralExpr>(Some(values[1].Value));
      Assert.Equal("<<", Assert.IsType<Expr.Binary>(Some(values[2].Value)).Op.Id);
      Assert.Equal("Auto = On << 1", Text(source, values[2]));
    }

    [Fact]
    public void ExplicitInterfaceMemberNamesAreQualified()
    {
      var members = Members(@"class C
{
  void IDisposable.Dispose() { }
  IEnumerator<T> IEnumerable<T>.GetEnumerator() { return null; }
  void global::System.IObserver<int>.OnNext<U>(U value) { }
  int IFoo.Count { get { return 0; } }
}");
      // An explicit interface method keeps the interface in its Name as a dotted member access.
      Assert.Equal("IDisposable.Dispose", Name(Assert.IsType<TypeMember.Method>(members[0]).Name));
      var enumerator = Assert.IsType<TypeMember.Method>(members[1]);
      Assert.Equal("IEnumerable<T>.GetEnumerator", Name(enumerator.Name));
      Assert.Equal("IEnumerator<T>", Name(enumerator.ReturnType));
      var onNext = Assert.IsType<TypeMember.Method>(members[2]);
      // The alias, the namespace, the generic interface and the method name render in order, and
      // OnNext keeps its own type parameter.
      Assert.Equal("global::System.IObserver<int>.OnNext", Name(onNext.Name));
      Assert.Equal("U", Assert.Single(onNext.TypeParameters).Name.Id);
      Assert.Equal("IFoo.Count", Name(Assert.IsType<TypeMember.Property>(members[3]).Name));
    }

    [Theory]
    [InlineData("class C { int P { } }", "} }", 274)]
    [InlineData("class C { event E X { add { } } }", "} }", 277)]
    [InlineData("class C { public static C operator @(C a) { return a; } }", "@(", 285)]
    [InlineData("class C { C() : self() { } }", ": self", 290)]
    [InlineData("class C { void M(int a,) { } }", ") {", 266)]
    [InlineData("struct S { fixed int b[]; }", "]; }", 112)]
    [InlineData("enum E { A = }", "}", 112)]
    public void AMemberThatDoesNotParseFailsTheParseWhereItStops(string source, string rest, int ruleId)
    {
      // The whole parse must fail, with no recovery at member level.
      var parser = new Parser();
      Assert.IsType<option<CompilationUnit>.None>(parser.Parse(new SourceSnapshot(source)));
      var stop = parser.GetMaxRollbackPosAndIds();
      // The farthest failure position must equal the last occurrence of rest. In "class C { int P
      // { } }" that is the "} }" at the end, where the property with no accessors stops.
      Assert.Equal(source.LastIndexOf(rest), stop.Field0);
      // The given rule id must be among those reported at that position.
      Assert.Contains(ruleId, stop.Field1);
    }

    [Fact]
    public void ABadStatementInAMemberBodyIsRecoveredAndTheMembersGoOn()
    {
      // Missing semicolons inside M's block and inside the getter's block become Error statements,
      // and the field int y; after them still parses.
      const string source = "class C { void M() { int x = 1 } int P { get { return 1 } } int y; }";
      var members = Members(source);
      Assert.Equal(3, members.Count);
      var body = Assert.IsType<Statement.Block>(Assert.IsType<TypeMember.Method>(members[0]).Body);
      // The error text "int x = 1 " stops at the closing brace of the method body.
      Assert.Equal("int x = 1 ", Assert.IsType<Statement.Error>(Assert.Single(body.Statements)).Text);
      var getter = Assert.IsType<PropertyAccessor.Get>(Some(Assert.IsType<TypeMember.Property>(members[1]).Getter));
      Assert.IsType<Statement.Error>(Assert.Single(Assert.IsType<Statement.Block>(getter.Body).Statements));
      // The field after both recovered bodies is still the third member.
      Assert.IsType<TypeMember.Field>(members[2]);
    }
  }
}
