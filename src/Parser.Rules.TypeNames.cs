/*
 * Recognises C# type names, type specifiers and the expression chain that surrounds them by
 * recursive descent over a string. Each rule takes a start position and returns the position just
 * past its match, or -1 when it does not match. The type rules build on each other: identifier
 * feeds qualifiedIdentifierPart, qualifiedIdentifier and typeName, which combine with
 * predefinedType, an optional nullable suffix and any number of rank or pointer specifiers into
 * anyType. Expression rules reach back into type rules through the type-testing branch of
 * binaryOperatorExpression, and the nullable-hack rules reach into expression to decide whether a
 * '?' belongs to the type. Some rules have a second overload that takes a ref result, keeps a
 * one-entry cache of its last start position in per-rule fields, builds a node with a Location,
 * and records the furthest position where it failed.
 */
namespace CSharpParser {
  using Nemerle.Peg;
  using System.Collections.Generic;

  public partial class Parser
  {
    /// <summary>
    /// Fails whenever the keyword rule matches at pos, so reserved words are not accepted as
    /// identifiers. The keyword check runs before any '@' is skipped, so an '@'-prefixed word is
    /// not tested as a keyword at pos. Trailing whitespace is consumed by s after the body.
    /// </summary>
    private int __GENERATED_PEG__RULE__identifier__(int pos, string text)
    {
      int keywordEnd = __GENERATED_PEG__RULE__keyword__(pos, text);
      int start = keywordEnd >= 0 ? -1 : pos;
      if (start < 0)
        return -1;
      // Example: for "@x" at position 0, bodyStart becomes 1 and identifierBody starts on the x;
      // without '@', bodyStart stays at start.
      int bodyStart = start < text.Length && text[start] == '@' ? start + 1 : start;
      int bodyEnd = __GENERATED_PEG__RULE__identifierBody__(bodyStart, text);
      return bodyEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(bodyEnd, text);
    }

    /// <summary>
    /// Tries a qualified type name first and falls back to a built-in keyword type only if that
    /// fails. The nullable suffix is optional: when nullableSpecifier fails, the end of the base
    /// type is returned instead of failing the rule.
    /// </summary>
    private int __GENERATED_PEG__RULE__anyNonArrayType__(int pos, string text)
    {
      int typeEnd = __GENERATED_PEG__RULE__typeName__(pos, text);
      if (typeEnd < 0)
        typeEnd = __GENERATED_PEG__RULE__predefinedType__(pos, text);
      if (typeEnd < 0)
        return -1;
      int nullableEnd = __GENERATED_PEG__RULE__nullableSpecifier__(typeEnd, text);
      return nullableEnd < 0 ? typeEnd : nullableEnd;
    }

    /// <summary>
    /// Greedily appends rank and pointer specifiers after the base type. Each pass keeps the last
    /// successful end, so a failing specifier never loses earlier progress; for example "int[,]*"
    /// walks past "[,]" and then "*".
    /// </summary>
    private int __GENERATED_PEG__RULE__anyType__(int pos, string text)
    {
      int current = __GENERATED_PEG__RULE__anyNonArrayType__(pos, text);
      if (current < 0)
        return -1;
      while (true)
      {
        int next = __GENERATED_PEG__RULE__typeSpecifier__(current, text);
        if (next < 0)
          break;
        current = next;
      }
      return current;
    }

    private int __GENERATED_PEG__RULE__typeArgument__(int pos, string text)
    {
      return __GENERATED_PEG__RULE__anyType__(pos, text);
    }

    /// <summary>
    /// Parses a comma-separated list of at least one type argument. A comma that is not followed by
    /// a valid argument ends the loop without consuming the comma, so "A," returns the position
    /// just after A and leaves the comma for the caller.
    /// </summary>
    private int __GENERATED_PEG__RULE__typeArguments__(int pos, string text)
    {
      int current = __GENERATED_PEG__RULE__typeArgument__(pos, text);
      if (current < 0)
        return -1;
      while (true)
      {
        // The bounds test comes first so text[current] is never read past the end of the string.
        int commaEnd = current < text.Length && text[current] == ',' ? current + 1 : -1;
        int next = -1;
        if (commaEnd >= 0)
        {
          int spaceEnd = __GENERATED_PEG__RULE__s__(commaEnd, text);
          next = spaceEnd < 0 ? -1 : __GENERATED_PEG__RULE__typeArgument__(spaceEnd, text);
        }
        if (next < 0)
          break;
        current = next;
      }
      return current;
    }

