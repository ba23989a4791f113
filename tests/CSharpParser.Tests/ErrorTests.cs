using System.Collections.Generic;
using System.Linq;
using CSharpParser;
using Nemerle.Core;
using Nemerle.Peg;
using static CSharpParser.Tests.Parsing;

namespace CSharpParser.Tests
{
  public class ErrorTests
  {
    // Rule ids from src/Parser.MaxRollback.cs's table.
    const int NamespaceMemberDeclaration = 93, NamespaceDeclaration = 91, TypeDeclaration = 83;
    const int ClassStructInterfaceDeclaration = 298, EnumDeclaration = 303, DelegateDeclaration = 304;
    const int NamespaceTypeDeclaration = 92, Modifiers = 258, Modifier = 257, Attributes = 315, AttributeSection = 314;
    const int TypeMemberDeclaration = 294, MethodDeclaration = 269, FieldDeclaration = 260;
    const int TypeSpecifier = 72, PointerSpecifier = 70, RankSpecifier = 69, VariableDeclarators = 105, VariableDeclarator = 104;
    const int Identifier = 25, TypeMemberIdentifier = 31, TypeMemberIdentifierPart = 30;
    const int AnyType = 75, EnumMemberDeclaration = 300, UsingDirective = 88, GlobalAttributeSection = 310;
    const int Expression = 110, ExpressionInitializer = 96, Semicolon = 2, Statement = 244;

    /// <summary>Parses text that must fail, on the given parser, and returns its report.</summary>
    private static (int Pos, List<int> Ids) Fail(Parser parser, string text)
    {
      Assert.IsType<option<CompilationUnit>.None>(parser.Parse(new SourceSnapshot(text)));
      var report = parser.GetMaxRollbackPosAndIds();
      return (report.Field0, report.Field1);
    }

    private static (int Pos, List<int> Ids) Fail(string text) => Fail(new Parser(), text);

    [Fact]
    public void ClassMissingItsClosingBraceFailsAtTheEndWhereAMemberWasExpected()
    {
      var text = "class A\n{\n  void M() { }\n";
      var (pos, ids) = Fail(text);
      Assert.Equal(text.Length, pos);
      Assert.Contains(TypeMemberDeclaration, ids);
      Assert.Contains(MethodDeclaration, ids);
      Assert.DoesNotContain(NamespaceMemberDeclaration, ids);
    }

    [Theory]
    // A namespace body left open: its members stop at the end of the text.
    [InlineData("namespace N { class A { } ", 26, NamespaceMemberDeclaration)]
    // Text left after the unit: !any fails, the last namespace member stopped at the '}'.
    [InlineData("class A { } }", 12, NamespaceMemberDeclaration)]
    // An unclosed comment is not white space, so the rules stop where it opens.
    [InlineData("class A { } /* unclosed", 12, NamespaceMemberDeclaration)]
    // A member whose name is a number: field and method names both stop at it.
    [InlineData("class A { int 5x; }", 14, VariableDeclarator)]
    // A ':' with no base type.
    [InlineData("class A : { }", 10, AnyType)]
    // An enum member that is not an identifier.
    [InlineData("enum E { A, B, 1 }", 15, EnumMemberDeclaration)]
    // Garbage after the using directives: the next directive, attribute section or member stops.
    [InlineData("using System;\n!!!", 14, UsingDirective)]
    // A field initializer with no expression.
    [InlineData("class A { int x = ; }", 18, ExpressionInitializer)]
    public void FailedParseReportsTheFurthestPositionAndARuleThatStoppedThere(string text, int expectedPos, int expectedId)
    {
      var (pos, ids) = Fail(text);
      Assert.Equal(expectedPos, pos);
      Assert.Contains(expectedId, ids);
      Assert.Equal(ids.Count, ids.Distinct().Count());
    }

    [Fact]
    public void ReportedIdsAreExactlyTheRulesThatStoppedAtThePosition()
    {
      // At the top level every namespace member alternative stops at the stray '}'; the rules of
      // the class before it stopped earlier and are not reported.
      var (pos, ids) = Fail("class A { } }");
      Assert.Equal(12, pos);
      Assert.Equal(new[] { NamespaceMemberDeclaration, NamespaceDeclaration, NamespaceTypeDeclaration, TypeDeclaration,
          ClassStructInterfaceDeclaration, EnumDeclaration, DelegateDeclaration, Modifiers, Modifier, Attributes, AttributeSection }.OrderBy(i => i),
        ids.OrderBy(i => i));

      // After "int" the type's specifiers, the field's declarators and the method's or property's
      // name all stop at the '5'.
      (pos, ids) = Fail("class A { int 5x; }");
      Assert.Equal(14, pos);
      Assert.Equal(new[] { TypeSpecifier, PointerSpecifier, RankSpecifier, VariableDeclarators, VariableDeclarator,
          Identifier, TypeMemberIdentifier, TypeMemberIdentifierPart }.OrderBy(i => i),
        ids.OrderBy(i => i));

      // The using directive and global attribute rules run again after the last directive.
      (pos, ids) = Fail("using System;\n!!!");
      Assert.Equal(14, pos);
      Assert.Contains(GlobalAttributeSection, ids);
      Assert.Contains(ClassStructInterfaceDeclaration, ids);

      // Nothing gets past the first character: the position is 0, and the rules that stopped there
      // are reported.
      (pos, ids) = Fail("garbage here");
      Assert.Equal(0, pos);
      Assert.Contains(NamespaceMemberDeclaration, ids);
      Assert.Contains(TypeDeclaration, ids);
    }

