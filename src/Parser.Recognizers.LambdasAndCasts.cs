/*
 * Recognizes lambda signatures and bodies, prefix and cast operators, and several query clauses in
 * C# source text, as rules on the partial Parser class. Every rule takes a start index into text
 * and returns the index just past what it matched, or -1 on failure. Rules combine by feeding one
 * rule's end index into the next, and any -1 fails the caller. Alternatives are tried in a fixed
 * order and the first success wins; the rules here keep no state of their own. Keywords and
 * punctuation are matched by comparing characters at the current index, with the s or S rule
 * called between tokens.
 */
namespace CSharpParser
{
  public partial class Parser
  {
    /// <summary>
    /// Ordered choice: the bare single-parameter form is tried first, and the parenthesized form
    /// runs only when that returns -1, so whichever succeeds first decides the end index.
    /// </summary>
    private int __GENERATED_PEG__RULE__implicitAnonymousFunctionSignature__(int pos, string text)
    {
      int parameterEnd = __GENERATED_PEG__RULE__implicitAnonymousFunctionSignature_1__(pos, text);
      return parameterEnd >= 0 ? parameterEnd : __GENERATED_PEG__RULE__implicitAnonymousFunctionSignature_2__(pos, text);
    }

    /// <summary>
    /// Accepts exactly one '?' and rejects a '?' immediately followed by a second '?', so a
    /// nullable marker matches but the "??" of a null-coalescing expression does not. After the
    /// '?', the s rule runs and its result is returned.
    /// </summary>
    private int __GENERATED_PEG__RULE__nullableSpecifier__(int pos, string text)
    {
      int afterQuestion = pos < text.Length && text[pos] == '?' ? pos + 1 : -1;
      if (afterQuestion >= 0)
      {
        // The second '?' is only probed, never consumed; if present, specifierEnd becomes -1 and
        // the rule fails. For "T?? y" at the first '?', afterQuestion is pos+1,
        // afterSecondQuestion is pos+2, and -1 is returned.
        int afterSecondQuestion = afterQuestion < text.Length && text[afterQuestion] == '?' ? afterQuestion + 1 : -1;
        int specifierEnd = afterSecondQuestion >= 0 ? -1 : afterQuestion;
        return specifierEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(specifierEnd, text);
      }
      else
        return -1;
    }

    private int __GENERATED_PEG__RULE__implicitAnonymousFunctionSignature_1__(int pos, string text)
    {
      return __GENERATED_PEG__RULE__implicitAnonymousFunctionParameter__(pos, text);
    }

    /// <summary>
    /// A parameter is whatever the identifier rule accepts, so this rule and the single-parameter
    /// branch above both return that rule's end index unchanged.
    /// </summary>
    private int __GENERATED_PEG__RULE__implicitAnonymousFunctionParameter__(int pos, string text)
    {
      return __GENERATED_PEG__RULE__identifier__(pos, text);
    }

    /// <summary>
    /// Matches one parameter, then repeats ", s parameter" for as long as it can. The comma must
    /// sit exactly at the previous end index, because no s runs before it.
    /// </summary>
    private int __GENERATED_PEG__RULE__implicitAnonymousFunctionParameterList__(int pos, string text)
    {
      int firstEnd = __GENERATED_PEG__RULE__implicitAnonymousFunctionParameter__(pos, text);
      if (firstEnd >= 0)
      {
        int end = firstEnd;
        while (true)
        {
          // end moves forward only after both the comma and the next parameter succeed. A trailing
          // comma, or a comma followed by something the parameter rule rejects, leaves end just
          // before that comma. For "a,)" with a ending at 1, afterComma is 2; if the parameter
          // then fails, the loop breaks with end still 1.
          int afterComma = end < text.Length && text[end] == ',' ? end + 1 : -1;
          int parameterEnd;
          if (afterComma >= 0)
          {
            int parameterStart = __GENERATED_PEG__RULE__s__(afterComma, text);
            parameterEnd = parameterStart < 0 ? -1 : __GENERATED_PEG__RULE__implicitAnonymousFunctionParameter__(parameterStart, text);
          }
          else
            parameterEnd = -1;
          if (parameterEnd < 0)
            break;
          end = parameterEnd;
        }
        return end;
      }
      else
        return -1;
    }

    /// <summary>
    /// Parenthesized form: '(' then s, an optional parameter list, then ')' and s.
    /// </summary>
    private int __GENERATED_PEG__RULE__implicitAnonymousFunctionSignature_2__(int pos, string text)
    {
      int afterOpen = pos < text.Length && text[pos] == '(' ? pos + 1 : -1;
      if (afterOpen >= 0)
      {
        int listStart = __GENERATED_PEG__RULE__s__(afterOpen, text);
        if (listStart >= 0)
        {
          int listEnd = __GENERATED_PEG__RULE__implicitAnonymousFunctionParameterList__(listStart, text);
          // The list is optional: when it returns -1, the scan continues from listStart, which
          // lets "()" match as an empty parameter list with ')' expected where s stopped.
          int afterList = listEnd < 0 ? listStart : listEnd;
          if (afterList >= 0)
          {
            // The closing ')' must be exactly at afterList, and the rule ends wherever the s after
            // it ends.
            int afterClose = afterList < text.Length && text[afterList] == ')' ? afterList + 1 : -1;
            return afterClose < 0 ? -1 : __GENERATED_PEG__RULE__s__(afterClose, text);
          }
          else
            return -1;
        }
        else
          return -1;
      }
      else
        return -1;
    }

