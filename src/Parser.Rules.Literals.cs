using System.Collections.Generic;
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    #region Literals (recognizer forms; the value forms are in Parser.Rules.Literals.*.cs, Parser.Rules.Expressions.Primary.cs and Parser.Rules.Queries.Body.cs)

    // booleanLiteral = ("false" / "true") S
    private int __GENERATED_PEG__RULE__booleanLiteral__(int pos, string text)
    {
      // "false" is tried first, but neither keyword is a prefix of the other, so the order does
      // not change the result. Matching is ordinal, so "True" and "FALSE" fail.
      int keywordEnd = -1;
      if (pos + 5 <= text.Length && string.CompareOrdinal(text, pos, "false", 0, 5) == 0)
        keywordEnd = pos + 5;
      else if (pos + 4 <= text.Length && string.CompareOrdinal(text, pos, "true", 0, 4) == 0)
        keywordEnd = pos + 4;
      return keywordEnd < 0 ? -1 : __GENERATED_PEG__RULE__S__(keywordEnd, text);
    }

    // nullLiteral = "null" S
    private int __GENERATED_PEG__RULE__nullLiteral__(int pos, string text)
    {
      // The comparison is ordinal and case-sensitive, so "NULL" fails.
      int keywordEnd = pos + 4 <= text.Length && string.CompareOrdinal(text, pos, "null", 0, 4) == 0 ? pos + 4 : -1;
      return keywordEnd < 0 ? -1 : __GENERATED_PEG__RULE__S__(keywordEnd, text);
    }

    // Digits [0-9]* from pos: the end of the run (pos itself when there is none).
    private static int SkipDecimalDigits(int pos, string text)
    {
      while (pos < text.Length && '0' <= text[pos] && text[pos] <= '9')
        pos++;
      return pos;
    }

    // exponentPart = ("E" / "e") ("+" / "-")? [0-9]+
    private int __GENERATED_PEG__RULE__exponentPart__(int pos, string text)
    {
      if (pos >= text.Length || (text[pos] != 'E' && text[pos] != 'e'))
        return -1;
      // For "e+5" at pos 0, signEnd is 2 and the digits end at 3. For "e5", signEnd is 1.
      int signEnd = pos + 1 < text.Length && (text[pos + 1] == '+' || text[pos + 1] == '-') ? pos + 2 : pos + 1;
      int digitsEnd = SkipDecimalDigits(signEnd, text);
      // With no digits after the marker or sign, the whole exponent fails, and nothing of it is
      // consumed.
      return digitsEnd > signEnd ? digitsEnd : -1;
    }

    // realTypeSuffix = "F" / "f" / "D" / "d" / "M" / "m"
    private int __GENERATED_PEG__RULE__realTypeSuffix__(int pos, string text)
    {
      // These are the same six letters as the switch in the value forms. IndexOf with a char
      // searches ordinally, so only these exact letters match.
      return pos < text.Length && "DFMdfm".IndexOf(text[pos]) >= 0 ? pos + 1 : -1;
    }

    // realLiteral_1 = [0-9]* "." [0-9]+ exponentPart? realTypeSuffix?
    private int __GENERATED_PEG__RULE__realLiteral_1__(int pos, string text)
    {
      int integerEnd = SkipDecimalDigits(pos, text);
      // integerEnd may equal pos, so ".5" passes this test with no integer digits, while "5" with
      // no dot fails.
      if (integerEnd >= text.Length || text[integerEnd] != '.')
        return -1;
      int fractionEnd = SkipDecimalDigits(integerEnd + 1, text);
      // At least one digit must follow the dot, so "1." returns -1 without consuming anything.
      if (fractionEnd == integerEnd + 1)
        return -1;
      int exponentEnd = __GENERATED_PEG__RULE__exponentPart__(fractionEnd, text);
      // For "3.14e-2m", integerEnd is 1, fractionEnd is 4, exponentEnd is 7, and the suffix ends
      // at 8.
      int current = exponentEnd < 0 ? fractionEnd : exponentEnd;
      int suffixEnd = __GENERATED_PEG__RULE__realTypeSuffix__(current, text);
      return suffixEnd < 0 ? current : suffixEnd;
    }

    // realLiteral_2 = [0-9]+ exponentPart realTypeSuffix?
    private int __GENERATED_PEG__RULE__realLiteral_2__(int pos, string text)
    {
      int digitsEnd = SkipDecimalDigits(pos, text);
      if (digitsEnd == pos)
        return -1;
      int exponentEnd = __GENERATED_PEG__RULE__exponentPart__(digitsEnd, text);
      if (exponentEnd < 0)
        return -1;
      int suffixEnd = __GENERATED_PEG__RULE__realTypeSuffix__(exponentEnd, text);
      return suffixEnd < 0 ? exponentEnd : suffixEnd;
    }

    // realLiteral_3 = [0-9]+ realTypeSuffix
    private int __GENERATED_PEG__RULE__realLiteral_3__(int pos, string text)
    {
      int digitsEnd = SkipDecimalDigits(pos, text);
      // realTypeSuffix's -1 is returned as is, so digits with no suffix letter fail this
      // alternative.
      return digitsEnd == pos ? -1 : __GENERATED_PEG__RULE__realTypeSuffix__(digitsEnd, text);
    }

    // realLiteral = (realLiteral_1 / realLiteral_2 / realLiteral_3) s
    private int __GENERATED_PEG__RULE__realLiteral__(int pos, string text)
    {
      // The first alternative that matches wins, in the same order as the value form of
      // realLiteral. Later alternatives are not compared for length.
      int literalEnd = __GENERATED_PEG__RULE__realLiteral_1__(pos, text);
      if (literalEnd < 0)
        literalEnd = __GENERATED_PEG__RULE__realLiteral_2__(pos, text);
      if (literalEnd < 0)
        literalEnd = __GENERATED_PEG__RULE__realLiteral_3__(pos, text);
      return literalEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(literalEnd, text);
    }

    // integerTypeSuffixTerminal = ("U" / "u") ("L" / "l")? / ("L" / "l") ("U" / "u")?
    private int __GENERATED_PEG__RULE__integerTypeSuffixTerminal__(int pos, string text)
    {
      if (pos >= text.Length)
        return -1;
      char first = text[pos];
      char second;
      // The first letter fixes which second letter may follow. After U or u only an L is taken,
      // and after L or l only a U.
      if (first == 'U' || first == 'u')
        second = 'l';
      else if (first == 'L' || first == 'l')
        second = 'u';
      else
        return -1;
      // The second letter is optional and may be of either case: "u", "UL", "lU", ...
      return pos + 1 < text.Length && (text[pos + 1] | 0x20) == second ? pos + 2 : pos + 1;
    }

    // integerTypeSuffix = integerTypeSuffixTerminal
    private int __GENERATED_PEG__RULE__integerTypeSuffix__(int pos, string text)
    {
      return __GENERATED_PEG__RULE__integerTypeSuffixTerminal__(pos, text);
    }

    // hexadecimalIntegerLiteral = "0" ("X" / "x") [0-9a-fA-F]+ integerTypeSuffix?
    private int __GENERATED_PEG__RULE__hexadecimalIntegerLiteral__(int pos, string text)
    {
      // The bound check on pos + 1 keeps a lone "0" at the end of text from indexing past it.
      if (!(pos + 1 < text.Length && text[pos] == '0' && (text[pos + 1] == 'X' || text[pos + 1] == 'x')))
        return -1;
      int digitsEnd = pos + 2;
      while (digitsEnd < text.Length && IsHexDigit(text[digitsEnd]))
        digitsEnd++;
      // A bare "0x" fails here. integerLiteral then falls back to decimal, which takes only the
      // "0".
      if (digitsEnd == pos + 2)
        return -1;
      int suffixEnd = __GENERATED_PEG__RULE__integerTypeSuffix__(digitsEnd, text);
      return suffixEnd < 0 ? digitsEnd : suffixEnd;
    }

    private static bool IsHexDigit(char c)
    {
      // Only ASCII ranges count, so other Unicode digits or letters end the hex run.
      return ('0' <= c && c <= '9') || ('A' <= c && c <= 'F') || ('a' <= c && c <= 'f');
    }

    // decimalIntegerLiteral = [0-9]+ integerTypeSuffix?
    private int __GENERATED_PEG__RULE__decimalIntegerLiteral__(int pos, string text)
    {
      int digitsEnd = SkipDecimalDigits(pos, text);
      if (digitsEnd == pos)
        return -1;
      int suffixEnd = __GENERATED_PEG__RULE__integerTypeSuffix__(digitsEnd, text);
      // For "7ul" the digits end at 1 and the suffix at 3.
      return suffixEnd < 0 ? digitsEnd : suffixEnd;
    }

    // integerLiteral = (hexadecimalIntegerLiteral / decimalIntegerLiteral) s
    private int __GENERATED_PEG__RULE__integerLiteral__(int pos, string text)
    {
      // Hex is tried first. Otherwise decimal would stop after the leading "0" of "0x1F" and
      // succeed.
      int literalEnd = __GENERATED_PEG__RULE__hexadecimalIntegerLiteral__(pos, text);
      if (literalEnd < 0)
        literalEnd = __GENERATED_PEG__RULE__decimalIntegerLiteral__(pos, text);
      return literalEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(literalEnd, text);
    }

    // character = simpleEscapeSequence / unicodeEscapeSequence / hexadecimalEscapeSequence / singleCharacter
    private int __GENERATED_PEG__RULE__character__(int pos, string text)
    {
      // simpleEscapeSequence = '\\' ('\'' / '"' / '0' / '\\' / 'a' / 'b' / 'f' / 'n' / 'r' / 't' / 'v')
      if (pos + 1 < text.Length && text[pos] == '\\' && "\"'0\\abfnrtv".IndexOf(text[pos + 1]) >= 0)
        return pos + 2;
      // An unknown escape such as "\z" is not in the simple list. If neither escape rule below
      // matches it, singleCharacter refuses the backslash, so the whole character fails.
      int end = __GENERATED_PEG__RULE__unicodeEscapeSequence__(pos, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__hexadecimalEscapeSequence__(pos, text);
      if (end >= 0)
        return end;
      // singleCharacter = !('\n' / '\r' / '\'' / '\\' / '\u2028' / '\u2029') any
      if (pos >= text.Length)
        return -1;
      switch (text[pos])
      {
        case '\n':
        case '\r':
        case '\'':
        case '\\':
        case '\u2028':
        case '\u2029':
          return -1;
        default:
          // Exactly one UTF-16 unit is taken. A character outside the Basic Multilingual Plane is
          // two units, so characterLiteral then fails at its closing quote.
          return pos + 1;
      }
    }

    // characterLiteral = '\'' character '\'' s
    private int __GENERATED_PEG__RULE__characterLiteral__(int pos, string text)
    {
      if (pos >= text.Length || text[pos] != '\'')
        return -1;
      int characterEnd = __GENERATED_PEG__RULE__character__(pos + 1, text);
      // The closing quote must follow the one character directly, so "'ab'" fails. singleCharacter
      // also refuses the apostrophe itself.
      if (characterEnd < 0 || characterEnd >= text.Length || text[characterEnd] != '\'')
        return -1;
      // Whitespace after the closing quote is consumed by s and included in the returned end.
      return __GENERATED_PEG__RULE__s__(characterEnd + 1, text);
    }

    #endregion

    #region Names (recognizer forms; the value forms are in Parser.Rules.Queries.Body.cs)

    // mayBeGenericArgumentList = "<"s typeArguments ">"s &('(' / ')' / ']' / '}' / ':' / ';' / ',' / '.' / '?' / "==" / "!=")
    private int __GENERATED_PEG__RULE__mayBeGenericArgumentList__(int pos, string text)
    {
      if (pos >= text.Length || text[pos] != '<')
        return -1;
      int argumentsEnd = __GENERATED_PEG__RULE__typeArguments__(__GENERATED_PEG__RULE__s__(pos + 1, text), text);
      if (argumentsEnd < 0 || argumentsEnd >= text.Length || text[argumentsEnd] != '>')
        return -1;
      int end = __GENERATED_PEG__RULE__s__(argumentsEnd + 1, text);
      if (end >= text.Length)
        return -1;
      // The character after '>' and its whitespace is only looked at. Every successful case
      // returns end, which points at that character, so the caller reads it again.
      switch (text[end])
      {
        case '!':
        case '=':
          // '!' and '=' count only as the first half of "!=" or "==". A lone "=" after '>' fails
          // this rule, as in "A<B> = c".
          return end + 1 < text.Length && text[end + 1] == '=' ? end : -1;
        case '(':
        case ')':
        case ',':
        case '.':
        case ':':
        case ';':
        case '?':
        case ']':
        case '}':
          return end;
        default:
          return -1;
      }
    }

    // simpleName = identifier ("::"s identifier)? mayBeGenericArgumentList?
    private int __GENERATED_PEG__RULE__simpleName__(int pos, string text)
    {
      int end = __GENERATED_PEG__RULE__identifier__(pos, text);
      if (end < 0)
        return -1;
      // "::" must sit directly at the identifier's end, though whitespace may follow it. If no
      // identifier comes after, end stays before the "::" and leaves it unread.
      if (end + 1 < text.Length && text[end] == ':' && text[end + 1] == ':')
      {
        int memberEnd = __GENERATED_PEG__RULE__identifier__(__GENERATED_PEG__RULE__s__(end + 2, text), text);
        if (memberEnd >= 0)
          end = memberEnd;
      }
      // The generic list is tried at end either way, after the qualified member when there is one.
      int argumentsEnd = __GENERATED_PEG__RULE__mayBeGenericArgumentList__(end, text);
      return argumentsEnd < 0 ? end : argumentsEnd;
    }

    #endregion

    #region Types (value forms; the recognizer forms are in Parser.Rules.TypeNames.cs)

    // These rules are re-entered at other positions while they run ("A<B<C>>"), and a nested run
    // leaves its own position in the memo: so each stores pos again with its end and result, or a
    // later call at the nested position would replay this run's end.

    // qualifiedIdentifierPartTypeArguments: object = "<"s typeArguments ">"s
    private int __GENERATED_PEG__RULE__qualifiedIdentifierPartTypeArguments__(int pos, ref object result, string text)
    {
      NToken openToken = default(NToken);
      list<Expr> arguments = null;
      NToken closeToken = default(NToken);
      if (__GENERATED_PEG__Memeoize_Pos__qualifiedIdentifierPartTypeArguments__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__qualifiedIdentifierPartTypeArguments__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__qualifiedIdentifierPartTypeArguments__;
        return __GENERATED_PEG__Memeoize_End__qualifiedIdentifierPartTypeArguments__;
      }
      __GENERATED_PEG__Memeoize_Pos__qualifiedIdentifierPartTypeArguments__ = pos;

      int end = -1;
      int openEnd = pos < text.Length && text[pos] == '<' ? pos + 1 : -1;
      if (openEnd >= 0)
      {
        openToken = new NToken(pos, openEnd);
        int spaceEnd = __GENERATED_PEG__RULE__s__(openEnd, text);
        int argumentsEnd = spaceEnd < 0 ? -1 : __GENERATED_PEG__RULE__typeArguments__(spaceEnd, ref arguments, text);
        if (argumentsEnd >= 0 && argumentsEnd < text.Length && text[argumentsEnd] == '>')
        {
          closeToken = new NToken(argumentsEnd, argumentsEnd + 1);
          end = __GENERATED_PEG__RULE__s__(argumentsEnd + 1, text);
        }
      }

      __GENERATED_PEG__Memeoize_Pos__qualifiedIdentifierPartTypeArguments__ = pos;
      __GENERATED_PEG__Memeoize_End__qualifiedIdentifierPartTypeArguments__ = end;
      if (end >= 0)
      {
        result = qualifiedIdentifierPartTypeArguments(openToken, arguments, closeToken);
        __GENERATED_PEG__Memeoize_Res__qualifiedIdentifierPartTypeArguments__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___qualifiedIdentifierPartTypeArguments__ < pos)
        __GENERATED_PEG__MaxRollback___qualifiedIdentifierPartTypeArguments__ = pos;
      return end;
    }

    // qualifiedIdentifierPartOpenTypeArguments: object = "<"s dimSeparators ">"s
    private int __GENERATED_PEG__RULE__qualifiedIdentifierPartOpenTypeArguments__(int pos, ref object result, string text)
    {
      NToken openToken = default(NToken);
      int commas = 0;
      NToken closeToken = default(NToken);
      if (__GENERATED_PEG__Memeoize_Pos__qualifiedIdentifierPartOpenTypeArguments__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__qualifiedIdentifierPartOpenTypeArguments__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__qualifiedIdentifierPartOpenTypeArguments__;
        return __GENERATED_PEG__Memeoize_End__qualifiedIdentifierPartOpenTypeArguments__;
      }
      __GENERATED_PEG__Memeoize_Pos__qualifiedIdentifierPartOpenTypeArguments__ = pos;

      int end = -1;
      int openEnd = pos < text.Length && text[pos] == '<' ? pos + 1 : -1;
      if (openEnd >= 0)
      {
        openToken = new NToken(pos, openEnd);
        int spaceEnd = __GENERATED_PEG__RULE__s__(openEnd, text);
        int separatorsEnd = spaceEnd < 0 ? -1 : __GENERATED_PEG__RULE__dimSeparators__(spaceEnd, ref commas, text);
        if (separatorsEnd >= 0 && separatorsEnd < text.Length && text[separatorsEnd] == '>')
        {
          closeToken = new NToken(separatorsEnd, separatorsEnd + 1);
          end = __GENERATED_PEG__RULE__s__(separatorsEnd + 1, text);
        }
      }

      __GENERATED_PEG__Memeoize_Pos__qualifiedIdentifierPartOpenTypeArguments__ = pos;
      __GENERATED_PEG__Memeoize_End__qualifiedIdentifierPartOpenTypeArguments__ = end;
      if (end >= 0)
      {
        result = qualifiedIdentifierPartOpenTypeArguments(openToken, commas, closeToken);
        __GENERATED_PEG__Memeoize_Res__qualifiedIdentifierPartOpenTypeArguments__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___qualifiedIdentifierPartOpenTypeArguments__ < pos)
        __GENERATED_PEG__MaxRollback___qualifiedIdentifierPartOpenTypeArguments__ = pos;
      return end;
    }

    // qualifiedIdentifierPart: Expr = identifier (qualifiedIdentifierPartTypeArguments / qualifiedIdentifierPartOpenTypeArguments)?
    private int __GENERATED_PEG__RULE__qualifiedIdentifierPart__(int pos, ref Expr result, string text)
    {
      Identifier name = null;
      option<object> typeArguments = null;
      if (__GENERATED_PEG__Memeoize_Pos__qualifiedIdentifierPart__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__qualifiedIdentifierPart__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__qualifiedIdentifierPart__;
        return __GENERATED_PEG__Memeoize_End__qualifiedIdentifierPart__;
      }
      __GENERATED_PEG__Memeoize_Pos__qualifiedIdentifierPart__ = pos;

      int end = __GENERATED_PEG__RULE__identifier__(pos, ref name, text);
      // Where the part ends without the white space after it: after the name, or after the '>'.
      int partEnd = -1;
      if (end >= 0)
      {
        object arguments = null;
        // Closed arguments are tried first, and the open form "<,>" only when they fail. Both
        // start at the same '<'.
        int argumentsEnd = __GENERATED_PEG__RULE__qualifiedIdentifierPartTypeArguments__(end, ref arguments, text);
        if (argumentsEnd < 0)
          argumentsEnd = __GENERATED_PEG__RULE__qualifiedIdentifierPartOpenTypeArguments__(end, ref arguments, text);
        if (argumentsEnd >= 0)
        {
          typeArguments = new option<object>.Some(arguments);
          // The '>' follows the last type argument, or the commas of "<,>", and their white space.
          partEnd = arguments is list<Expr> closed
            ? __GENERATED_PEG__RULE__s__(closed[closed.Count - 1].EndPos, text) + 1
            : __GENERATED_PEG__RULE__dimSeparators__(__GENERATED_PEG__RULE__s__(end + 1, text), text) + 1;
          end = argumentsEnd;
        }
        else
        {
          typeArguments = option<object>.None._N_constant_object;
          partEnd = name.EndPos;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__qualifiedIdentifierPart__ = pos;
      __GENERATED_PEG__Memeoize_End__qualifiedIdentifierPart__ = end;
      if (end >= 0)
      {
        result = qualifiedIdentifierPart(name, typeArguments);
        result.Location = new Location(_parsingSource, name.StartPos, partEnd);
        __GENERATED_PEG__Memeoize_Res__qualifiedIdentifierPart__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___qualifiedIdentifierPart__ < pos)
        __GENERATED_PEG__MaxRollback___qualifiedIdentifierPart__ = pos;
      return end;
    }

    // qualifiedIdentifier: Expr = (identifier "::"s)? qualifiedIdentifierPart ("."s qualifiedIdentifierPart)*
    private int __GENERATED_PEG__RULE__qualifiedIdentifier__(int pos, ref Expr result, string text)
    {
      option<Tuple<Identifier, NToken>> alias = null;
      Expr first = null;
      List<Tuple<NToken, Expr>> rest = null;
      if (__GENERATED_PEG__Memeoize_Pos__qualifiedIdentifier__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__qualifiedIdentifier__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__qualifiedIdentifier__;
        return __GENERATED_PEG__Memeoize_End__qualifiedIdentifier__;
      }
      __GENERATED_PEG__Memeoize_Pos__qualifiedIdentifier__ = pos;

      Identifier aliasName = null;
      NToken colons = default(NToken);
      int start = __GENERATED_PEG__RULE__identifier__(pos, ref aliasName, text);
      if (start >= 0)
      {
        // Without "::" the identifier is no alias, and it is read again below as the first part.
        int colonsEnd = start + 1 < text.Length && text[start] == ':' && text[start + 1] == ':' ? start + 2 : -1;
        if (colonsEnd >= 0)
          colons = new NToken(start, colonsEnd);
        // Whitespace is allowed after the "::" but not before it.
        start = colonsEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(colonsEnd, text);
      }
      if (start >= 0)
        alias = new option<Tuple<Identifier, NToken>>.Some(new Tuple<Identifier, NToken>(aliasName, colons));
      else
      {
        alias = option<Tuple<Identifier, NToken>>.None._N_constant_object;
        start = pos;
      }

      Expr last = null;
      int end = __GENERATED_PEG__RULE__qualifiedIdentifierPart__(start, ref first, text);
      if (end >= 0)
      {
        last = first;
        rest = new List<Tuple<NToken, Expr>>();
        while (true)
        {
          // A dot is taken only when a whole part follows it, so "A.B." ends after "B".
          int dotEnd = end < text.Length && text[end] == '.' ? end + 1 : -1;
          int spaceEnd = dotEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(dotEnd, text);
          Expr part = null;
          int next = spaceEnd < 0 ? -1 : __GENERATED_PEG__RULE__qualifiedIdentifierPart__(spaceEnd, ref part, text);
          if (next < 0)
            break;
          // The dot token covers the dot alone, not the whitespace after it.
          rest.Add(new Tuple<NToken, Expr>(new NToken(end, dotEnd), part));
          last = part;
          end = next;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__qualifiedIdentifier__ = pos;
      __GENERATED_PEG__Memeoize_End__qualifiedIdentifier__ = end;
      if (end >= 0)
      {
        result = qualifiedIdentifier(alias, first, rest);
        // The location ends with the last part, before the white space after it.
        result.Location = new Location(_parsingSource, pos, last.EndPos);
        __GENERATED_PEG__Memeoize_Res__qualifiedIdentifier__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___qualifiedIdentifier__ < pos)
        __GENERATED_PEG__MaxRollback___qualifiedIdentifier__ = pos;
      return end;
    }

    // typeName: Expr = qualifiedIdentifier
    private int __GENERATED_PEG__RULE__typeName__(int pos, ref Expr result, string text)
    {
      Expr name = null;
      if (__GENERATED_PEG__Memeoize_Pos__typeName__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeName__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeName__;
        return __GENERATED_PEG__Memeoize_End__typeName__;
      }
      __GENERATED_PEG__Memeoize_Pos__typeName__ = pos;

      int end = __GENERATED_PEG__RULE__qualifiedIdentifier__(pos, ref name, text);

      __GENERATED_PEG__Memeoize_Pos__typeName__ = pos;
      __GENERATED_PEG__Memeoize_End__typeName__ = end;
      if (end >= 0)
      {
        result = typeName(name);
        result.Location = new Location(_parsingSource, name.StartPos, name.EndPos);
        __GENERATED_PEG__Memeoize_Res__typeName__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeName__ < pos)
        __GENERATED_PEG__MaxRollback___typeName__ = pos;
      return end;
    }

    // The predefined type keywords, in the order the recognizer in Parser.Rules.TypeNames.cs tries
    // them (none is a prefix of another).
    private static readonly string[] _predefinedTypes =
    {
      "bool", "byte", "char", "decimal", "double", "dynamic", "float", "int", "long", "object",
      "sbyte", "short", "string", "uint", "ulong", "ushort", "void"
    };

    // predefinedType: Expr = ("bool" / "byte" / ... / "void") S
    private int __GENERATED_PEG__RULE__predefinedType__(int pos, ref Expr result, string text)
    {
      NToken keyword = default(NToken);
      if (__GENERATED_PEG__Memeoize_Pos__predefinedType__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__predefinedType__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__predefinedType__;
        return __GENERATED_PEG__Memeoize_End__predefinedType__;
      }
      __GENERATED_PEG__Memeoize_Pos__predefinedType__ = pos;

      int keywordEnd = -1;
      // The first keyword that matches wins, and the comparison is ordinal, so "Int" fails. What
      // follows a matched keyword, as in "integer", is checked only by S.
      foreach (string name in _predefinedTypes)
      {
        if (pos + name.Length <= text.Length && string.CompareOrdinal(text, pos, name, 0, name.Length) == 0)
        {
          keywordEnd = pos + name.Length;
          break;
        }
      }
      if (keywordEnd >= 0)
        keyword = new NToken(pos, keywordEnd);
      int end = keywordEnd < 0 ? -1 : __GENERATED_PEG__RULE__S__(keywordEnd, text);

      __GENERATED_PEG__Memeoize_Pos__predefinedType__ = pos;
      __GENERATED_PEG__Memeoize_End__predefinedType__ = end;
      if (end >= 0)
      {
        result = predefinedType(keyword);
        // The location covers the keyword only.
        result.Location = new Location(_parsingSource, keyword.StartPos, keyword.EndPos);
        __GENERATED_PEG__Memeoize_Res__predefinedType__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___predefinedType__ < pos)
        __GENERATED_PEG__MaxRollback___predefinedType__ = pos;
      return end;
    }

    // anyType: Expr = anyNonArrayType typeSpecifier*
    private int __GENERATED_PEG__RULE__anyType__(int pos, ref Expr result, string text)
    {
      Expr type = null;
      List<TypeSpecifier> specifiers = null;
      if (__GENERATED_PEG__Memeoize_Pos__anyType__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__anyType__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__anyType__;
        return __GENERATED_PEG__Memeoize_End__anyType__;
      }
      __GENERATED_PEG__Memeoize_Pos__anyType__ = pos;

      int typeEnd = -1;
      int end = __GENERATED_PEG__RULE__anyNonArrayType__(pos, ref type, text);
      if (end >= 0)
      {
        // typeEnd follows the type's EndPos and then each specifier's, for the Location. end is
        // the position parsing continues from.
        typeEnd = type.EndPos;
        specifiers = new List<TypeSpecifier>();
        while (true)
        {
          TypeSpecifier specifier = null;
          int next = __GENERATED_PEG__RULE__typeSpecifier__(end, ref specifier, text);
          if (next < 0)
            break;
          specifiers.Add(specifier);
          typeEnd = specifier.EndPos;
          end = next;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__anyType__ = pos;
      __GENERATED_PEG__Memeoize_End__anyType__ = end;
      if (end >= 0)
      {
        result = anyType(type, specifiers);
        // The location ends with the type or its last specifier, before the white space after it.
        result.Location = new Location(_parsingSource, type.StartPos, typeEnd);
        __GENERATED_PEG__Memeoize_Res__anyType__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___anyType__ < pos)
        __GENERATED_PEG__MaxRollback___anyType__ = pos;
      return end;
    }

    // typeArgument: Expr = anyType
    private int __GENERATED_PEG__RULE__typeArgument__(int pos, ref Expr result, string text)
    {
      Expr type = null;
      if (__GENERATED_PEG__Memeoize_Pos__typeArgument__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeArgument__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeArgument__;
        return __GENERATED_PEG__Memeoize_End__typeArgument__;
      }
      __GENERATED_PEG__Memeoize_Pos__typeArgument__ = pos;

      int end = __GENERATED_PEG__RULE__anyType__(pos, ref type, text);

      __GENERATED_PEG__Memeoize_Pos__typeArgument__ = pos;
      __GENERATED_PEG__Memeoize_End__typeArgument__ = end;
      if (end >= 0)
      {
        result = typeArgument(type);
        result.Location = new Location(_parsingSource, type.StartPos, type.EndPos);
        __GENERATED_PEG__Memeoize_Res__typeArgument__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeArgument__ < pos)
        __GENERATED_PEG__MaxRollback___typeArgument__ = pos;
      return end;
    }

    // typeArguments: list[Expr] = typeArgument (","s typeArgument)*
    private int __GENERATED_PEG__RULE__typeArguments__(int pos, ref list<Expr> result, string text)
    {
      Expr first = null;
      List<Tuple<NToken, Expr>> rest = null;
      if (__GENERATED_PEG__Memeoize_Pos__typeArguments__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeArguments__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeArguments__;
        return __GENERATED_PEG__Memeoize_End__typeArguments__;
      }
      __GENERATED_PEG__Memeoize_Pos__typeArguments__ = pos;

      int end = __GENERATED_PEG__RULE__typeArgument__(pos, ref first, text);
      if (end >= 0)
      {
        rest = new List<Tuple<NToken, Expr>>();
        while (true)
        {
          // A comma is taken only when a whole argument follows it.
          int commaEnd = end < text.Length && text[end] == ',' ? end + 1 : -1;
          int spaceEnd = commaEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(commaEnd, text);
          Expr argument = null;
          int next = spaceEnd < 0 ? -1 : __GENERATED_PEG__RULE__typeArgument__(spaceEnd, ref argument, text);
          if (next < 0)
            break;
          // The comma token covers the comma alone, not the whitespace after it.
          rest.Add(new Tuple<NToken, Expr>(new NToken(end, commaEnd), argument));
          end = next;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__typeArguments__ = pos;
      __GENERATED_PEG__Memeoize_End__typeArguments__ = end;
      if (end >= 0)
      {
        result = typeArguments(first, rest);
        __GENERATED_PEG__Memeoize_Res__typeArguments__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeArguments__ < pos)
        __GENERATED_PEG__MaxRollback___typeArguments__ = pos;
      return end;
    }

    #endregion
  }
}
