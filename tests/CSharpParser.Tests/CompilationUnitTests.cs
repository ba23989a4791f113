/*
 * Checks the CompilationUnit that the parser builds from whole source texts: leading directive
 * lines and comments, extern aliases and using directives, global and local attribute sections,
 * nested namespaces, each kind of type declaration with its modifiers, type parameters, constraint
 * clauses and base types, and texts that fail. Most tests go through the imported Parse and Text
 * helpers, unwrap the expected node kinds with xUnit casts, and compare names, StartPos offsets
 * and source spans. The private Name helper prints name expressions back as text, so qualified and
 * generic names compare as strings. The failing cases call a Parser directly, read its furthest
 * position and rule ids, then reuse it on a valid text.
 */
using System.Linq;
using CSharpParser;
using Nemerle.Core;
using Nemerle.Peg;
using static CSharpParser.Tests.Parsing;

namespace CSharpParser.Tests
{
  public class CompilationUnitTests
  {
    [Fact]
    public void ParsesWholeCompilationUnit()
    {
      // The sample puts a leading #region line and a line comment before every kind of top-level
      // item, in their required order: extern alias, using directives, a global attribute section,
      // then a namespace holding one attributed generic class with a base type and a constraint
      // clause.
      const string source = @"#region header
// a file
extern alias Legacy;
using System;
using IO = System.IO;
[assembly: AssemblyTitle(""demo"")]
namespace Demo.App
{
  [Serializable]
  public sealed class Box<T> : IBox<T> where T : class
  {
  }
}";
      var unit = Parse(source);
      Assert.Equal("Legacy", Assert.Single(unit.ExternAliases).Name.Id);
      // The plain using yields a Namespace directive and the "IO = System.IO" form yields an
      // Alias, kept in source order at indexes 0 and 1.
      Assert.IsType<UsingDirective.Namespace>(unit.UsingDirectives[0]);
      Assert.Equal("IO", Assert.IsType<UsingDirective.Alias>(unit.UsingDirectives[1]).Name.Id);
      var global = Assert.Single(unit.GlobalAttributes);
      Assert.IsType<CustomAttributeTarget.Assembly>(Assert.IsType<option<CustomAttributeTarget>.Some>(global.Target).Value);

      // "Demo.App" is read back through Name, since a dotted namespace name is a Member expression
      // rather than a single identifier.
      var ns = Assert.IsType<NamespaceNode.Namespace>(Assert.Single(unit.Members));
      Assert.Equal("Demo.App", Name(ns.Name));
      var box = Assert.IsType<TypeDeclaration.Class>(Assert.IsType<NamespaceNode.TypeDeclaration>(Assert.Single(ns.Members)).Declaration);
      Assert.Equal("Box", box.Name.Id);
      Assert.Equal("Serializable", Name(Assert.Single(box.Attributes).Name));
      // Modifiers are compared by their runtime types, so both kind and order matter: Public
      // before Sealed, as written.
      Assert.Equal(new[] { typeof(Modifier.Public), typeof(Modifier.Sealed) }, box.Modifiers.Select(m => m.GetType()));
      Assert.Equal("T", Assert.Single(box.TypeParameters).Name.Id);
      Assert.Equal("IBox<T>", Name(Assert.Single(box.BaseTypes)));
      Assert.IsType<TypeParameterConstraint.Class>(Assert.Single(Assert.Single(box.Constraints).Constraints));
      // The unit begins at the extern alias, not at 0: the #region line and the comment before it
      // are skipped and not counted in the unit's span.
      Assert.Equal(source.IndexOf("extern"), unit.StartPos);
    }

    /// <summary>
    /// Each classStart is the index of "class" after the trivia; e.g. "#define X" is 9 characters
    /// and "\r\n" takes indexes 9 and 10, so "class" starts at 11. The rows cover the line ends \n,
    /// \r\n, a lone \r and U+2029 after a directive, and \n and U+2028 after a line comment.
    /// </summary>
    [Theory]
    [InlineData("#region header\nclass A {}", 15)]
    [InlineData("#define X\r\nclass A {}", 11)]
    [InlineData("#line 1\rclass A {}", 8)]
    [InlineData("#region x\u2029class A {}", 10)]
    [InlineData("// line\n/* block\n */ class A {} // after", 21)]
    [InlineData("// line\u2028class A {}", 8)]
    public void SkipsLeadingDirectiveLineAndComments(string source, int classStart)
    {
      var unit = Parse(source);
      var type = Assert.IsType<NamespaceNode.TypeDeclaration>(Assert.Single(unit.Members));
      Assert.Equal("A", Assert.IsType<TypeDeclaration.Class>(type.Declaration).Name.Id);
      // Both the unit and its only type declaration start at classStart, so leading trivia belongs
      // to neither span.
      Assert.Equal(classStart, unit.StartPos);
      Assert.Equal(classStart, type.StartPos);
    }

