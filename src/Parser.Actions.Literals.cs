using System.Collections.Generic;
using System.Text;
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    #region Literals

    private Literal literal(Literal value) => value;

    private Expr literalExpression(Literal value) => new Expr.LiteralExpr(value);

    /// <summary>
    /// Any text other than "true" gives false, so this relies on the rule matching only the two
    /// keywords.
    /// </summary>
    private Literal booleanLiteral(NToken keyword) => new Literal.Boolean(GetText(keyword) == "true");

    private Literal nullLiteral(NToken keyword) => new Literal.Null();

    private Literal integerLiteral(Literal value) => value;

    private Literal decimalIntegerLiteral(NToken digits, option<string> suffix)
    {
      // The digits stay text and false marks decimal, so no overflow check happens here; with no
      // suffix OrEmpty gives "", so "42" becomes ("42", false, "").
      return new Literal.Integer(GetText(digits), false, OrEmpty(suffix));
    }

    private Literal hexadecimalIntegerLiteral(NToken prefix, NToken digits, option<string> suffix)
    {
      // The prefix token is dropped and true marks hexadecimal: "0xFFu" becomes ("FF", true, "u").
      return new Literal.Integer(GetText(digits), true, OrEmpty(suffix));
    }

    private string integerTypeSuffix(NToken suffix) => GetText(suffix);

    private Literal realLiteral(Literal value) => value;

    // [0-9]* "." [0-9]+ exponentPart? realTypeSuffix?
    private Literal realLiteral_1(NToken integerPart, NToken dot, NToken fractionPart, option<string> exponent, option<string> suffix)
    {
      // The integer part may match nothing, so ".5" gives ("", "5", "", "") and "1.5e3f" gives
      // ("1", "5", "e3", "f").
      return new Literal.Real(GetText(integerPart), GetText(fractionPart), OrEmpty(exponent), OrEmpty(suffix));
    }

    // [0-9]+ exponentPart realTypeSuffix?
    private Literal realLiteral_2(NToken digits, string exponent, option<string> suffix)
    {
      // Only an integer part and an exponent, so the fraction is "": "1e10" gives ("1", "", "e10",
      // "").
      return new Literal.Real(GetText(digits), "", exponent, OrEmpty(suffix));
    }

    // [0-9]+ realTypeSuffix
    private Literal realLiteral_3(NToken digits, string suffix)
    {
      // Only digits and a suffix: "5f" gives ("5", "", "", "f").
      return new Literal.Real(GetText(digits), "", "", suffix);
    }

    /// <summary>The exponent as written, marker and sign included ("E+10").</summary>
    private string exponentPart(NToken marker, NToken sign, NToken digits)
    {
      // One token from the marker to the digits takes in the sign between them, and equally works
      // when the sign token is empty ("e10").
      return GetText(new NToken(marker.StartPos, digits.EndPos));
    }

    private string realTypeSuffix(NToken suffix) => GetText(suffix);

    private Literal characterLiteral(NToken openQuote, VToken<string> value, NToken closeQuote)
    {
      return new Literal.Char(value.Value);
    }

    private VToken<string> character(VToken<string> value) => value;

    private VToken<string> singleCharacter(NToken character) => new VToken<string>(GetText(character));

    private VToken<string> simpleEscapeSequence(NToken escape)
    {
      string value;
      // escape.StartPos is the backslash, so the next character chooses the value.
      switch (_parsingSource.Text[escape.StartPos + 1])
      {
        case '0': value = "\0"; break;
        case 'a': value = "\a"; break;
        case 'b': value = "\b"; break;
        case 'f': value = "\f"; break;
        case 'n': value = "\n"; break;
        case 'r': value = "\r"; break;
        case 't': value = "\t"; break;
        case 'v': value = "\v"; break;
        // \' \" \\ stand for the character itself.
        default: value = _parsingSource.Text.Substring(escape.StartPos + 1, 1); break;
      }
      return new VToken<string>(value);
    }

    private VToken<string> unicodeEscapeSequence(VToken<string> value) => value;

    private VToken<string> unicodeEscapeSequence_u(NToken prefix, NToken d0, NToken d1, NToken d2, NToken d3)
    {
      return new VToken<string>(CodePointToString(HexValue(GetText(new NToken(d0.StartPos, d3.EndPos)))));
    }

    private VToken<string> unicodeEscapeSequence_U(NToken prefix, NToken d0, NToken d1, NToken d2, NToken d3, NToken d4, NToken d5, NToken d6, NToken d7)
    {
      // Eight digits can pass U+FFFF, and CodePointToString then gives a surrogate pair; past
      // U+10FFFF it gives U+FFFD.
      return new VToken<string>(CodePointToString(HexValue(GetText(new NToken(d0.StartPos, d7.EndPos)))));
    }

    // \x with one to four hex digits; the digit tokens after the last digit are empty.
    private VToken<string> hexadecimalEscapeSequence(NToken prefix, NToken d0, NToken d1, NToken d2, NToken d3)
    {
      // The trailing digit tokens are empty, so the joined token ends at the last real digit. At
      // most four digits give at most 0xFFFF, which is always one char.
      return new VToken<string>(CodePointToString(HexValue(GetText(new NToken(d0.StartPos, d3.EndPos)))));
    }

    private Literal stringLiteral(Literal value) => value;

    private Literal regularStringLiteral(NToken openQuote, List<VToken<string>> parts, NToken closeQuote)
    {
      // The parts are already decoded, raw runs and escapes alike, so they are only appended;
      // false marks a regular string.
      var value = new StringBuilder();
      foreach (VToken<string> part in parts)
        value.Append(part.Value);
      return new Literal.String(value.ToString(), false);
    }

    private VToken<string> regularStringLiteralPart(VToken<string> part) => part;

    private VToken<string> regularStringLiteralCharacterSequence(NToken characters) => new VToken<string>(GetText(characters));

    private Literal verbatimStringLiteral(NToken openQuote, List<string> parts, NToken closeQuote)
    {
      // Raw runs and one quote for each doubled quote are joined; true marks a verbatim string,
      // whose backslashes stay as written.
      return new Literal.String(string.Concat(parts), true);
    }

    private string verbatimStringLiteralPart(string part) => part;

    private string verbatimStringLiteralCharacterSequence(NToken characters) => GetText(characters);

    /// <summary>"" inside a verbatim string stands for one quote.</summary>
    private string quoteEscapeSequence(NToken quotes) => "\"";

    /// <summary>
    /// A missing part becomes "" so the literal nodes hold plain strings.
    /// </summary>
    private static string OrEmpty(option<string> value) => value is option<string>.Some some ? some.Value : "";

    private static long HexValue(string digits)
    {
      long value = 0;
      // The value is accumulated most significant digit first. OR-ing 0x20 lowercases a letter, so
      // 'A' and 'a' both give 10: "1F" gives 1*16 + 15 = 31. Empty text gives 0, and eight digits
      // still fit a long.
      foreach (char c in digits)
        value = value * 16 + (c <= '9' ? c - '0' : (c | 0x20) - 'a' + 10);
      return value;
    }

    /// <summary>
    /// The UTF-16 text of a code point: a surrogate pair above U+FFFF, and U+FFFD for a value past
    /// U+10FFFF, which denotes no character.
    /// </summary>
    private static string CodePointToString(long codePoint)
    {
      // Every value up to 0xFFFF fits one char, lone surrogate values included.
      if (codePoint <= 0xFFFF)
        return ((char)codePoint).ToString();
      if (codePoint > 0x10FFFF)
        return "\uFFFD";
      // For U+1F600 the offset is 0xF600; its high ten bits 0x3D give 0xD83D and its low ten bits
      // 0x200 give 0xDE00.
      long offset = codePoint - 0x10000;
      return new string(new[] { (char)(0xD800 + (offset >> 10)), (char)(0xDC00 + (offset & 0x3FF)) });
    }

    #endregion

    #region Names and types

    /// <summary>identifier ("::"s identifier)? mayBeGenericArgumentList?: "A", "A::B", "A&lt;T&gt;", "A::B&lt;T&gt;".</summary>
    private Expr simpleName(Identifier name, option<Tuple<NToken, Identifier>> qualified, option<list<Expr>> typeArguments)
    {
      // A present qualifier makes the name after "::" the referenced name and the one before it an
      // alias.
      var member = qualified as option<Tuple<NToken, Identifier>>.Some;
      Identifier last = member != null ? member.Value.Field1 : name;
      Expr nameExpr = WithLocation(new Expr.Ref(last), last.StartPos, last.EndPos);
      // "A::B<T>" becomes Member(Alias(A), GenericType(Ref(B), [T])).
      if (typeArguments is option<list<Expr>>.Some arguments)
      {
        nameExpr = new Expr.GenericType(nameExpr, arguments.Value);
        // The rule locates the outermost node only.
        if (member != null)
          nameExpr.Location = new Location(_parsingSource, last.StartPos, TypeArgumentsEnd(arguments.Value));
      }
      // Unqualified, the rule itself locates the returned Ref or GenericType.
      if (member == null)
        return nameExpr;
      // The Member is left for the rule to locate, and only the Alias inside it is located here.
      Expr alias = WithLocation(new Expr.Alias(name), name.StartPos, name.EndPos);
      return new Expr.Member(alias, nameExpr);
    }

    private list<Expr> mayBeGenericArgumentList(NToken open, list<Expr> arguments, NToken close) => arguments;

    /// <summary>(identifier "::"s)? qualifiedIdentifierPart ("."s qualifiedIdentifierPart)*, folded to the left.</summary>
    private Expr qualifiedIdentifier(option<Tuple<Identifier, NToken>> alias, Expr first, List<Tuple<NToken, Expr>> rest)
    {
      // Each dotted part wraps the result so far, so "X::A.B.C" becomes
      // Member(Member(Member(Alias(X), A), B), C). Every Member spans from the leftmost start to
      // its part's end.
      Expr result = first;
      if (alias is option<Tuple<Identifier, NToken>>.Some some)
      {
        Identifier aliasName = some.Value.Field0;
        Expr target = WithLocation(new Expr.Alias(aliasName), aliasName.StartPos, aliasName.EndPos);
        result = WithLocation(new Expr.Member(target, first), target.StartPos, first.EndPos);
      }
      foreach (Tuple<NToken, Expr> part in rest)
        result = WithLocation(new Expr.Member(result, part.Field1), result.StartPos, part.Field1.EndPos);
      return result;
    }

    /// <summary>One dotted part: a name, with closed ("&lt;int, T&gt;") or open ("&lt;,&gt;") type arguments.</summary>
    private Expr qualifiedIdentifierPart(Identifier name, option<object> typeArguments)
    {
      // The option holds a list<Expr> from the closed form or an int from the open form, so "<,>"
      // gives OpenGenericType(Ref, 2).
      Expr nameExpr = WithLocation(new Expr.Ref(name), name.StartPos, name.EndPos);
      if (typeArguments is option<object>.Some some)
      {
        if (some.Value is list<Expr> arguments)
          return new Expr.GenericType(nameExpr, arguments);
        return new Expr.OpenGenericType(nameExpr, (int)some.Value);
      }
      return nameExpr;
    }

    /// <summary>"&lt;"s typeArguments "&gt;"s: the list of type arguments, as a list&lt;Expr&gt;.</summary>
    private object qualifiedIdentifierPartTypeArguments(NToken open, list<Expr> arguments, NToken close) => arguments;

    /// <summary>"&lt;"s dimSeparators "&gt;"s: the number of omitted type arguments, as an int ("&lt;&gt;" 1, "&lt;,&gt;" 2).</summary>
    private object qualifiedIdentifierPartOpenTypeArguments(NToken open, int commas, NToken close) => commas + 1;

    private Expr typeName(Expr name) => name;

    /// <summary>
    /// The keyword's text names the type.
    /// </summary>
    private Expr predefinedType(NToken keyword) => new Expr.PredefinedType(GetText(keyword));

    private Expr anyType(Expr type, List<TypeSpecifier> specifiers)
    {
      // With no specifiers the type comes back unchanged and gets no SpecifiedType wrapper.
      return specifiers.Count == 0 ? type : new Expr.SpecifiedType(type, new list<TypeSpecifier>(specifiers));
    }

    private Expr typeArgument(Expr type) => type;

    private list<Expr> typeArguments(Expr first, List<Tuple<NToken, Expr>> rest)
    {
      // The separators are dropped and only the arguments are kept, in order.
      var arguments = new List<Expr> { first };
      foreach (Tuple<NToken, Expr> argument in rest)
        arguments.Add(argument.Field1);
      return new list<Expr>(arguments);
    }

    /// <summary>A '?' after the type (the token is empty when there is none) makes it nullable.</summary>
    private Expr anyNonArrayTypeNullableHack(Expr type, NToken nullable)
    {
      // With no '?' the token is empty, its start equal to its end, and the type is returned
      // unchanged.
      return nullable.EndPos > nullable.StartPos ? new Expr.NullableType(type) : type;
    }

    private Expr anyTypeNullableHack(Expr type, List<TypeSpecifier> specifiers)
    {
      // Same as anyType: specifiers only when present.
      return specifiers.Count == 0 ? type : new Expr.SpecifiedType(type, new list<TypeSpecifier>(specifiers));
    }

    private Expr anyTypeNullableHackAccess(Expr type) => type;

    private TypeSpecifier typeSpecifier(TypeSpecifier specifier) => specifier;

    /// <summary>The number of commas: "[,,]" has 2.</summary>
    private int dimSeparators(List<NToken> commas) => commas.Count;

    /// <summary>
    /// A rank is commas plus one: "[]" gives 1 and "[,,]" gives 3.
    /// </summary>
    private TypeSpecifier rankSpecifier(NToken open, int commas, NToken close) => new TypeSpecifier.Array(commas + 1);

    private TypeSpecifier pointerSpecifier(NToken star) => new TypeSpecifier.Pointer();

    /// <summary>Gives an inner node, which no rule locates, the span from start to end.</summary>
    private T WithLocation<T>(T node, int start, int end) where T : Located
    {
      // The node is changed in place and returned, so it can be wrapped in the same expression.
      node.Location = new Location(_parsingSource, start, end);
      return node;
    }

    /// <summary>The end of a "&lt;...&gt;" list: just past the '&gt;' that follows its last argument and white space.</summary>
    private int TypeArgumentsEnd(list<Expr> arguments)
    {
      // The last argument is read, so the list cannot be empty. White space after it is skipped
      // and then one character, the '>', so "List<int >" ends just past the '>'.
      return __GENERATED_PEG__RULE__s__(arguments[arguments.Count - 1].EndPos, _parsingSource.Text) + 1;
    }

    #endregion
  }
}