    /// <summary>
    /// Matches '&lt;', type arguments and '&gt;', with whitespace allowed after each bracket. Any
    /// failing step fails the whole part, and qualifiedIdentifierPart then tries the open form from
    /// the same position.
    /// </summary>
    private int __GENERATED_PEG__RULE__qualifiedIdentifierPartTypeArguments__(int pos, string text)
    {
      int openEnd = pos < text.Length && text[pos] == '<' ? pos + 1 : -1;
      if (openEnd < 0)
        return -1;
      int spaceEnd = __GENERATED_PEG__RULE__s__(openEnd, text);
      if (spaceEnd < 0)
        return -1;
      int argumentsEnd = __GENERATED_PEG__RULE__typeArguments__(spaceEnd, text);
      if (argumentsEnd < 0)
        return -1;
      int closeEnd = argumentsEnd < text.Length && text[argumentsEnd] == '>' ? argumentsEnd + 1 : -1;
      return closeEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(closeEnd, text);
    }

    /// <summary>
    /// Matches the unbound generic form such as "&lt;&gt;" or "&lt;,&gt;". Because dimSeparators
    /// accepts zero commas, the only required characters are the two angle brackets.
    /// </summary>
    private int __GENERATED_PEG__RULE__qualifiedIdentifierPartOpenTypeArguments__(int pos, string text)
    {
      int openEnd = pos < text.Length && text[pos] == '<' ? pos + 1 : -1;
      if (openEnd < 0)
        return -1;
      int spaceEnd = __GENERATED_PEG__RULE__s__(openEnd, text);
      if (spaceEnd < 0)
        return -1;
      int separatorsEnd = __GENERATED_PEG__RULE__dimSeparators__(spaceEnd, text);
      if (separatorsEnd < 0)
        return -1;
      int closeEnd = separatorsEnd < text.Length && text[separatorsEnd] == '>' ? separatorsEnd + 1 : -1;
      return closeEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(closeEnd, text);
    }

    /// <summary>
    /// Type arguments are optional. The closed list is tried first, then the open form, and if both
    /// fail only the identifier is consumed.
    /// </summary>
    private int __GENERATED_PEG__RULE__qualifiedIdentifierPart__(int pos, string text)
    {
      int identifierEnd = __GENERATED_PEG__RULE__identifier__(pos, text);
      if (identifierEnd < 0)
        return -1;
      int argumentsEnd = __GENERATED_PEG__RULE__qualifiedIdentifierPartTypeArguments__(identifierEnd, text);
      if (argumentsEnd < 0)
        argumentsEnd = __GENERATED_PEG__RULE__qualifiedIdentifierPartOpenTypeArguments__(identifierEnd, text);
      return argumentsEnd < 0 ? identifierEnd : argumentsEnd;
    }

    /// <summary>
    /// Handles an optional alias prefix: if an identifier is followed directly by "::", parsing
    /// continues after it; otherwise start reverts to pos and the same identifier is parsed again
    /// as the first part. Example: for "global::System.String", aliasEnd is 6, the colons end at 8,
    /// and the parts System and String are joined by the dot loop.
    /// </summary>
    private int __GENERATED_PEG__RULE__qualifiedIdentifier__(int pos, string text)
    {
      int aliasEnd = __GENERATED_PEG__RULE__identifier__(pos, text);
      int qualifierEnd = -1;
      if (aliasEnd >= 0)
      {
        // Checking aliasEnd + 1 against the length keeps both colon reads inside the string; a
        // single ':' does not count as a qualifier.
        int colonsEnd = aliasEnd + 1 < text.Length && text[aliasEnd] == ':' && text[aliasEnd + 1] == ':' ? aliasEnd + 2 : -1;
        qualifierEnd = colonsEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(colonsEnd, text);
      }
      int start = qualifierEnd < 0 ? pos : qualifierEnd;
      int current = __GENERATED_PEG__RULE__qualifiedIdentifierPart__(start, text);
      if (current < 0)
        return -1;
      while (true)
      {
        // A dot without a valid part after it stops the loop and stays unconsumed, so "A.B." ends
        // just after B.
        int dotEnd = current < text.Length && text[current] == '.' ? current + 1 : -1;
        int next = -1;
        if (dotEnd >= 0)
        {
          int spaceEnd = __GENERATED_PEG__RULE__s__(dotEnd, text);
          next = spaceEnd < 0 ? -1 : __GENERATED_PEG__RULE__qualifiedIdentifierPart__(spaceEnd, text);
        }
        if (next < 0)
          break;
        current = next;
      }
      return current;
    }

