// TEMPORARY: semantic actions not written yet (Literals); each is replaced by its real
// body in Parser.Actions.Literals.cs and removed from here.
using System.Collections.Generic;
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    private Expr anyNonArrayTypeNullableHack(Expr _0, NToken _1) => throw new System.NotImplementedException(); // from CSharpParser.Generated.cs
    private int dimSeparators(List<NToken> _0) => throw new System.NotImplementedException(); // from CSharpParser.Generated.cs
    private TypeSpecifier pointerSpecifier(NToken _0) => throw new System.NotImplementedException(); // from CSharpParser.Generated.cs
    private TypeSpecifier rankSpecifier(NToken _0, int _1, NToken _2) => throw new System.NotImplementedException(); // from CSharpParser.Generated.cs
    private Literal decimalIntegerLiteral(NToken _0, option<string> _1) => throw new System.NotImplementedException(); // from Parser.10.cs
    private string exponentPart(NToken _0, NToken _1, NToken _2) => throw new System.NotImplementedException(); // from Parser.10.cs
    private Literal hexadecimalIntegerLiteral(NToken _0, NToken _1, option<string> _2) => throw new System.NotImplementedException(); // from Parser.10.cs
    private Literal integerLiteral(Literal _0) => throw new System.NotImplementedException(); // from Parser.10.cs
    private string integerTypeSuffix(NToken _0) => throw new System.NotImplementedException(); // from Parser.10.cs
    private Literal realLiteral(Literal _0) => throw new System.NotImplementedException(); // from Parser.10.cs
    private Literal realLiteral_1(NToken _0, NToken _1, NToken _2, option<string> _3, option<string> _4) => throw new System.NotImplementedException(); // from Parser.10.cs
    private Literal realLiteral_2(NToken _0, string _1, option<string> _2) => throw new System.NotImplementedException(); // from Parser.10.cs
    private Literal realLiteral_3(NToken _0, string _1) => throw new System.NotImplementedException(); // from Parser.10.cs
    private string realTypeSuffix(NToken _0) => throw new System.NotImplementedException(); // from Parser.10.cs
    private VToken<string> singleCharacter(NToken _0) => throw new System.NotImplementedException(); // from Parser.10.cs
    private VToken<string> character(VToken<string> _0) => throw new System.NotImplementedException(); // from Parser.11.cs
    private Literal characterLiteral(NToken _0, VToken<string> _1, NToken _2) => throw new System.NotImplementedException(); // from Parser.11.cs
    private VToken<string> hexadecimalEscapeSequence(NToken _0, NToken _1, NToken _2, NToken _3, NToken _4) => throw new System.NotImplementedException(); // from Parser.11.cs
    private VToken<string> regularStringLiteralCharacterSequence(NToken _0) => throw new System.NotImplementedException(); // from Parser.11.cs
    private VToken<string> regularStringLiteralPart(VToken<string> _0) => throw new System.NotImplementedException(); // from Parser.11.cs
    private VToken<string> simpleEscapeSequence(NToken _0) => throw new System.NotImplementedException(); // from Parser.11.cs
    private VToken<string> unicodeEscapeSequence(VToken<string> _0) => throw new System.NotImplementedException(); // from Parser.11.cs
    private VToken<string> unicodeEscapeSequence_u(NToken _0, NToken _1, NToken _2, NToken _3, NToken _4) => throw new System.NotImplementedException(); // from Parser.11.cs
    private VToken<string> unicodeEscapeSequence_U(NToken _0, NToken _1, NToken _2, NToken _3, NToken _4, NToken _5, NToken _6, NToken _7, NToken _8) => throw new System.NotImplementedException(); // from Parser.11.cs
    private Literal literal(Literal _0) => throw new System.NotImplementedException(); // from Parser.12.cs
    private Expr literalExpression(Literal _0) => throw new System.NotImplementedException(); // from Parser.12.cs
    private string quoteEscapeSequence(NToken _0) => throw new System.NotImplementedException(); // from Parser.12.cs
    private Literal regularStringLiteral(NToken _0, List<VToken<string>> _1, NToken _2) => throw new System.NotImplementedException(); // from Parser.12.cs
    private Literal stringLiteral(Literal _0) => throw new System.NotImplementedException(); // from Parser.12.cs
    private Literal verbatimStringLiteral(NToken _0, List<string> _1, NToken _2) => throw new System.NotImplementedException(); // from Parser.12.cs
    private string verbatimStringLiteralCharacterSequence(NToken _0) => throw new System.NotImplementedException(); // from Parser.12.cs
    private string verbatimStringLiteralPart(string _0) => throw new System.NotImplementedException(); // from Parser.12.cs
    private Expr anyTypeNullableHack(Expr _0, List<TypeSpecifier> _1) => throw new System.NotImplementedException(); // from Parser.22.cs
    private Expr anyTypeNullableHackAccess(Expr _0) => throw new System.NotImplementedException(); // from Parser.22.cs
    private TypeSpecifier typeSpecifier(TypeSpecifier _0) => throw new System.NotImplementedException(); // from Parser.22.cs
    private Literal booleanLiteral(NToken _0) => throw new System.NotImplementedException(); // from Parser.9.cs
    private list<Expr> mayBeGenericArgumentList(NToken _0, list<Expr> _1, NToken _2) => throw new System.NotImplementedException(); // from Parser.9.cs
    private Literal nullLiteral(NToken _0) => throw new System.NotImplementedException(); // from Parser.9.cs
    private Expr simpleName(Identifier _0, option<Tuple<NToken, Identifier>> _1, option<list<Expr>> _2) => throw new System.NotImplementedException(); // from Parser.9.cs
  }
}