    /// <summary>
    /// Empty text, a lone directive line with no line end, and text holding only white space and
    /// comments all parse into a unit whose four lists are empty.
    /// </summary>
    [Theory]
    [InlineData("")]
    [InlineData("#pragma warning disable")]
    [InlineData("  // only a comment\n/* and a block */\n")]
    public void ParsesUnitWithoutDeclarations(string source)
    {
      var unit = Parse(source);
      Assert.Empty(unit.ExternAliases);
      Assert.Empty(unit.UsingDirectives);
      Assert.Empty(unit.GlobalAttributes);
      Assert.Empty(unit.Members);
    }

    [Fact]
    public void ReadsExternAliasesAndUsingDirectivesAtTopAndInNamespaces()
    {
      // The directives are written with and without spaces around "=", with a global:: prefix and
      // with a generic target, and the namespace body repeats the extern alias and using forms so
      // both levels are checked.
      const string source = "extern alias A;extern alias B;\nusing System.Text;\nusing Col = global::System.Collections.Generic;\nusing L=List<int>;\n"
        + "namespace N { extern alias C; using D; using E = D.E; class X {} }";
      var unit = Parse(source);
      Assert.Equal(new[] { "A", "B" }, unit.ExternAliases.Select(a => a.Name.Id));
      // The span of an extern alias runs from "extern" through its semicolon.
      Assert.Equal("extern alias B;", Text(source, unit.ExternAliases[1]));

      var text = Assert.IsType<UsingDirective.Namespace>(unit.UsingDirectives[0]);
      Assert.Equal("System.Text", Name(text.Name));
      Assert.Equal("using System.Text;", Text(source, text));
      var col = Assert.IsType<UsingDirective.Alias>(unit.UsingDirectives[1]);
      Assert.Equal("Col", col.Name.Id);
      // Name prints "::" after an Alias target, so the global:: prefix survives the round trip.
      Assert.Equal("global::System.Collections.Generic", Name(col.Target));
      Assert.Equal("using Col = global::System.Collections.Generic;", Text(source, col));
      var list = Assert.IsType<UsingDirective.Alias>(unit.UsingDirectives[2]);
      Assert.Equal("L", list.Name.Id);
      Assert.Equal("List<int>", Name(list.Target));

      var ns = Assert.IsType<NamespaceNode.Namespace>(Assert.Single(unit.Members));
      Assert.Equal("C", Assert.Single(ns.ExternAliases).Name.Id);
      Assert.Equal("D", Name(Assert.IsType<UsingDirective.Namespace>(ns.UsingDirectives[0]).Name));
      Assert.Equal("D.E", Name(Assert.IsType<UsingDirective.Alias>(ns.UsingDirectives[1]).Target));
      Assert.Single(ns.Members);
    }

    [Fact]
    public void GlobalAttributeSectionsGiveTheirTargetToEachAttribute()
    {
      // Two sections share the assembly target, the second ending in a trailing comma, and the
      // module target has spaces around its colon; "[Local]" has no global target.
      const string source = "[assembly: Title(\"x\"), Guid][assembly:Trailing,]\n[module : CLSCompliant(true)]\n[Local] class A {}";
      var unit = Parse(source);
      // Attributes from all global sections are flattened into one list in source order: four
      // names from three sections.
      Assert.Equal(new[] { "Title", "Guid", "Trailing", "CLSCompliant" }, unit.GlobalAttributes.Select(a => Name(a.Name)));
      Assert.Equal(new[] { typeof(CustomAttributeTarget.Assembly), typeof(CustomAttributeTarget.Assembly), typeof(CustomAttributeTarget.Assembly), typeof(CustomAttributeTarget.Module) },
        unit.GlobalAttributes.Select(a => Assert.IsType<option<CustomAttributeTarget>.Some>(a.Target).Value.GetType()));
      var title = unit.GlobalAttributes[0];
      // An attribute's span covers its name and argument list but not the section's target or
      // brackets.
      Assert.Equal("Title(\"x\")", Text(source, title));
      Assert.IsType<Literal.String>(Assert.IsType<Expr.LiteralExpr>(Assert.Single(title.Args).Value).Value);
      // "Guid" has no parentheses, which gives an empty argument list.
      Assert.Empty(unit.GlobalAttributes[1].Args);
      Assert.IsType<Literal.Boolean>(Assert.IsType<Expr.LiteralExpr>(Assert.Single(unit.GlobalAttributes[3].Args).Value).Value);

      // A section without a global target belongs to the declaration after it.
      var cls = Assert.IsType<TypeDeclaration.Class>(Assert.IsType<NamespaceNode.TypeDeclaration>(Assert.Single(unit.Members)).Declaration);
      var local = Assert.Single(cls.Attributes);
      Assert.Equal("Local", Name(local.Name));
      Assert.IsType<option<CustomAttributeTarget>.None>(local.Target);
    }