    private int __GENERATED_PEG__RULE__typeName__(int pos, string text)
    {
      return __GENERATED_PEG__RULE__qualifiedIdentifier__(pos, text);
    }

    /// <summary>
    /// Matches a fixed set of built-in type keywords by comparing characters one by one. Each test
    /// first checks that its last needed index is inside the text. The character comparison alone
    /// would also accept the start of a longer word such as "intx"; the call to S after the keyword
    /// is the only step that looks at what follows.
    /// </summary>
    private int __GENERATED_PEG__RULE__predefinedType__(int pos, string text)
    {
      int keywordEnd;
      if (pos + 3 < text.Length && text[pos] == 'b' && text[pos + 1] == 'o' && text[pos + 2] == 'o' && text[pos + 3] == 'l')
        keywordEnd = pos + 4;
      else if (pos + 3 < text.Length && text[pos] == 'b' && text[pos + 1] == 'y' && text[pos + 2] == 't' && text[pos + 3] == 'e')
        keywordEnd = pos + 4;
      else if (pos + 3 < text.Length && text[pos] == 'c' && text[pos + 1] == 'h' && text[pos + 2] == 'a' && text[pos + 3] == 'r')
        keywordEnd = pos + 4;
      else if (pos + 6 < text.Length && text[pos] == 'd' && text[pos + 1] == 'e' && text[pos + 2] == 'c' && text[pos + 3] == 'i' && text[pos + 4] == 'm' && text[pos + 5] == 'a' && text[pos + 6] == 'l')
        keywordEnd = pos + 7;
      else if (pos + 5 < text.Length && text[pos] == 'd' && text[pos + 1] == 'o' && text[pos + 2] == 'u' && text[pos + 3] == 'b' && text[pos + 4] == 'l' && text[pos + 5] == 'e')
        keywordEnd = pos + 6;
      else if (pos + 6 < text.Length && text[pos] == 'd' && text[pos + 1] == 'y' && text[pos + 2] == 'n' && text[pos + 3] == 'a' && text[pos + 4] == 'm' && text[pos + 5] == 'i' && text[pos + 6] == 'c')
        keywordEnd = pos + 7;
      else if (pos + 4 < text.Length && text[pos] == 'f' && text[pos + 1] == 'l' && text[pos + 2] == 'o' && text[pos + 3] == 'a' && text[pos + 4] == 't')
        keywordEnd = pos + 5;
      else if (pos + 2 < text.Length && text[pos] == 'i' && text[pos + 1] == 'n' && text[pos + 2] == 't')
        keywordEnd = pos + 3;
      else if (pos + 3 < text.Length && text[pos] == 'l' && text[pos + 1] == 'o' && text[pos + 2] == 'n' && text[pos + 3] == 'g')
        keywordEnd = pos + 4;
      else if (pos + 5 < text.Length && text[pos] == 'o' && text[pos + 1] == 'b' && text[pos + 2] == 'j' && text[pos + 3] == 'e' && text[pos + 4] == 'c' && text[pos + 5] == 't')
        keywordEnd = pos + 6;
      else if (pos + 4 < text.Length && text[pos] == 's' && text[pos + 1] == 'b' && text[pos + 2] == 'y' && text[pos + 3] == 't' && text[pos + 4] == 'e')
        keywordEnd = pos + 5;
      else if (pos + 4 < text.Length && text[pos] == 's' && text[pos + 1] == 'h' && text[pos + 2] == 'o' && text[pos + 3] == 'r' && text[pos + 4] == 't')
        keywordEnd = pos + 5;
      else if (pos + 5 < text.Length && text[pos] == 's' && text[pos + 1] == 't' && text[pos + 2] == 'r' && text[pos + 3] == 'i' && text[pos + 4] == 'n' && text[pos + 5] == 'g')
        keywordEnd = pos + 6;
      else if (pos + 3 < text.Length && text[pos] == 'u' && text[pos + 1] == 'i' && text[pos + 2] == 'n' && text[pos + 3] == 't')
        keywordEnd = pos + 4;
      else if (pos + 4 < text.Length && text[pos] == 'u' && text[pos + 1] == 'l' && text[pos + 2] == 'o' && text[pos + 3] == 'n' && text[pos + 4] == 'g')
        keywordEnd = pos + 5;
      else if (pos + 5 < text.Length && text[pos] == 'u' && text[pos + 1] == 's' && text[pos + 2] == 'h' && text[pos + 3] == 'o' && text[pos + 4] == 'r' && text[pos + 5] == 't')
        keywordEnd = pos + 6;
      else if (pos + 3 < text.Length && text[pos] == 'v' && text[pos + 1] == 'o' && text[pos + 2] == 'i' && text[pos + 3] == 'd')
        keywordEnd = pos + 4;
      else
        keywordEnd = -1;
      // Only a matched keyword reaches S; otherwise the rule fails without consuming anything.
      return keywordEnd < 0 ? -1 : __GENERATED_PEG__RULE__S__(keywordEnd, text);
    }