    /// <summary>
    /// The explicit signature is tried before the implicit one. When both could match, the explicit
    /// rule's end wins even if it is shorter.
    /// </summary>
    private int __GENERATED_PEG__RULE__anonymousFunctionSignature__(int pos, string text)
    {
      int explicitEnd = __GENERATED_PEG__RULE__explicitAnonymousFunctionSignature__(pos, text);
      return explicitEnd >= 0 ? explicitEnd : __GENERATED_PEG__RULE__implicitAnonymousFunctionSignature__(pos, text);
    }

    private int __GENERATED_PEG__RULE__anonymousFunctionBody_expression__(int pos, string text)
    {
      return __GENERATED_PEG__RULE__expression__(pos, text);
    }

    private int __GENERATED_PEG__RULE__anonymousFunctionBody_block__(int pos, string text)
    {
      return __GENERATED_PEG__RULE__block__(pos, text);
    }

    /// <summary>
    /// An expression body is tried first, and a block only when the expression fails. The result is
    /// the end of whichever body matched, and nothing further is required after it.
    /// </summary>
    private int __GENERATED_PEG__RULE__anonymousFunctionBody__(int pos, string text)
    {
      int expressionEnd = __GENERATED_PEG__RULE__anonymousFunctionBody_expression__(pos, text);
      return expressionEnd >= 0 ? expressionEnd : __GENERATED_PEG__RULE__anonymousFunctionBody_block__(pos, text);
    }

    /// <summary>
    /// Chains signature, the two-character arrow, s, then body. The arrow must start exactly at
    /// signatureEnd, so any spacing before "=&gt;" has to be taken by the signature rules
    /// themselves, as the parenthesized form does with its trailing s.
    /// </summary>
    private int __GENERATED_PEG__RULE__lambdaExpression__(int pos, string text)
    {
      int signatureEnd = __GENERATED_PEG__RULE__anonymousFunctionSignature__(pos, text);
      if (signatureEnd >= 0)
      {
        // Example: for "(a) => a" at 0, if the signature ends at 4, text[4] and text[5] are '='
        // and '>', afterArrow is 6, and the body is parsed from where s stops.
        int afterArrow = signatureEnd + 1 < text.Length && text[signatureEnd] == '=' && text[signatureEnd + 1] == '>' ? signatureEnd + 2 : -1;
        if (afterArrow >= 0)
        {
          int bodyStart = __GENERATED_PEG__RULE__s__(afterArrow, text);
          return bodyStart < 0 ? -1 : __GENERATED_PEG__RULE__anonymousFunctionBody__(bodyStart, text);
        }
        else
          return -1;
      }
      else
        return -1;
    }

    /// <summary>
    /// Recognizes one prefix operator token, then runs s. The first group is tested in order: '!',
    /// '+' or "++", '-' or "--", '~'. The doubled forms are taken greedily, so "--x" consumes two
    /// characters and "-x" one.
    /// </summary>
    private int __GENERATED_PEG__RULE__prefixOperator__(int pos, string text)
    {
      int afterUnary = pos < text.Length && text[pos] == '!' ? pos + 1
        : pos < text.Length && text[pos] == '+' ? (pos + 1 < text.Length && text[pos + 1] == '+' ? pos + 2 : pos + 1)
        : pos < text.Length && text[pos] == '-' ? (pos + 1 < text.Length && text[pos + 1] == '-' ? pos + 2 : pos + 1)
        : pos < text.Length && text[pos] == '~' ? pos + 1 : -1;
      int afterOperator;
      // '&' and '*' are tried only when nothing in the first group matched. A single '&' is
      // accepted but "&&" is rejected outright, and '*' is the last alternative.
      if (afterUnary < 0)
      {
        int afterAmp = pos < text.Length && text[pos] == '&' ? pos + 1 : -1;
        int afterAddressOf;
        if (afterAmp >= 0)
        {
          int afterSecondAmp = afterAmp < text.Length && text[afterAmp] == '&' ? afterAmp + 1 : -1;
          afterAddressOf = afterSecondAmp >= 0 ? -1 : afterAmp;
        }
        else
          afterAddressOf = -1;
        // Example: for "&&y", afterAmp is pos+1 and afterSecondAmp is pos+2, so afterAddressOf
        // becomes -1. The '*' test then fails, and -1 is returned.
        afterOperator = afterAddressOf >= 0 ? afterAddressOf : (pos < text.Length && text[pos] == '*' ? pos + 1 : -1);
      }
      else
        afterOperator = afterUnary;
      // Whichever operator matched, the index after it goes through s; if s fails, the whole rule
      // fails.
      return afterOperator < 0 ? -1 : __GENERATED_PEG__RULE__s__(afterOperator, text);
    }