    [Fact]
    public void ASecondParseOnTheSameParserGivesTheAnswersOfAFreshOne()
    {
      var parser = new Parser();
      var first = Fail(parser, "class A { int x = ; }");
      Assert.Equal(18, first.Pos);

      // A success after a failure: the memo of the failed text is not replayed.
      var unit = parser.Parse(new SourceSnapshot("class B { }"));
      var type = Assert.IsType<NamespaceNode.TypeDeclaration>(Assert.Single(Assert.IsType<option<CompilationUnit>.Some>(unit).Value.Members));
      Assert.Equal("B", Assert.IsType<TypeDeclaration.Class>(type.Declaration).Name.Id);

      // A failure after a success and an earlier failure that went further: only this text's
      // rules are reported.
      var again = Fail(parser, "class A {");
      var fresh = Fail("class A {");
      Assert.Equal(9, again.Pos);
      Assert.Equal(fresh.Pos, again.Pos);
      Assert.Equal(fresh.Ids, again.Ids);

      // A success right after a failure at the same positions.
      unit = parser.Parse(new SourceSnapshot("class C { void M() { } }"));
      type = Assert.IsType<NamespaceNode.TypeDeclaration>(Assert.Single(Assert.IsType<option<CompilationUnit>.Some>(unit).Value.Members));
      var cls = Assert.IsType<TypeDeclaration.Class>(type.Declaration);
      Assert.Equal("C", cls.Name.Id);
      Assert.IsType<TypeMember.Method>(Assert.Single(cls.Members));

      // And the first text once more gives its first answer.
      var last = Fail(parser, "class A { int x = ; }");
      Assert.Equal(first.Pos, last.Pos);
      Assert.Equal(first.Ids, last.Ids);
    }

    [Fact]
    public void UnreadableStatementsAreRecoveredIntoErrorNodesAndTheParseSucceeds()
    {
      var text = "class A { void M() { x = ; foo bar baz } }";
      var body = Body(Parse(text));
      Assert.Equal(3, body.Count);
      var error = Assert.IsType<Statement.Error>(body[0]);
      // Recovery stops where a statement parses: here the empty statement ';'.
      Assert.Equal("x = ", error.Text);
      Assert.Equal(Statement, error.RuleId);
      Assert.Equal((21, 25), (error.StartPos, error.EndPos));
      Assert.IsType<Statement.Empty>(body[1]);
      // ...or at the '}' that closes the block, which the block still gets.
      Assert.Equal("foo bar baz ", Assert.IsType<Statement.Error>(body[2]).Text);
      Assert.Equal("foo bar baz ", Text(text, body[2]));

      // A '}' inside a string literal does not stop recovery.
      body = Body(Parse("class A { void M() { @ \"a}b\" q; y(); } }"));
      Assert.Equal("@ \"a}b\" ", Assert.IsType<Statement.Error>(body[0]).Text);
      Assert.Equal(3, body.Count);

      // In a switch section, recovery stops at the next section.
      body = Body(Parse("class A { void M() { switch (x) { case 1: ? case 2: break; } } }"));
      var sections = Assert.IsType<Statement.Switch>(Assert.Single(body)).Sections;
      Assert.Equal(2, sections.Count);
      Assert.Equal("? ", Assert.IsType<Statement.Error>(Assert.Single(Assert.IsType<SwitchCaseEntry.Case>(sections[0]).Body)).Text);
      Assert.IsType<Statement.Break>(Assert.Single(Assert.IsType<SwitchCaseEntry.Case>(sections[1]).Body));
    }

    [Fact]
    public void ARecoveredStatementLeavesNoRollbackInTheReportOfALaterFailure()
    {
      // The failed parse of "x = '}' y;" went as far as 'y' (29) before recovery, which stops at
      // the '}' in the character literal; the method ends there and the class body stops at the
      // quote after it (27).
      var (pos, ids) = Fail("class A { void M() { x = '}' y; } }");
      Assert.Equal(27, pos);
      Assert.Contains(TypeMemberDeclaration, ids);
      Assert.DoesNotContain(Semicolon, ids);
      Assert.DoesNotContain(Expression, ids);

      // A bad member after a recovered statement reports just what the bad member alone does.
      var alone = Fail("class A { int 5; }");
      var (afterRecovery, afterIds) = Fail("class A { void M() { x = ; } int 5; }");
      Assert.Equal(alone.Pos + "void M() { x = ; } ".Length, afterRecovery);
      Assert.Equal(alone.Ids, afterIds);
    }

    private static list<Statement> Body(CompilationUnit unit)
    {
      var type = Assert.IsType<NamespaceNode.TypeDeclaration>(Assert.Single(unit.Members));
      var method = Assert.IsType<TypeMember.Method>(Assert.Single(Assert.IsType<TypeDeclaration.Class>(type.Declaration).Members));
      return Assert.IsType<Statement.Block>(method.Body).Statements;
    }
  }
}