    /// <summary>
    /// Works like anyNonArrayType, except that a nullable suffix is kept only when the text after
    /// it does not parse as "expression : expression". Example: the type ends at 3 and
    /// nullableSpecifier ends at 5; if expression, ':' and a second expression all match from 5,
    /// hackEnd becomes -1 and the rule returns 3, leaving the '?' for conditionalExpression. With
    /// no such tail it returns 5.
    /// </summary>
    private int __GENERATED_PEG__RULE__anyNonArrayTypeNullableHack__(int pos, string text)
    {
      int typeEnd = __GENERATED_PEG__RULE__typeName__(pos, text);
      if (typeEnd < 0)
        typeEnd = __GENERATED_PEG__RULE__predefinedType__(pos, text);
      if (typeEnd < 0)
        return -1;
      int nullableEnd = __GENERATED_PEG__RULE__nullableSpecifier__(typeEnd, text);
      int hackEnd = -1;
      if (nullableEnd >= 0)
      {
        int conditionalEnd = -1;
        int trueEnd = __GENERATED_PEG__RULE__expression__(nullableEnd, text);
        if (trueEnd >= 0)
        {
          int colonEnd = trueEnd < text.Length && text[trueEnd] == ':' ? trueEnd + 1 : -1;
          if (colonEnd >= 0)
          {
            int spaceEnd = __GENERATED_PEG__RULE__s__(colonEnd, text);
            conditionalEnd = spaceEnd < 0 ? -1 : __GENERATED_PEG__RULE__expression__(spaceEnd, text);
          }
        }
        // A successful conditional tail cancels the suffix; a failed tail keeps it.
        hackEnd = conditionalEnd >= 0 ? -1 : nullableEnd;
      }
      return hackEnd < 0 ? typeEnd : hackEnd;
    }

    /// <summary>
    /// Consumes zero or more commas, each followed by whitespace. Since zero commas return pos
    /// unchanged, this overload never reports failure for a non-negative pos.
    /// </summary>
    private int __GENERATED_PEG__RULE__dimSeparators__(int pos, string text)
    {
      int current = pos;
      while (true)
      {
        int commaEnd = current < text.Length && text[current] == ',' ? current + 1 : -1;
        int next = commaEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(commaEnd, text);
        if (next < 0)
          break;
        current = next;
      }
      return current;
    }