    /// <summary>
    /// First cast alternative: a predefined type followed directly by ')' and then s. The ')' must
    /// be at typeEnd with no gap.
    /// </summary>
    private int __GENERATED_PEG__RULE__castSuffix_1__(int pos, string text)
    {
      int typeEnd = __GENERATED_PEG__RULE__predefinedType__(pos, text);
      if (typeEnd >= 0)
      {
        int afterClose = typeEnd < text.Length && text[typeEnd] == ')' ? typeEnd + 1 : -1;
        return afterClose < 0 ? -1 : __GENERATED_PEG__RULE__s__(afterClose, text);
      }
      else
        return -1;
    }

    /// <summary>
    /// Matches a non-array type followed by one or more specifiers. The counter only enforces the
    /// minimum of one: with zero specifiers the rule returns -1 rather than typeEnd, leaving the
    /// plain type to later alternatives.
    /// </summary>
    private int __GENERATED_PEG__RULE__anyTypeWithSpecifier_1__(int pos, string text)
    {
      int typeEnd = __GENERATED_PEG__RULE__anyNonArrayType__(pos, text);
      if (typeEnd >= 0)
      {
        int count = 0;
        int end = typeEnd;
        while (true)
        {
          // The loop stops at the first specifier that fails, and end always holds the end of the
          // last specifier that succeeded.
          int specifierEnd = __GENERATED_PEG__RULE__typeSpecifier__(end, text);
          if (specifierEnd < 0)
            break;
          int nextCount = count + 1;
          end = specifierEnd;
          count = nextCount;
        }
        return count < 1 ? -1 : end;
      }
      else
        return -1;
    }

    /// <summary>
    /// Matches a type name, or a predefined type when the name fails, then requires the nullable
    /// marker. This alternative therefore succeeds only with a single '?' after the type.
    /// </summary>
    private int __GENERATED_PEG__RULE__anyTypeWithSpecifier_2__(int pos, string text)
    {
      int typeNameEnd = __GENERATED_PEG__RULE__typeName__(pos, text);
      int typeEnd = typeNameEnd >= 0 ? typeNameEnd : __GENERATED_PEG__RULE__predefinedType__(pos, text);
      return typeEnd < 0 ? -1 : __GENERATED_PEG__RULE__nullableSpecifier__(typeEnd, text);
    }

    /// <summary>
    /// Ordered choice: the specifier-loop form is tried before the nullable form.
    /// </summary>
    private int __GENERATED_PEG__RULE__anyTypeWithSpecifier__(int pos, string text)
    {
      int withSpecifiersEnd = __GENERATED_PEG__RULE__anyTypeWithSpecifier_1__(pos, text);
      return withSpecifiersEnd >= 0 ? withSpecifiersEnd : __GENERATED_PEG__RULE__anyTypeWithSpecifier_2__(pos, text);
    }

    /// <summary>
    /// Second cast alternative: the same ')' and s tail as the first, but on a type with
    /// specifiers. It runs only after the predefined-type form fails.
    /// </summary>
    private int __GENERATED_PEG__RULE__castSuffix_2__(int pos, string text)
    {
      int typeEnd = __GENERATED_PEG__RULE__anyTypeWithSpecifier__(pos, text);
      if (typeEnd >= 0)
      {
        int afterClose = typeEnd < text.Length && text[typeEnd] == ')' ? typeEnd + 1 : -1;
        return afterClose < 0 ? -1 : __GENERATED_PEG__RULE__s__(afterClose, text);
      }
      else
        return -1;
    }