    [Fact]
    public void NamespacesNestAndTakeQualifiedNames()
    {
      // The semicolon after the first namespace's closing brace is accepted between members, so
      // exactly two namespaces are counted.
      const string source = "namespace A.B.C { namespace D { } }; namespace E { class F {} }";
      var unit = Parse(source);
      Assert.Equal(2, unit.Members.Count);
      var abc = Assert.IsType<NamespaceNode.Namespace>(unit.Members[0]);
      // A dotted name nests to the left: "A.B.C" becomes Member(Member(A, B), C), so C is the
      // outer Name and A.B its Target.
      var name = Assert.IsType<Expr.Member>(abc.Name);
      Assert.Equal("C", Assert.IsType<Expr.Ref>(name.Name).Id.Id);
      var ab = Assert.IsType<Expr.Member>(name.Target);
      Assert.Equal("A", Assert.IsType<Expr.Ref>(ab.Target).Id.Id);
      Assert.Equal("B", Assert.IsType<Expr.Ref>(ab.Name).Id.Id);
      Assert.Equal("A.B.C", Text(source, abc.Name));
      Assert.Equal(0, abc.StartPos);

      var d = Assert.IsType<NamespaceNode.Namespace>(Assert.Single(abc.Members));
      Assert.Equal("D", Name(d.Name));
      Assert.Empty(d.Members);
      var e = Assert.IsType<NamespaceNode.Namespace>(unit.Members[1]);
      // The second namespace starts at its own keyword, after the semicolon and space that follow
      // the first.
      Assert.Equal(source.IndexOf("namespace E"), e.StartPos);
      Assert.IsType<NamespaceNode.TypeDeclaration>(Assert.Single(e.Members));
    }

    [Fact]
    public void ReadsEachKindOfTypeDeclarationAtTopAndNested()
    {
      // The same five declaration kinds appear nested inside class C and at the top level in
      // another order; the top-level enum has a long base, a value and a trailing comma, and the
      // delegate an array return type and a ref parameter.
      const string source = "class C { struct S {} interface I {} enum E {} delegate void D(); class N {} }\n"
        + "struct S {} interface I {} enum E : long { A, B = 2, } delegate int[] D(int a, ref string b);";
      var unit = Parse(source);
      var types = unit.Members.Select(m => Assert.IsType<NamespaceNode.TypeDeclaration>(m).Declaration).ToList();
      Assert.Equal(new[] { typeof(TypeDeclaration.Class), typeof(TypeDeclaration.Struct), typeof(TypeDeclaration.Interface), typeof(TypeDeclaration.Enum), typeof(TypeDeclaration.Delegate) },
        types.Select(t => t.GetType()));

      // Nested declarations arrive as TypeMember.NestedType wrapping the same TypeDeclaration
      // classes used at namespace level, in written order.
      var nested = ((TypeDeclaration.Class)types[0]).Members.Select(m => Assert.IsType<TypeMember.NestedType>(m).Declaration).ToList();
      Assert.Equal(new[] { typeof(TypeDeclaration.Struct), typeof(TypeDeclaration.Interface), typeof(TypeDeclaration.Enum), typeof(TypeDeclaration.Delegate), typeof(TypeDeclaration.Class) },
        nested.Select(t => t.GetType()));
      Assert.Equal("N", ((TypeDeclaration.Class)nested[4]).Name.Id);

      var e = (TypeDeclaration.Enum)types[3];
      Assert.Equal("E", e.Name.Id);
      // The enum's underlying type is stored in BaseTypes as a PredefinedType keyword.
      Assert.Equal("long", Assert.IsType<Expr.PredefinedType>(Assert.Single(e.BaseTypes)).Keyword);
      Assert.Equal(new[] { "A", "B" }, e.Members.Select(m => Assert.IsType<TypeMember.EnumMember>(m).Name.Id));
      // Only B has an initializer; its value is a literal whose Digits keep the written "2".
      var two = Assert.IsType<option<Expr>.Some>(((TypeMember.EnumMember)e.Members[1]).Value).Value;
      Assert.Equal("2", Assert.IsType<Literal.Integer>(Assert.IsType<Expr.LiteralExpr>(two).Value).Digits);

      var d = (TypeDeclaration.Delegate)types[4];
      Assert.Equal("D", d.Name.Id);
      // The return type's span includes its rank specifier, and the delegate's span ends at its
      // semicolon.
      Assert.Equal("int[]", Text(source, d.ReturnType));
      Assert.Equal(new[] { "a", "b" }, d.FormalParameters.Select(p => p.Name.Id));
      Assert.Equal("delegate int[] D(int a, ref string b);", Text(source, d));
      // The nested "delegate void D();" has an empty parameter list.
      Assert.Empty(((TypeDeclaration.Delegate)nested[3]).FormalParameters);
    }