    /// <summary>
    /// Matches '[', optional commas and ']'. Example: "[,]" at position 10 gives openEnd 11,
    /// separators end at 12, ']' ends at 13, and then s consumes any whitespace.
    /// </summary>
    private int __GENERATED_PEG__RULE__rankSpecifier__(int pos, string text)
    {
      int openEnd = pos < text.Length && text[pos] == '[' ? pos + 1 : -1;
      if (openEnd < 0)
        return -1;
      int spaceEnd = __GENERATED_PEG__RULE__s__(openEnd, text);
      if (spaceEnd < 0)
        return -1;
      int separatorsEnd = __GENERATED_PEG__RULE__dimSeparators__(spaceEnd, text);
      if (separatorsEnd < 0)
        return -1;
      int closeEnd = separatorsEnd < text.Length && text[separatorsEnd] == ']' ? separatorsEnd + 1 : -1;
      return closeEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(closeEnd, text);
    }

    private int __GENERATED_PEG__RULE__pointerSpecifier__(int pos, string text)
    {
      int starEnd = pos < text.Length && text[pos] == '*' ? pos + 1 : -1;
      return starEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(starEnd, text);
    }

    /// <summary>
    /// A rank is tried before a pointer; the two start with different characters, so at most one of
    /// them can match at a given position.
    /// </summary>
    private int __GENERATED_PEG__RULE__typeSpecifier__(int pos, string text)
    {
      int rankEnd = __GENERATED_PEG__RULE__rankSpecifier__(pos, text);
      return rankEnd >= 0 ? rankEnd : __GENERATED_PEG__RULE__pointerSpecifier__(pos, text);
    }

    /// <summary>
    /// Same specifier loop as anyType, but the base type comes from the nullable-hack rule, so a
    /// '?' that opens a conditional is not taken as part of the type.
    /// </summary>
    private int __GENERATED_PEG__RULE__anyTypeNullableHack__(int pos, string text)
    {
      int current = __GENERATED_PEG__RULE__anyNonArrayTypeNullableHack__(pos, text);
      if (current < 0)
        return -1;
      while (true)
      {
        int next = __GENERATED_PEG__RULE__typeSpecifier__(current, text);
        if (next < 0)
          break;
        current = next;
      }
      return current;
    }

    private int __GENERATED_PEG__RULE__anyTypeNullableHackAccess__(int pos, string text)
    {
      return __GENERATED_PEG__RULE__anyTypeNullableHack__(pos, text);
    }

    /// <summary>
    /// Builds a left-to-right chain. Each pass first tries a binary operator followed by a prefix
    /// expression; only if that fails does it try a type-testing operator followed by a type. That
    /// type uses the nullable-hack rule so that in x is T? a : b the '?' can stay with the
    /// conditional expression.
    /// </summary>
    private int __GENERATED_PEG__RULE__binaryOperatorExpression__(int pos, string text)
    {
      int current = __GENERATED_PEG__RULE__prefixExpression__(pos, text);
      if (current < 0)
        return -1;
      while (true)
      {
        int operatorEnd = __GENERATED_PEG__RULE__binaryOperator__(current, text);
        int next = operatorEnd < 0 ? -1 : __GENERATED_PEG__RULE__prefixExpression__(operatorEnd, text);
        if (next < 0)
        {
          int testEnd = __GENERATED_PEG__RULE__typeTestingOperator__(current, text);
          next = testEnd < 0 ? -1 : __GENERATED_PEG__RULE__anyTypeNullableHackAccess__(testEnd, text);
        }
        if (next < 0)
          break;
        current = next;
      }
      return current;
    }