    /// <summary>
    /// Third and most general alternative: any type, then ')' and s, then a check that the
    /// character at next can begin an operand. The check only validates and does not consume: on
    /// success next is returned, not lookaheadEnd, so the operand is left for the caller.
    /// </summary>
    private int __GENERATED_PEG__RULE__castSuffix_3__(int pos, string text)
    {
      int typeEnd = __GENERATED_PEG__RULE__anyType__(pos, text);
      if (typeEnd < 0)
        return -1;
      int afterClose = typeEnd < text.Length && text[typeEnd] == ')' ? typeEnd + 1 : -1;
      if (afterClose < 0)
        return -1;
      int next = __GENERATED_PEG__RULE__s__(afterClose, text);
      if (next < 0)
        return -1;

      // Lookahead: what follows the closing parenthesis must be able to start a cast operand.
      int lookaheadEnd = next < text.Length && text[next] == '~' ? next + 1 : -1;

      // The branches are tried in order, each only while lookaheadEnd is still -1, and the first
      // branch that sets it decides acceptance.
      if (lookaheadEnd < 0)
      {
        // '!' counts only when not followed by '=', so in "(a) != b" this branch does not accept
        // the '!'.
        int afterBang = next < text.Length && text[next] == '!' ? next + 1 : -1;
        if (afterBang >= 0)
        {
          int afterEquals = afterBang < text.Length && text[afterBang] == '=' ? afterBang + 1 : -1;
          lookaheadEnd = afterEquals >= 0 ? -1 : afterBang;
        }
      }

      if (lookaheadEnd < 0)
      {
        // A single '&' is accepted, while "&&" is rejected here in the same way as in the prefix
        // operator rule.
        int afterAmp = next < text.Length && text[next] == '&' ? next + 1 : -1;
        if (afterAmp >= 0)
        {
          int afterSecondAmp = afterAmp < text.Length && text[afterAmp] == '&' ? afterAmp + 1 : -1;
          lookaheadEnd = afterSecondAmp >= 0 ? -1 : afterAmp;
        }
      }

      // An opening parenthesis right after the cast's closing one is accepted.
      if (lookaheadEnd < 0)
        lookaheadEnd = next < text.Length && text[next] == '(' ? next + 1 : -1;

      // Identifier-like start. The words "as" and "is", when followed by a successful S match, are
      // excluded first, so "(a) as T" and "(a) is T" do not become casts through this branch.
      if (lookaheadEnd < 0)
      {
        int afterAs = next + 1 < text.Length && text[next] == 'a' && text[next + 1] == 's' ? next + 2 : -1;
        int keyword = afterAs < 0 ? -1 : __GENERATED_PEG__RULE__S__(afterAs, text);
        if (keyword < 0)
        {
          int afterIs = next + 1 < text.Length && text[next] == 'i' && text[next + 1] == 's' ? next + 2 : -1;
          keyword = afterIs < 0 ? -1 : __GENERATED_PEG__RULE__S__(afterIs, text);
        }
        // start is -1 exactly when one of those keywords matched, which skips the character test
        // entirely.
        int start = keyword >= 0 ? -1 : next;
        if (start >= 0)
        {
          // '_' is accepted directly. Any other character goes through the range test, and at the
          // end of text neither applies, so lookaheadEnd stays -1.
          if (start < text.Length && text[start] == '_')
            lookaheadEnd = start + 1;
          else if (start < text.Length)
          {
            char ch = text[start];
            // Tests ch against a fixed list of inclusive ranges through a nested comparison tree.
            // Each ternary splits on a bound, and each leaf is a "ch <= upper" check, so a
            // character between two listed ranges reaches a leaf whose check fails. Characters
            // below 'A' fail at once. Only this one character is examined.
            bool isLetter = !(ch < 'A') && (ch < 4348 ? ch < 2784 ? ch < 1969 ? ch < 1162 ? ch < 750 ? ch < 192 ? ch < 181 ? ch < 170 ? ch < 'a' ? ch <= 'Z' : ch <= 'z' : ch <= 170 : ch < 186 ? ch <= 181 : ch <= 186 : ch < 710 ? ch < 248 ? ch < 216 ? ch <= 214 : ch <= 246 : ch <= 705 : ch < 736 ? ch <= 721 : ch <= 740 : ch < 910 ? ch < 904 ? ch < 902 ? ch < 890 ? ch <= 750 : ch <= 893 : ch <= 902 : ch < 908 ? ch <= 906 : ch <= 908 : ch < 976 ? ch < 931 ? ch <= 929 : ch <= 974 : ch < 1015 ? ch <= 1013 : ch <= 1153
              : ch < 1749 ? ch < 1520 ? ch < 1377 ? ch < 1369 ? ch < 1329 ? ch <= 1299 : ch <= 1366 : ch <= 1369 : ch < 1488 ? ch <= 1415 : ch <= 1514 : ch < 1646 ? ch < 1600 ? ch < 1569 ? ch <= 1522 : ch <= 1594 : ch <= 1610 : ch < 1649 ? ch <= 1647 : ch <= 1747 : ch < 1808 ? ch < 1786 ? ch < 1774 ? ch < 1765 ? ch <= 1749 : ch <= 1766 : ch <= 1775 : ch < 1791 ? ch <= 1788 : ch <= 1791 : ch < 1869 ? ch < 1810 ? ch <= 1808 : ch <= 1839 : ch < 1920 ? ch <= 1901 : ch <= 1957
              : ch < 2544 ? ch < 2447 ? ch < 2365 ? ch < 2042 ? ch < 2036 ? ch < 1994 ? ch <= 1969 : ch <= 2026 : ch <= 2037 : ch < 2308 ? ch <= 2042 : ch <= 2361 : ch < 2427 ? ch < 2392 ? ch < 2384 ? ch <= 2365 : ch <= 2384 : ch <= 2401 : ch < 2437 ? ch <= 2431 : ch <= 2444 : ch < 2493 ? ch < 2482 ? ch < 2474 ? ch < 2451 ? ch <= 2448 : ch <= 2472 : ch <= 2480 : ch < 2486 ? ch <= 2482 : ch <= 2489 : ch < 2524 ? ch < 2510 ? ch <= 2493 : ch <= 2510 : ch < 2527 ? ch <= 2525 : ch <= 2529
              : ch < 2674 ? ch < 2610 ? ch < 2579 ? ch < 2575 ? ch < 2565 ? ch <= 2545 : ch <= 2570 : ch <= 2576 : ch < 2602 ? ch <= 2600 : ch <= 2608 : ch < 2649 ? ch < 2616 ? ch < 2613 ? ch <= 2611 : ch <= 2614 : ch <= 2617 : ch < 2654 ? ch <= 2652 : ch <= 2654 : ch < 2738 ? ch < 2707 ? ch < 2703 ? ch < 2693 ? ch <= 2676 : ch <= 2701 : ch <= 2705 : ch < 2730 ? ch <= 2728 : ch <= 2736 : ch < 2749 ? ch < 2741 ? ch <= 2739 : ch <= 2745 : ch < 2768 ? ch <= 2749 : ch <= 2768
              : ch < 3370 ? ch < 2984 ? ch < 2929 ? ch < 2866 ? ch < 2835 ? ch < 2831 ? ch < 2821 ? ch <= 2785 : ch <= 2828 : ch <= 2832 : ch < 2858 ? ch <= 2856 : ch <= 2864 : ch < 2908 ? ch < 2877 ? ch < 2869 ? ch <= 2867 : ch <= 2873 : ch <= 2877 : ch < 2911 ? ch <= 2909 : ch <= 2913 : ch < 2969 ? ch < 2958 ? ch < 2949 ? ch < 2947 ? ch <= 2929 : ch <= 2947 : ch <= 2954 : ch < 2962 ? ch <= 2960 : ch <= 2965 : ch < 2974 ? ch < 2972 ? ch <= 2970 : ch <= 2972 : ch < 2979 ? ch <= 2975 : ch <= 2980
              : ch < 3218 ? ch < 3114 ? ch < 3086 ? ch < 3077 ? ch < 2990 ? ch <= 2986 : ch <= 3001 : ch <= 3084 : ch < 3090 ? ch <= 3088 : ch <= 3112 : ch < 3205 ? ch < 3168 ? ch < 3125 ? ch <= 3123 : ch <= 3129 : ch <= 3169 : ch < 3214 ? ch <= 3212 : ch <= 3216 : ch < 3296 ? ch < 3261 ? ch < 3253 ? ch < 3242 ? ch <= 3240 : ch <= 3251 : ch <= 3257 : ch < 3294 ? ch <= 3261 : ch <= 3294 : ch < 3342 ? ch < 3333 ? ch <= 3297 : ch <= 3340 : ch < 3346 ? ch <= 3344 : ch <= 3368
              : ch < 3751 ? ch < 3713 ? ch < 3517 ? ch < 3482 ? ch < 3461 ? ch < 3424 ? ch <= 3385 : ch <= 3425 : ch <= 3478 : ch < 3507 ? ch <= 3505 : ch <= 3515 : ch < 3634 ? ch < 3585 ? ch < 3520 ? ch <= 3517 : ch <= 3526 : ch <= 3632 : ch < 3648 ? ch <= 3635 : ch <= 3654 : ch < 3732 ? ch < 3722 ? ch < 3719 ? ch < 3716 ? ch <= 3714 : ch <= 3716 : ch <= 3720 : ch < 3725 ? ch <= 3722 : ch <= 3725 : ch < 3745 ? ch < 3737 ? ch <= 3735 : ch <= 3743 : ch < 3749 ? ch <= 3747 : ch <= 3749
              : ch < 3904 ? ch < 3776 ? ch < 3762 ? ch < 3757 ? ch < 3754 ? ch <= 3751 : ch <= 3755 : ch <= 3760 : ch < 3773 ? ch <= 3763 : ch <= 3773 : ch < 3804 ? ch < 3782 ? ch <= 3780 : ch <= 3782 : ch < 3840 ? ch <= 3805 : ch <= 3840 : ch < 4137 ? ch < 4096 ? ch < 3976 ? ch < 3913 ? ch <= 3911 : ch <= 3946 : ch <= 3979 : ch < 4131 ? ch <= 4129 : ch <= 4135 : ch < 4256 ? ch < 4176 ? ch <= 4138 : ch <= 4181 : ch < 4304 ? ch <= 4293 : ch <= 4346
              : ch < 8473 ? ch < 6400 ? ch < 4888 ? ch < 4746 ? ch < 4682 ? ch < 4520 ? ch < 4447 ? ch < 4352 ? ch <= 4348 : ch <= 4441 : ch <= 4514 : ch < 4608 ? ch <= 4601 : ch <= 4680 : ch < 4698 ? ch < 4696 ? ch < 4688 ? ch <= 4685 : ch <= 4694 : ch <= 4696 : ch < 4704 ? ch <= 4701 : ch <= 4744 : ch < 4802 ? ch < 4792 ? ch < 4786 ? ch < 4752 ? ch <= 4749 : ch <= 4784 : ch <= 4789 : ch < 4800 ? ch <= 4798 : ch <= 4800 : ch < 4824 ? ch < 4808 ? ch <= 4805 : ch <= 4822 : ch < 4882 ? ch <= 4880 : ch <= 4885
              : ch < 5920 ? ch < 5761 ? ch < 5121 ? ch < 5024 ? ch < 4992 ? ch <= 4954 : ch <= 5007 : ch <= 5108 : ch < 5743 ? ch <= 5740 : ch <= 5750 : ch < 5888 ? ch < 5870 ? ch < 5792 ? ch <= 5786 : ch <= 5866 : ch <= 5872 : ch < 5902 ? ch <= 5900 : ch <= 5905 : ch < 6103 ? ch < 5998 ? ch < 5984 ? ch < 5952 ? ch <= 5937 : ch <= 5969 : ch <= 5996 : ch < 6016 ? ch <= 6000 : ch <= 6067 : ch < 6176 ? ch < 6108 ? ch <= 6103 : ch <= 6108 : ch < 6272 ? ch <= 6263 : ch <= 6312
              : ch < 8031 ? ch < 7840 ? ch < 6656 ? ch < 6528 ? ch < 6512 ? ch < 6480 ? ch <= 6428 : ch <= 6509 : ch <= 6516 : ch < 6593 ? ch <= 6569 : ch <= 6599 : ch < 7424 ? ch < 6981 ? ch < 6917 ? ch <= 6678 : ch <= 6963 : ch <= 6987 : ch < 7680 ? ch <= 7615 : ch <= 7835 : ch < 8016 ? ch < 7968 ? ch < 7960 ? ch < 7936 ? ch <= 7929 : ch <= 7957 : ch <= 7965 : ch < 8008 ? ch <= 8005 : ch <= 8013 : ch < 8027 ? ch < 8025 ? ch <= 8023 : ch <= 8025 : ch < 8029 ? ch <= 8027 : ch <= 8029
              : ch < 8178 ? ch < 8134 ? ch < 8126 ? ch < 8118 ? ch < 8064 ? ch <= 8061 : ch <= 8116 : ch <= 8124 : ch < 8130 ? ch <= 8126 : ch <= 8132 : ch < 8150 ? ch < 8144 ? ch <= 8140 : ch <= 8147 : ch < 8160 ? ch <= 8155 : ch <= 8172 : ch < 8450 ? ch < 8319 ? ch < 8305 ? ch < 8182 ? ch <= 8180 : ch <= 8188 : ch <= 8305 : ch < 8336 ? ch <= 8319 : ch <= 8340 : ch < 8458 ? ch < 8455 ? ch <= 8450 : ch <= 8455 : ch < 8469 ? ch <= 8467 : ch <= 8469
              : ch < 12784 ? ch < 11680 ? ch < 11264 ? ch < 8495 ? ch < 8488 ? ch < 8486 ? ch < 8484 ? ch <= 8477 : ch <= 8484 : ch <= 8486 : ch < 8490 ? ch <= 8488 : ch <= 8493 : ch < 8526 ? ch < 8517 ? ch < 8508 ? ch <= 8505 : ch <= 8511 : ch <= 8521 : ch < 8544 ? ch <= 8526 : ch <= 8580 : ch < 11520 ? ch < 11380 ? ch < 11360 ? ch < 11312 ? ch <= 11310 : ch <= 11358 : ch <= 11372 : ch < 11392 ? ch <= 11383 : ch <= 11492 : ch < 11631 ? ch < 11568 ? ch <= 11557 : ch <= 11621 : ch < 11648 ? ch <= 11631 : ch <= 11670
              : ch < 12337 ? ch < 11720 ? ch < 11704 ? ch < 11696 ? ch < 11688 ? ch <= 11686 : ch <= 11694 : ch <= 11702 : ch < 11712 ? ch <= 11710 : ch <= 11718 : ch < 12293 ? ch < 11736 ? ch < 11728 ? ch <= 11726 : ch <= 11734 : ch <= 11742 : ch < 12321 ? ch <= 12295 : ch <= 12329 : ch < 12540 ? ch < 12445 ? ch < 12353 ? ch < 12344 ? ch <= 12341 : ch <= 12348 : ch <= 12438 : ch < 12449 ? ch <= 12447 : ch <= 12538 : ch < 12593 ? ch < 12549 ? ch <= 12543 : ch <= 12588 : ch < 12704 ? ch <= 12686 : ch <= 12727
              : ch < 64312 ? ch < 44032 ? ch < 43008 ? ch < 40960 ? ch < 19968 ? ch < 13312 ? ch <= 12799 : ch <= 19893 : ch <= 40891 : ch < 42775 ? ch <= 42124 : ch <= 42778 : ch < 43020 ? ch < 43015 ? ch < 43011 ? ch <= 43009 : ch <= 43013 : ch <= 43018 : ch < 43072 ? ch <= 43042 : ch <= 43123 : ch < 64275 ? ch < 64112 ? ch < 64048 ? ch < 63744 ? ch <= 55203 : ch <= 64045 : ch <= 64106 : ch < 64256 ? ch <= 64217 : ch <= 64262 : ch < 64287 ? ch < 64285 ? ch <= 64279 : ch <= 64285 : ch < 64298 ? ch <= 64296 : ch <= 64310
              : ch < 65136 ? ch < 64467 ? ch < 64323 ? ch < 64320 ? ch < 64318 ? ch <= 64316 : ch <= 64318 : ch <= 64321 : ch < 64326 ? ch <= 64324 : ch <= 64433 : ch < 64914 ? ch < 64848 ? ch <= 64829 : ch <= 64911 : ch < 65008 ? ch <= 64967 : ch <= 65019 : ch < 65474 ? ch < 65345 ? ch < 65313 ? ch < 65142 ? ch <= 65140 : ch <= 65276 : ch <= 65338 : ch < 65382 ? ch <= 65370 : ch <= 65470 : ch < 65490 ? ch < 65482 ? ch <= 65479 : ch <= 65487 : ch < 65498 ? ch <= 65495 : ch <= 65500);
            // One character is enough for the lookahead; lookaheadEnd is set only to mark success.
            lookaheadEnd = isLetter ? start + 1 : -1;
          }
        }
      }

      // '@' is accepted as a branch of its own.
      if (lookaheadEnd < 0)
        lookaheadEnd = next < text.Length && text[next] == '@' ? next + 1 : -1;

      // Last branch: an optional prefix operator followed by a literal. When no operator matches,
      // the literal is tried at next itself, so both a bare literal and one preceded by an
      // operator such as '-' can follow the cast.
      if (lookaheadEnd < 0)
      {
        int prefixEnd = __GENERATED_PEG__RULE__prefixOperator__(next, text);
        int literalStart = prefixEnd < 0 ? next : prefixEnd;
        lookaheadEnd = literalStart < 0 ? -1 : __GENERATED_PEG__RULE__literal__(literalStart, text);
      }

      // Example: for "(T)x", if anyType ends at 2 and s takes nothing, next is 3. 'x' passes the
      // range test, so the rule returns 3, the index of 'x', rather than 4.
      return lookaheadEnd < 0 ? -1 : next;
    }