    [Fact]
    public void MapsEveryModifierKeyword()
    {
      // Fifteen modifier keywords precede one class; the second line checks that an attribute
      // section before "internal" is not read as a modifier, and that a delegate takes one.
      var unit = Parse("new public protected internal private abstract sealed static readonly volatile virtual override extern unsafe partial class X {}\n"
        + "[A] internal enum E { } public delegate void D();");
      var types = unit.Members.Select(m => Assert.IsType<NamespaceNode.TypeDeclaration>(m).Declaration).ToList();
      // The expected list follows the written order, one node per keyword.
      Assert.Equal(new[]
      {
        typeof(Modifier.New), typeof(Modifier.Public), typeof(Modifier.Protected), typeof(Modifier.Internal), typeof(Modifier.Private),
        typeof(Modifier.Abstract), typeof(Modifier.Sealed), typeof(Modifier.Static), typeof(Modifier.Readonly), typeof(Modifier.Volatile),
        typeof(Modifier.Virtual), typeof(Modifier.Override), typeof(Modifier.Extern), typeof(Modifier.Unsafe), typeof(Modifier.Partial)
      }, ((TypeDeclaration.Class)types[0]).Modifiers.Select(m => m.GetType()));
      Assert.IsType<Modifier.Internal>(Assert.Single(((TypeDeclaration.Enum)types[1]).Modifiers));
      Assert.IsType<Modifier.Public>(Assert.Single(((TypeDeclaration.Delegate)types[2]).Modifiers));
    }

    [Fact]
    public void ReadsAttributesOfTypesTypeParametersAndEnumMembers()
    {
      // Eight sections precede the class: the first two with no target, the next six each with a
      // different target, the last with a trailing comma. Further sections sit on a type
      // parameter, an enum, an enum member and a delegate.
      const string source = "[System.Serializable, Obsolete(\"old\", true)] [type: Guid][return: R][field: F][event: V][method: M][param: P][property: Q,]\n"
        + "class A<[In] T> {}\n[Flags] enum E { [Off] None }\n[Marshal] delegate void D();";
      var unit = Parse(source);
      var types = unit.Members.Select(m => Assert.IsType<NamespaceNode.TypeDeclaration>(m).Declaration).ToList();

      var a = (TypeDeclaration.Class)types[0];
      // All nine attributes from the eight sections before the class attach to the class in order,
      // whatever their targets.
      Assert.Equal(new[] { "System.Serializable", "Obsolete", "Guid", "R", "F", "V", "M", "P", "Q" }, a.Attributes.Select(x => Name(x.Name)));
      Assert.IsType<option<CustomAttributeTarget>.None>(a.Attributes[0].Target);
      Assert.Equal(2, a.Attributes[1].Args.Count);
      Assert.Equal("Obsolete(\"old\", true)", Text(source, a.Attributes[1]));
      Assert.Equal(new[]
      {
        typeof(CustomAttributeTarget.Type), typeof(CustomAttributeTarget.Return), typeof(CustomAttributeTarget.Field), typeof(CustomAttributeTarget.Event),
        typeof(CustomAttributeTarget.Method), typeof(CustomAttributeTarget.Param), typeof(CustomAttributeTarget.Property)
      }, a.Attributes.Skip(2).Select(x => Assert.IsType<option<CustomAttributeTarget>.Some>(x.Target).Value.GetType()));
      // The class starts at 0, the first '[', so a declaration's span includes its attribute
      // sections; the delegate's text below shows the same.
      Assert.Equal(0, a.StartPos);

      var t = Assert.Single(a.TypeParameters);
      Assert.Equal("In", Name(Assert.Single(t.Attributes).Name));
      // A type parameter's span likewise includes its attribute section.
      Assert.Equal("[In] T", Text(source, t));

      var e = (TypeDeclaration.Enum)types[1];
      Assert.Equal("Flags", Name(Assert.Single(e.Attributes).Name));
      Assert.Equal("Off", Name(Assert.Single(Assert.IsType<TypeMember.EnumMember>(Assert.Single(e.Members)).Attributes).Name));

      var d = (TypeDeclaration.Delegate)types[2];
      Assert.Equal("Marshal", Name(Assert.Single(d.Attributes).Name));
      Assert.Equal("[Marshal] delegate void D();", Text(source, d));
    }