    /// <summary>
    /// Parses the condition, then an optional "? expression : expression" tail. If any part of the
    /// tail fails, only the condition is consumed and the whole tail is left unparsed.
    /// </summary>
    private int __GENERATED_PEG__RULE__conditionalExpression__(int pos, string text)
    {
      int conditionEnd = __GENERATED_PEG__RULE__binaryOperatorExpression__(pos, text);
      if (conditionEnd < 0)
        return -1;
      int conditionalEnd = -1;
      int questionEnd = conditionEnd < text.Length && text[conditionEnd] == '?' ? conditionEnd + 1 : -1;
      if (questionEnd >= 0)
      {
        int spaceEnd = __GENERATED_PEG__RULE__s__(questionEnd, text);
        if (spaceEnd >= 0)
        {
          int trueEnd = __GENERATED_PEG__RULE__expression__(spaceEnd, text);
          if (trueEnd >= 0)
          {
            int colonEnd = trueEnd < text.Length && text[trueEnd] == ':' ? trueEnd + 1 : -1;
            if (colonEnd >= 0)
            {
              int falseStart = __GENERATED_PEG__RULE__s__(colonEnd, text);
              conditionalEnd = falseStart < 0 ? -1 : __GENERATED_PEG__RULE__expression__(falseStart, text);
            }
          }
        }
      }
      return conditionalEnd < 0 ? conditionEnd : conditionalEnd;
    }

    /// <summary>
    /// Matches one compound or simple assignment operator, checking each alternative's last index
    /// against the length before reading it. The operator is followed by whitespace through s.
    /// </summary>
    private int __GENERATED_PEG__RULE__assignmentOperator__(int pos, string text)
    {
      int operatorEnd;
      if (pos + 1 < text.Length && text[pos] == '%' && text[pos + 1] == '=')
        operatorEnd = pos + 2;
      else if (pos + 1 < text.Length && text[pos] == '&' && text[pos + 1] == '=')
        operatorEnd = pos + 2;
      else if (pos + 1 < text.Length && text[pos] == '*' && text[pos + 1] == '=')
        operatorEnd = pos + 2;
      else if (pos + 1 < text.Length && text[pos] == '+' && text[pos + 1] == '=')
        operatorEnd = pos + 2;
      else if (pos + 1 < text.Length && text[pos] == '-' && text[pos + 1] == '=')
        operatorEnd = pos + 2;
      else if (pos + 1 < text.Length && text[pos] == '/' && text[pos + 1] == '=')
        operatorEnd = pos + 2;
      else if (pos + 2 < text.Length && text[pos] == '<' && text[pos + 1] == '<' && text[pos + 2] == '=')
        operatorEnd = pos + 3;
      else if (pos < text.Length && text[pos] == '=')
        operatorEnd = pos + 1;
      else if (pos + 2 < text.Length && text[pos] == '>' && text[pos + 1] == '>' && text[pos + 2] == '=')
        operatorEnd = pos + 3;
      else if (pos + 1 < text.Length && text[pos] == '^' && text[pos + 1] == '=')
        operatorEnd = pos + 2;
      else if (pos + 1 < text.Length && text[pos] == '|' && text[pos + 1] == '=')
        operatorEnd = pos + 2;
      else
        operatorEnd = -1;
      return operatorEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(operatorEnd, text);
    }

    /// <summary>
    /// The assignment tail is optional: without an operator and a value, the end of the conditional
    /// expression is returned. The value is a full expression, so a = b = c nests to the right.
    /// </summary>
    private int __GENERATED_PEG__RULE__assignmentExpression__(int pos, string text)
    {
      int targetEnd = __GENERATED_PEG__RULE__conditionalExpression__(pos, text);
      if (targetEnd < 0)
        return -1;
      int operatorEnd = __GENERATED_PEG__RULE__assignmentOperator__(targetEnd, text);
      int valueEnd = operatorEnd < 0 ? -1 : __GENERATED_PEG__RULE__expression__(operatorEnd, text);
      return valueEnd < 0 ? targetEnd : valueEnd;
    }

    /// <summary>
    /// A lambda is tried first; only when it fails is the input read as an assignment or
    /// conditional expression.
    /// </summary>
    private int __GENERATED_PEG__RULE__expression__(int pos, string text)
    {
      int lambdaEnd = __GENERATED_PEG__RULE__lambdaExpression__(pos, text);
      return lambdaEnd >= 0 ? lambdaEnd : __GENERATED_PEG__RULE__assignmentExpression__(pos, text);
    }