    /// <summary>
    /// Matches '(' and s, then tries the three suffix alternatives in order: predefined type, type
    /// with specifiers, then general type with the operand check. It returns the index after ')'
    /// and s from whichever succeeds first.
    /// </summary>
    private int __GENERATED_PEG__RULE__castOperator__(int pos, string text)
    {
      int afterOpen = pos < text.Length && text[pos] == '(' ? pos + 1 : -1;
      if (afterOpen >= 0)
      {
        int typeStart = __GENERATED_PEG__RULE__s__(afterOpen, text);
        if (typeStart >= 0)
        {
          int predefinedSuffixEnd = __GENERATED_PEG__RULE__castSuffix_1__(typeStart, text);
          // The branch with the operand check runs last, so only types that the first two reject
          // depend on what follows the ')'.
          if (predefinedSuffixEnd < 0) { int specifiedSuffixEnd = __GENERATED_PEG__RULE__castSuffix_2__(typeStart, text); return specifiedSuffixEnd >= 0 ? specifiedSuffixEnd : __GENERATED_PEG__RULE__castSuffix_3__(typeStart, text); } else return predefinedSuffixEnd;
        }
        else
          return -1;
      }
      else
        return -1;
    }

    /// <summary>
    /// Untyped range variable: identifier, then "in" exactly at its end, S, and the source
    /// expression. The expression's end is the clause's end.
    /// </summary>
    private int __GENERATED_PEG__RULE__fromClause_1__(int pos, string text)
    {
      int identifierEnd = __GENERATED_PEG__RULE__identifier__(pos, text);
      if (identifierEnd >= 0)
      {
        int afterIn = identifierEnd + 1 < text.Length && text[identifierEnd] == 'i' && text[identifierEnd + 1] == 'n' ? identifierEnd + 2 : -1;
        if (afterIn >= 0)
        {
          int sourceStart = __GENERATED_PEG__RULE__S__(afterIn, text);
          return sourceStart < 0 ? -1 : __GENERATED_PEG__RULE__expression__(sourceStart, text);
        }
        else
          return -1;
      }
      else
        return -1;
    }