    [Fact]
    public void ReadsTypeParameterVariance()
    {
      // "in" and "out" set variance only as whole words: "inner" is a name that merely begins with
      // "in", and "@out" is the verbatim form of the keyword, which gives the name "out" with
      // Normal variance.
      var unit = Parse("interface I<in T, out R, U, inner, @out> {}");
      var i = Assert.IsType<TypeDeclaration.Interface>(Assert.IsType<NamespaceNode.TypeDeclaration>(Assert.Single(unit.Members)).Declaration);
      Assert.Equal(new[] { "T", "R", "U", "inner", "out" }, i.TypeParameters.Select(p => p.Name.Id));
      Assert.Equal(new[] { TypeParameterVariance.In, TypeParameterVariance.Out, TypeParameterVariance.Normal, TypeParameterVariance.Normal, TypeParameterVariance.Normal },
        i.TypeParameters.Select(p => p.Variance));
    }

    [Fact]
    public void ReadsConstraintClauses()
    {
      // Three clauses on one class, one clause on a struct written without spaces and with "new (
      // )", and a clause on a delegate before its semicolon.
      const string source = "class A<T, U, V> where T : class, IComparable<T>, new() where U : struct where V : classy, structure, newer {}\n"
        + "struct S<T> where T:new ( ),I {}\ndelegate void D<T>() where T : class;";
      var unit = Parse(source);
      var types = unit.Members.Select(m => Assert.IsType<NamespaceNode.TypeDeclaration>(m).Declaration).ToList();

      var a = (TypeDeclaration.Class)types[0];
      Assert.Equal(new[] { "T", "U", "V" }, a.Constraints.Select(c => c.ParameterName.Id));
      var t = a.Constraints[0].Constraints;
      Assert.IsType<TypeParameterConstraint.Class>(t[0]);
      Assert.Equal("IComparable<T>", Name(Assert.IsType<TypeParameterConstraint.Base>(t[1]).Type));
      Assert.IsType<TypeParameterConstraint.DefaultCtor>(t[2]);
      // A clause's span starts at "where" and ends after its last constraint, before the next
      // "where".
      Assert.Equal("where T : class, IComparable<T>, new()", Text(source, a.Constraints[0]));
      Assert.IsType<TypeParameterConstraint.Struct>(Assert.Single(a.Constraints[1].Constraints));
      // Names that only begin with a constraint keyword are base types.
      Assert.Equal(new[] { "classy", "structure", "newer" }, a.Constraints[2].Constraints.Select(c => Name(Assert.IsType<TypeParameterConstraint.Base>(c).Type)));

      var s = Assert.Single(((TypeDeclaration.Struct)types[1]).Constraints).Constraints;
      Assert.IsType<TypeParameterConstraint.DefaultCtor>(s[0]);
      // Spaces inside "new ( )" are accepted and are part of the constraint's span.
      Assert.Equal("new ( )", Text(source, s[0]));
      Assert.IsType<TypeParameterConstraint.Base>(s[1]);

      var d = (TypeDeclaration.Delegate)types[2];
      Assert.IsType<TypeParameterConstraint.Class>(Assert.Single(Assert.Single(d.Constraints).Constraints));
    }