    /// <summary>
    /// Result-building overload of the nullable-hack rule. When the cached position equals pos, it
    /// returns the cached end without parsing again and copies the cached node into result only if
    /// that end marks a success, leaving result untouched on a cached failure.
    /// </summary>
    private int __GENERATED_PEG__RULE__anyNonArrayTypeNullableHack__(int pos, ref Expr result, string text)
    {
      Expr type = null;
      NToken typeToken = default(NToken);
      if (__GENERATED_PEG__Memeoize_Pos__anyNonArrayTypeNullableHack__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__anyNonArrayTypeNullableHack__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__anyNonArrayTypeNullableHack__;
        return __GENERATED_PEG__Memeoize_End__anyNonArrayTypeNullableHack__;
      }
      __GENERATED_PEG__Memeoize_Pos__anyNonArrayTypeNullableHack__ = pos;
      // The ref overloads of typeName and predefinedType fill type, which becomes the child node
      // of the result.
      int typeEnd = __GENERATED_PEG__RULE__typeName__(pos, ref type, text);
      if (typeEnd < 0)
        typeEnd = __GENERATED_PEG__RULE__predefinedType__(pos, ref type, text);
      int end = -1;
      if (typeEnd >= 0)
      {
        int nullableEnd = __GENERATED_PEG__RULE__nullableSpecifier__(typeEnd, text);
        int hackEnd = -1;
        if (nullableEnd >= 0)
        {
          int conditionalEnd = -1;
          int trueEnd = __GENERATED_PEG__RULE__expression__(nullableEnd, text);
          if (trueEnd >= 0)
          {
            int colonEnd = trueEnd < text.Length && text[trueEnd] == ':' ? trueEnd + 1 : -1;
            if (colonEnd >= 0)
            {
              int spaceEnd = __GENERATED_PEG__RULE__s__(colonEnd, text);
              conditionalEnd = spaceEnd < 0 ? -1 : __GENERATED_PEG__RULE__expression__(spaceEnd, text);
            }
          }
          hackEnd = conditionalEnd >= 0 ? -1 : nullableEnd;
        }
        end = hackEnd < 0 ? typeEnd : hackEnd;
        if (end >= 0)
          typeToken = new NToken(typeEnd, end);
      }
      __GENERATED_PEG__Memeoize_Pos__anyNonArrayTypeNullableHack__ = pos;
      __GENERATED_PEG__Memeoize_End__anyNonArrayTypeNullableHack__ = end;
      if (end >= 0)
      {
        result = anyNonArrayTypeNullableHack(type, typeToken);
        // The location starts at the child type's start and ends at the token's end, so it
        // includes the '?' only when that suffix was kept.
        result.Location = new Location(_parsingSource, type.StartPos, typeToken.EndPos);
        __GENERATED_PEG__Memeoize_Res__anyNonArrayTypeNullableHack__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___anyNonArrayTypeNullableHack__ < pos)
      {
        __GENERATED_PEG__MaxRollback___anyNonArrayTypeNullableHack__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Result-building overload that collects one token per comma and passes the list to
    /// dimSeparators. It uses the same one-entry cache scheme as the other ref overloads. Example:
    /// the inside of "[,,]" produces two comma tokens.
    /// </summary>
    private int __GENERATED_PEG__RULE__dimSeparators__(int pos, ref int result, string text)
    {
      List<NToken> separators = null;
      if (__GENERATED_PEG__Memeoize_Pos__dimSeparators__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__dimSeparators__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__dimSeparators__;
        return __GENERATED_PEG__Memeoize_End__dimSeparators__;
      }
      __GENERATED_PEG__Memeoize_Pos__dimSeparators__ = pos;
      separators = new List<NToken>();
      NToken separator = default(NToken);
      int current = pos;
      while (true)
      {
        int commaEnd = current < text.Length && text[current] == ',' ? current + 1 : -1;
        if (commaEnd >= 0)
          separator = new NToken(current, commaEnd);
        int next = commaEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(commaEnd, text);
        if (next < 0)
          break;
        separators.Add(separator);
        current = next;
      }
      __GENERATED_PEG__Memeoize_Pos__dimSeparators__ = pos;
      __GENERATED_PEG__Memeoize_End__dimSeparators__ = current;
      if (current >= 0)
      {
        result = dimSeparators(separators);
        __GENERATED_PEG__Memeoize_Res__dimSeparators__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___dimSeparators__ < pos)
      {
        __GENERATED_PEG__MaxRollback___dimSeparators__ = pos;
      }
      return current;
    }

    /// <summary>
    /// Result-building rank overload. It records the '[' and ']' tokens and receives the dimension
    /// value through the ref call to dimSeparators, which starts at 0.
    /// </summary>
    private int __GENERATED_PEG__RULE__rankSpecifier__(int pos, ref TypeSpecifier result, string text)
    {
      NToken openToken = default(NToken);
      int dimensions = 0;
      NToken closeToken = default(NToken);
      if (__GENERATED_PEG__Memeoize_Pos__rankSpecifier__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__rankSpecifier__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__rankSpecifier__;
        return __GENERATED_PEG__Memeoize_End__rankSpecifier__;
      }
      __GENERATED_PEG__Memeoize_Pos__rankSpecifier__ = pos;
      int openEnd = pos < text.Length && text[pos] == '[' ? pos + 1 : -1;
      if (openEnd >= 0)
        openToken = new NToken(pos, openEnd);
      int end = -1;
      if (openEnd >= 0)
      {
        int spaceEnd = __GENERATED_PEG__RULE__s__(openEnd, text);
        if (spaceEnd >= 0)
        {
          int separatorsEnd = __GENERATED_PEG__RULE__dimSeparators__(spaceEnd, ref dimensions, text);
          if (separatorsEnd >= 0)
          {
            int closeEnd = separatorsEnd < text.Length && text[separatorsEnd] == ']' ? separatorsEnd + 1 : -1;
            if (closeEnd >= 0)
              closeToken = new NToken(separatorsEnd, closeEnd);
            // The end includes whitespace after ']', but the tokens and the location stop at the
            // bracket itself.
            end = closeEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(closeEnd, text);
          }
        }
      }
      __GENERATED_PEG__Memeoize_Pos__rankSpecifier__ = pos;
      __GENERATED_PEG__Memeoize_End__rankSpecifier__ = end;
      if (end >= 0)
      {
        result = rankSpecifier(openToken, dimensions, closeToken);
        // The location spans from '[' to ']' and excludes the trailing whitespace that end
        // includes.
        result.Location = new Location(_parsingSource, openToken.StartPos, closeToken.EndPos);
        __GENERATED_PEG__Memeoize_Res__rankSpecifier__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___rankSpecifier__ < pos)
      {
        __GENERATED_PEG__MaxRollback___rankSpecifier__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Result-building pointer overload; its node's location covers only the '*' character, not the
    /// whitespace consumed after it.
    /// </summary>
    private int __GENERATED_PEG__RULE__pointerSpecifier__(int pos, ref TypeSpecifier result, string text)
    {
      NToken starToken = default(NToken);
      if (__GENERATED_PEG__Memeoize_Pos__pointerSpecifier__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__pointerSpecifier__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__pointerSpecifier__;
        return __GENERATED_PEG__Memeoize_End__pointerSpecifier__;
      }
      __GENERATED_PEG__Memeoize_Pos__pointerSpecifier__ = pos;
      int starEnd = pos < text.Length && text[pos] == '*' ? pos + 1 : -1;
      if (starEnd >= 0)
        starToken = new NToken(pos, starEnd);
      int end = starEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(starEnd, text);
      __GENERATED_PEG__Memeoize_Pos__pointerSpecifier__ = pos;
      __GENERATED_PEG__Memeoize_End__pointerSpecifier__ = end;
      if (end >= 0)
      {
        result = pointerSpecifier(starToken);
        result.Location = new Location(_parsingSource, starToken.StartPos, starToken.EndPos);
        __GENERATED_PEG__Memeoize_Res__pointerSpecifier__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___pointerSpecifier__ < pos)
      {
        __GENERATED_PEG__MaxRollback___pointerSpecifier__ = pos;
      }
      return end;
    }
  }
} // namespace