    /// <summary>
    /// Typed range variable: type, identifier, "in" exactly at the identifier's end, S, then the
    /// source expression.
    /// </summary>
    private int __GENERATED_PEG__RULE__fromClause_2__(int pos, string text)
    {
      int typeEnd = __GENERATED_PEG__RULE__anyType__(pos, text);
      if (typeEnd >= 0)
      {
        int identifierEnd = __GENERATED_PEG__RULE__identifier__(typeEnd, text);
        if (identifierEnd >= 0)
        {
          int afterIn = identifierEnd + 1 < text.Length && text[identifierEnd] == 'i' && text[identifierEnd + 1] == 'n' ? identifierEnd + 2 : -1;
          if (afterIn >= 0)
          {
            int sourceStart = __GENERATED_PEG__RULE__S__(afterIn, text);
            return sourceStart < 0 ? -1 : __GENERATED_PEG__RULE__expression__(sourceStart, text);
          }
          else
            return -1;
        }
        else
          return -1;
      }
      else
        return -1;
    }

    /// <summary>
    /// Matches "from" and S, then tries the untyped form before the typed form; the typed form runs
    /// only when the untyped form returns -1.
    /// </summary>
    private int __GENERATED_PEG__RULE__fromClause__(int pos, string text)
    {
      // Four-character keyword test. The bound pos + 3 < text.Length ensures every indexed
      // character exists before the comparisons run.
      int afterFrom = pos + 3 < text.Length && text[pos] == 'f' && text[pos + 1] == 'r' && text[pos + 2] == 'o' && text[pos + 3] == 'm' ? pos + 4 : -1;
      if (afterFrom >= 0)
      {
        int variableStart = __GENERATED_PEG__RULE__S__(afterFrom, text);
        if (variableStart >= 0)
        {
          int untypedEnd = __GENERATED_PEG__RULE__fromClause_1__(variableStart, text);
          return untypedEnd < 0 ? __GENERATED_PEG__RULE__fromClause_2__(variableStart, text) : untypedEnd;
        }
        else
          return -1;
      }
      else
        return -1;
    }