    [Fact]
    public void ReadsBaseTypes()
    {
      // The base types include a fully qualified generic whose ">>" closes two argument lists, a
      // global:: name, and a member of a generic type.
      var unit = Parse("class A : System.Collections.Generic.List<List<int>>, global::I, B<C>.D {}\ninterface J : K, L {}\nstruct S : IEquatable<S> {}");
      var types = unit.Members.Select(m => Assert.IsType<NamespaceNode.TypeDeclaration>(m).Declaration).ToList();

      var a = ((TypeDeclaration.Class)types[0]).BaseTypes;
      Assert.Equal(new[] { "System.Collections.Generic.List<List<int>>", "global::I", "B<C>.D" }, a.Select(Name));
      // In "System.Collections.Generic.List<List<int>>" the outermost node is a Member whose Name
      // is the generic List; its one argument is itself generic, with the predefined int as its
      // only argument.
      var list = Assert.IsType<Expr.GenericType>(Assert.IsType<Expr.Member>(a[0]).Name);
      Assert.Equal("int", Assert.IsType<Expr.PredefinedType>(Assert.Single(Assert.IsType<Expr.GenericType>(Assert.Single(list.Args)).Args)).Keyword);
      // "global::I" is a Member with an Alias target, and "B<C>.D" is a Member whose target is the
      // generic B<C>.
      Assert.IsType<Expr.Alias>(Assert.IsType<Expr.Member>(a[1]).Target);
      Assert.IsType<Expr.GenericType>(Assert.IsType<Expr.Member>(a[2]).Target);

      Assert.Equal(new[] { "K", "L" }, ((TypeDeclaration.Interface)types[1]).BaseTypes.Select(Name));
      Assert.Equal("IEquatable<S>", Name(Assert.Single(((TypeDeclaration.Struct)types[2]).BaseTypes)));
    }

    /// <summary>
    /// Each row gives a text, where its parse stops, and one rule id expected there; e.g. "class A
    /// {} garbage" stops at 11, the 'g' after the ten characters of the class and a space, and
    /// "using System\nclass A {}" stops at 13, where the semicolon was due. Some ids match named
    /// constants in ErrorTests, such as 93 NamespaceMemberDeclaration, 2 Semicolon and 310
    /// GlobalAttributeSection.
    /// </summary>
    [Theory]
    [InlineData("class A {} garbage", 11, 298)]
    [InlineData("using System\nclass A {}", 13, 2)]
    [InlineData("[assembly: A] using X;", 14, 310)]
    [InlineData("namespace A class B {}", 12, 90)]
    [InlineData("class A<> {}", 8, 248)]
    [InlineData("classA {}", 0, 93)]
    [InlineData("/* unclosed", 0, 93)]
    public void ReturnsNoneWhereTheUnitStops(string source, int position, int ruleId)
    {
      var parser = new Parser();
      Assert.IsType<option<CompilationUnit>.None>(parser.Parse(new SourceSnapshot(source)));
      // Field0 is the furthest position reached and Field1 holds the ids of the rules that stopped
      // there; only containment is asserted, since several rules may stop at one place.
      var stop = parser.GetMaxRollbackPosAndIds();
      Assert.Equal(position, stop.Field0);
      Assert.Contains(ruleId, stop.Field1);

      // The same parser starts afresh on the next text.
      var next = Assert.IsType<option<CompilationUnit>.Some>(parser.Parse(new SourceSnapshot("class B {}"))).Value;
      Assert.Equal("B", Assert.IsType<TypeDeclaration.Class>(Assert.IsType<NamespaceNode.TypeDeclaration>(Assert.Single(next.Members)).Declaration).Name.Id);
    }

    /// <summary>A name or type written back as source: "A.B", "global::C", "List&lt;int&gt;".</summary>
    private static string Name(Expr name)
    {
      // Any node kind not listed falls through to its runtime type name, so an unexpected kind
      // shows up as a mismatch in the compared string.
      switch (name)
      {
        case Expr.Ref r: return r.Id.Id;
        case Expr.Alias a: return a.Id.Id;
        // An Alias target is followed by "::" and any other target by "."; e.g.
        // Member(Alias(global), Ref(I)) prints "global::I".
        case Expr.Member m: return Name(m.Target) + (m.Target is Expr.Alias ? "::" : ".") + Name(m.Name);
        // Arguments are joined with ", " and nested generics recurse, so "List<List<int>>" prints
        // exactly as written.
        case Expr.GenericType g: return Name(g.Target) + "<" + string.Join(", ", g.Args.Select(Name)) + ">";
        case Expr.PredefinedType p: return p.Keyword;
        default: return name.GetType().Name;
      }
    }
  }
}