    /// <summary>
    /// Matches "let", S, an identifier, '=' exactly at the identifier's end, s, then the value
    /// expression, whose end is returned.
    /// </summary>
    private int __GENERATED_PEG__RULE__letClause__(int pos, string text)
    {
      int afterLet = pos + 2 < text.Length && text[pos] == 'l' && text[pos + 1] == 'e' && text[pos + 2] == 't' ? pos + 3 : -1;
      if (afterLet >= 0)
      {
        int identifierStart = __GENERATED_PEG__RULE__S__(afterLet, text);
        if (identifierStart >= 0)
        {
          int identifierEnd = __GENERATED_PEG__RULE__identifier__(identifierStart, text);
          if (identifierEnd >= 0)
          {
            int afterEquals = identifierEnd < text.Length && text[identifierEnd] == '=' ? identifierEnd + 1 : -1;
            if (afterEquals >= 0)
            {
              int valueStart = __GENERATED_PEG__RULE__s__(afterEquals, text);
              return valueStart < 0 ? -1 : __GENERATED_PEG__RULE__expression__(valueStart, text);
            }
            else
              return -1;
          }
          else
            return -1;
        }
        else
          return -1;
      }
      else
        return -1;
    }

    /// <summary>
    /// Matches "where", S, and a boolean expression; the clause ends where that expression ends.
    /// </summary>
    private int __GENERATED_PEG__RULE__whereClause__(int pos, string text)
    {
      int afterWhere = pos + 4 < text.Length && text[pos] == 'w' && text[pos + 1] == 'h' && text[pos + 2] == 'e' && text[pos + 3] == 'r' && text[pos + 4] == 'e' ? pos + 5 : -1;
      if (afterWhere >= 0)
      {
        int conditionStart = __GENERATED_PEG__RULE__S__(afterWhere, text);
        return conditionStart < 0 ? -1 : __GENERATED_PEG__RULE__booleanExpression__(conditionStart, text);
      }
      else
        return -1;
    }

    /// <summary>
    /// Join body after the keyword: identifier "in" S source "on" S left "equals" S right. Each
    /// keyword must sit at the exact end of the part before it, and any failing step returns -1 at
    /// once.
    /// </summary>
    private int __GENERATED_PEG__RULE__joinClause_1__(int pos, string text)
    {
      int identifierEnd = __GENERATED_PEG__RULE__identifier__(pos, text);
      if (identifierEnd < 0)
        return -1;
      int afterIn = identifierEnd + 1 < text.Length && text[identifierEnd] == 'i' && text[identifierEnd + 1] == 'n' ? identifierEnd + 2 : -1;
      if (afterIn < 0)
        return -1;
      int sourceStart = __GENERATED_PEG__RULE__S__(afterIn, text);
      if (sourceStart < 0)
        return -1;
      int sourceEnd = __GENERATED_PEG__RULE__expression__(sourceStart, text);
      if (sourceEnd < 0)
        return -1;
      int afterOn = sourceEnd + 1 < text.Length && text[sourceEnd] == 'o' && text[sourceEnd + 1] == 'n' ? sourceEnd + 2 : -1;
      if (afterOn < 0)
        return -1;
      int leftStart = __GENERATED_PEG__RULE__S__(afterOn, text);
      if (leftStart < 0)
        return -1;
      int leftEnd = __GENERATED_PEG__RULE__expression__(leftStart, text);
      if (leftEnd < 0)
        return -1;
      // Six-character test for "equals". The bound leftEnd + 5 < text.Length keeps every indexed
      // character in range.
      int afterEquals = leftEnd + 5 < text.Length && text[leftEnd] == 'e' && text[leftEnd + 1] == 'q' && text[leftEnd + 2] == 'u' && text[leftEnd + 3] == 'a' && text[leftEnd + 4] == 'l' && text[leftEnd + 5] == 's' ? leftEnd + 6 : -1;
      if (afterEquals < 0)
        return -1;
      int rightStart = __GENERATED_PEG__RULE__S__(afterEquals, text);
      if (rightStart < 0)
        return -1;
      int rightEnd = __GENERATED_PEG__RULE__expression__(rightStart, text);
      if (rightEnd < 0)
        return -1;

      // Optional "into identifier" continuation.
      int afterInto = rightEnd + 3 < text.Length && text[rightEnd] == 'i' && text[rightEnd + 1] == 'n' && text[rightEnd + 2] == 't' && text[rightEnd + 3] == 'o' ? rightEnd + 4 : -1;
      // All-or-nothing: "into", S and an identifier must all succeed. Otherwise the result falls
      // back to rightEnd as if there were no continuation, so a trailing "into" with no identifier
      // ends the clause after the right expression.
      int intoEnd;
      if (afterInto >= 0)
      {
        int intoStart = __GENERATED_PEG__RULE__S__(afterInto, text);
        intoEnd = intoStart < 0 ? -1 : __GENERATED_PEG__RULE__identifier__(intoStart, text);
      }
      else
        intoEnd = -1;
      return intoEnd < 0 ? rightEnd : intoEnd;
    }
  }
}
