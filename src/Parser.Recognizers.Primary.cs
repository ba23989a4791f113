/*
 * Recognizes C# primary expressions and a few neighbouring forms as PEG rules: string literals and
 * their escapes, literals in general, and parenthesized, this, base, new, typeof, checked,
 * unchecked and default expressions. It also covers anonymous function signatures, labeled
 * statements and local constant declarations. Each method takes a start position and the text and
 * returns the index just past its match, or -1; nothing is built and no field is read. Sequences
 * chain those indices and stop at the first -1. Ordered choice tries each alternative from the
 * same start and keeps the first success, and repetition loops until a step fails.
 */
namespace CSharpParser
{public partial class Parser
  {
    /// <summary>
    /// Matches a backslash, an upper-case 'U' and exactly eight hex digits, returning pos + 10. For
    /// "\U00000041" at pos 0 the result is 10. A ninth hex digit after them is not looked at and is
    /// left for the caller. Seven digits followed by a non-digit give -1.
    /// </summary>
    private int __GENERATED_PEG__RULE__unicodeEscapeSequence_U__(int pos, string text)
    {
      int result;
      // The guard needs ten characters from pos, so text[pos + 9] is in range. A shorter tail such
      // as "\U1234" at the end of the text fails here instead of reading past the end.
      if (((pos + 9 < text.Length) && (text[pos] == '\\') && (text[pos + 1] == 'U')))
      {
        int end;
        char c2 = text[pos + 2];
        // Each digit test reads c >= '0' and then either c <= '9' or one of the twelve listed
        // letters. So 0-9, A-F and a-f pass, while anything else, including 'G' or ':', fails. The
        // nested ifs check the digits in order, and the first miss sets -1.
        if ((((c2 >= '0') && ((c2 <= '9') || (c2 == 'A') || (c2 == 'B') || (c2 == 'C') || (c2 == 'D') || (c2 == 'E') || (c2 == 'F') || (c2 == 'a') || (c2 == 'b') || (c2 == 'c') || (c2 == 'd') || (c2 == 'e') || (c2 == 'f')))))
        {
          char c3 = text[pos + 3];
          if ((((c3 >= '0') && ((c3 <= '9') || (c3 == 'A') || (c3 == 'B') || (c3 == 'C') || (c3 == 'D') || (c3 == 'E') || (c3 == 'F') || (c3 == 'a') || (c3 == 'b') || (c3 == 'c') || (c3 == 'd') || (c3 == 'e') || (c3 == 'f')))))
          {
            char c4 = text[pos + 4];
            if ((((c4 >= '0') && ((c4 <= '9') || (c4 == 'A') || (c4 == 'B') || (c4 == 'C') || (c4 == 'D') || (c4 == 'E') || (c4 == 'F') || (c4 == 'a') || (c4 == 'b') || (c4 == 'c') || (c4 == 'd') || (c4 == 'e') || (c4 == 'f')))))
            {
              char c5 = text[pos + 5];
              if ((((c5 >= '0') && ((c5 <= '9') || (c5 == 'A') || (c5 == 'B') || (c5 == 'C') || (c5 == 'D') || (c5 == 'E') || (c5 == 'F') || (c5 == 'a') || (c5 == 'b') || (c5 == 'c') || (c5 == 'd') || (c5 == 'e') || (c5 == 'f')))))
              {
                char c6 = text[pos + 6];
                if ((((c6 >= '0') && ((c6 <= '9') || (c6 == 'A') || (c6 == 'B') || (c6 == 'C') || (c6 == 'D') || (c6 == 'E') || (c6 == 'F') || (c6 == 'a') || (c6 == 'b') || (c6 == 'c') || (c6 == 'd') || (c6 == 'e') || (c6 == 'f')))))
                {
                  char c7 = text[pos + 7];
                  if ((((c7 >= '0') && ((c7 <= '9') || (c7 == 'A') || (c7 == 'B') || (c7 == 'C') || (c7 == 'D') || (c7 == 'E') || (c7 == 'F') || (c7 == 'a') || (c7 == 'b') || (c7 == 'c') || (c7 == 'd') || (c7 == 'e') || (c7 == 'f')))))
                  {
                    char c8 = text[pos + 8];
                    if ((((c8 >= '0') && ((c8 <= '9') || (c8 == 'A') || (c8 == 'B') || (c8 == 'C') || (c8 == 'D') || (c8 == 'E') || (c8 == 'F') || (c8 == 'a') || (c8 == 'b') || (c8 == 'c') || (c8 == 'd') || (c8 == 'e') || (c8 == 'f')))))
                    {
                      char c9 = text[pos + 9];
                      if ((((c9 >= '0') && ((c9 <= '9') || (c9 == 'A') || (c9 == 'B') || (c9 == 'C') || (c9 == 'D') || (c9 == 'E') || (c9 == 'F') || (c9 == 'a') || (c9 == 'b') || (c9 == 'c') || (c9 == 'd') || (c9 == 'e') || (c9 == 'f')))))
                        end = pos + 10;
                      else
                        end = -1;
                    }
                    else
                      end = -1;
                  }
                  else
                    end = -1;
                }
                else
                  end = -1;
              }
              else
                end = -1;
            }
            else
              end = -1;
          }
          else
            end = -1;
        }
        else
          end = -1;
        // end is either pos + 10 or -1 by this point, because each nested else sets -1.
        result = end;
      }
      else
        result = -1;
      return result;
    }
    //unicodeEscapeSequence_U = '\\' 'U' ~[0-9A-Fa-f]_{8};

    private int __GENERATED_PEG__RULE__unicodeEscapeSequence__(int pos, string text)
    {
      int result;
      {
        int end;
        int shortFormEnd;
        // Needs six characters from pos so that text[pos + 5] exists. When this fails on length,
        // the long form, which needs ten characters, fails as well.
        if (((pos + 5 < text.Length) && (text[pos] == '\\') && (text[pos + 1] == 'u')))
        {
          char c2 = text[pos + 2];
          if ((((c2 >= '0') && ((c2 <= '9') || (c2 == 'A') || (c2 == 'B') || (c2 == 'C') || (c2 == 'D') || (c2 == 'E') || (c2 == 'F') || (c2 == 'a') || (c2 == 'b') || (c2 == 'c') || (c2 == 'd') || (c2 == 'e') || (c2 == 'f')))))
          {
            char c3 = text[pos + 3];
            if ((((c3 >= '0') && ((c3 <= '9') || (c3 == 'A') || (c3 == 'B') || (c3 == 'C') || (c3 == 'D') || (c3 == 'E') || (c3 == 'F') || (c3 == 'a') || (c3 == 'b') || (c3 == 'c') || (c3 == 'd') || (c3 == 'e') || (c3 == 'f')))))
            {
              char c4 = text[pos + 4];
              if ((((c4 >= '0') && ((c4 <= '9') || (c4 == 'A') || (c4 == 'B') || (c4 == 'C') || (c4 == 'D') || (c4 == 'E') || (c4 == 'F') || (c4 == 'a') || (c4 == 'b') || (c4 == 'c') || (c4 == 'd') || (c4 == 'e') || (c4 == 'f')))))
              {
                char c5 = text[pos + 5];
                if ((((c5 >= '0') && ((c5 <= '9') || (c5 == 'A') || (c5 == 'B') || (c5 == 'C') || (c5 == 'D') || (c5 == 'E') || (c5 == 'F') || (c5 == 'a') || (c5 == 'b') || (c5 == 'c') || (c5 == 'd') || (c5 == 'e') || (c5 == 'f')))))
                  end = pos + 6;
                else
                  end = -1;
              }
              else
                end = -1;
            }
            else
              end = -1;
          }
          else
            end = -1;
          // shortFormEnd keeps the result of the short form apart from the fallback, so -1 here
          // always means the fallback is tried.
          shortFormEnd = end;
        }
        else
          shortFormEnd = -1;
        // The two forms cannot both match at one position, because they differ in the letter at
        // pos + 1. So trying the short form first changes only which test runs, never the result.
        if (shortFormEnd >= 0)
          end = shortFormEnd;
        else
          end = __GENERATED_PEG__RULE__unicodeEscapeSequence_U__(pos, text);
        result = end;
      }
      //'\\' 'u' ~[0-9A-Fa-f]_{4} / unicodeEscapeSequence_U
      return result;
    }

    /// <summary>
    /// Matches a backslash, an 'x' and one to four hex digits, taking as many as are there. For
    /// "\x41z" at pos 0 the digits '4' and '1' match, 'z' stops the run, and the result is 4. "\x"
    /// followed by a non-digit gives -1. A fifth hex digit is not consumed, so "\x12345" ends at 6
    /// and leaves '5' for the caller.
    /// </summary>
    private int __GENERATED_PEG__RULE__hexadecimalEscapeSequence__(int pos, string text)
    {
      int result;
      // The length test asks for room for the first digit only; the optional digits after it read
      // '\0', which is no hex digit, past the end of the text.
      if (((pos + 2 < text.Length) && (text[pos] == '\\') && (text[pos + 1] == 'x')))
      {
        int end;
        char c2 = text[pos + 2];
        if ((((c2 >= '0') && ((c2 <= '9') || (c2 == 'A') || (c2 == 'B') || (c2 == 'C') || (c2 == 'D') || (c2 == 'E') || (c2 == 'F') || (c2 == 'a') || (c2 == 'b') || (c2 == 'c') || (c2 == 'd') || (c2 == 'e') || (c2 == 'f')))))
        {
          char c3 = pos + 3 < text.Length ? text[pos + 3] : '\0';
          if ((((c3 >= '0') && ((c3 <= '9') || (c3 == 'A') || (c3 == 'B') || (c3 == 'C') || (c3 == 'D') || (c3 == 'E') || (c3 == 'F') || (c3 == 'a') || (c3 == 'b') || (c3 == 'c') || (c3 == 'd') || (c3 == 'e') || (c3 == 'f')))))
          {
            char c4 = pos + 4 < text.Length ? text[pos + 4] : '\0';
            if ((((c4 >= '0') && ((c4 <= '9') || (c4 == 'A') || (c4 == 'B') || (c4 == 'C') || (c4 == 'D') || (c4 == 'E') || (c4 == 'F') || (c4 == 'a') || (c4 == 'b') || (c4 == 'c') || (c4 == 'd') || (c4 == 'e') || (c4 == 'f')))))
            {
              char c5 = pos + 5 < text.Length ? text[pos + 5] : '\0';
              // Each failing digit test ends the match just before that digit. That is why the
              // else branches step back by one: pos + 5, pos + 4, then pos + 3.
              if ((((c5 >= '0') && ((c5 <= '9') || (c5 == 'A') || (c5 == 'B') || (c5 == 'C') || (c5 == 'D') || (c5 == 'E') || (c5 == 'F') || (c5 == 'a') || (c5 == 'b') || (c5 == 'c') || (c5 == 'd') || (c5 == 'e') || (c5 == 'f')))))
                end = pos + 6;
              else
                end = pos + 5;
            }
            else
              end = pos + 4;
          }
          else
            end = pos + 3;
        }
        else
          end = -1;
        result = end;
      }
      else
        result = -1;
      return result;
    }

    /// <summary>
    /// Matches one character that may stand unescaped in a regular string. It accepts anything
    /// except a line feed, carriage return, double quote, backslash, U+2028 or U+2029, and returns
    /// pos + 1 or -1.
    /// </summary>
    private int __GENERATED_PEG__RULE__singleRegularStringLiteralCharacter__(int pos, string text)
    {
      int result;
      {
        int end;
        // This first step is the inverted lookahead. end becomes non-negative only when the
        // character is one of the excluded ones.
        if ((pos >= text.Length) || ((text[pos] != '\n') && (text[pos] != '\r') && (text[pos] != '"') && (text[pos] != '\\') && (text[pos] != '\u2028') && (text[pos] != '\u2029')))
          end = -1;
        else
          end = pos + 1;
        // Flips the lookahead result: a hit on an excluded character becomes -1, and a miss
        // becomes pos, with nothing consumed yet.
        if (end >= 0)
          end = -1;
        else
          end = pos;
        // The final step consumes one character of any value and fails at the end of the text.
        // There the first step also gave -1, the flip turned it into pos, and this check rejects
        // it. For the text a" at pos 0 the three steps give -1, then 0, then 1.
        if (end < 0)
          end = -1;
        else if (end >= text.Length)
          end = -1;
        else
          end = end + 1;
        result = end;
      }
      //!'\n' !'\r' !['"'] ![\\] !['\u2028'] !['\u2029'] [\u0000-\u10FFFF]
      return result;
    }

    /// <summary>
    /// Consumes a run of one or more plain string characters and returns the index after the last
    /// one. Each successful step advances by exactly one, so the loop ends at the first double
    /// quote, backslash, line break or end of text. For a, b, backslash, n at pos 0 the result is
    /// 2.
    /// </summary>
    private int __GENERATED_PEG__RULE__regularStringLiteralCharacterSequence__(int pos, string text)
    {
      int result;
      {
        int end = pos;
        int count = 0;
        for (;;)
        {
          int next = __GENERATED_PEG__RULE__singleRegularStringLiteralCharacter__(end, text);
          if (next < 0)
            break;
          end = next;
          count += 1;
        }
        // An empty run counts as a failure. That is what makes regularStringLiteralPart return -1
        // at a closing quote and so ends the body loop in regularStringLiteral.
        if (count >= 1)
          result = end;
        else
          result = -1;
      }
      //singleRegularStringLiteralCharacter+
      return result;
    }

    private int __GENERATED_PEG__RULE__regularStringLiteralPart__(int pos, string text)
    {
      int result;
      {
        int end;
        int escapeEnd;
        // The simple escapes are tested one at a time. The first one that matches sets escapeEnd,
        // and every later test is skipped by the escapeEnd == -1 guard. Each match is two characters
        // long.
        if (((pos + 1 < text.Length) && (text[pos] == '\\') && (text[pos + 1] == 'a')))
          escapeEnd = pos + 2;
        else
          escapeEnd = -1;
        // The eleven simple escapes all start with a backslash and differ in the second character.
        // At most one can match, so the order of these tests does not change the result.
        if (escapeEnd == -1)
        {
          if (((pos + 1 < text.Length) && (text[pos] == '\\') && (text[pos + 1] == 'b')))
            escapeEnd = pos + 2;
          else
            escapeEnd = -1;
        }
        if (escapeEnd == -1)
        {
          if (((pos + 1 < text.Length) && (text[pos] == '\\') && (text[pos + 1] == 't')))
            escapeEnd = pos + 2;
          else
            escapeEnd = -1;
        }
        if (escapeEnd == -1)
        {
          if (((pos + 1 < text.Length) && (text[pos] == '\\') && (text[pos + 1] == 'n')))
            escapeEnd = pos + 2;
          else
            escapeEnd = -1;
        }
        if (escapeEnd == -1)
        {
          if (((pos + 1 < text.Length) && (text[pos] == '\\') && (text[pos + 1] == 'v')))
            escapeEnd = pos + 2;
          else
            escapeEnd = -1;
        }
        if (escapeEnd == -1)
        {
          if (((pos + 1 < text.Length) && (text[pos] == '\\') && (text[pos + 1] == 'f')))
            escapeEnd = pos + 2;
          else
            escapeEnd = -1;
        }
        if (escapeEnd == -1)
        {
          if (((pos + 1 < text.Length) && (text[pos] == '\\') && (text[pos + 1] == 'r')))
            escapeEnd = pos + 2;
          else
            escapeEnd = -1;
        }
        if (escapeEnd == -1)
        {
          if (((pos + 1 < text.Length) && (text[pos] == '\\') && (text[pos + 1] == '0')))
            escapeEnd = pos + 2;
          else
            escapeEnd = -1;
        }
        if (escapeEnd == -1)
        {
          if (((pos + 1 < text.Length) && (text[pos] == '\\') && (text[pos + 1] == '\'')))
            escapeEnd = pos + 2;
          else
            escapeEnd = -1;
        }
        if (escapeEnd == -1)
        {
          if (((pos + 1 < text.Length) && (text[pos] == '\\') && (text[pos + 1] == '"')))
            escapeEnd = pos + 2;
          else
            escapeEnd = -1;
        }
        if (escapeEnd == -1)
        {
          if (((pos + 1 < text.Length) && (text[pos] == '\\') && (text[pos + 1] == '\\')))
            escapeEnd = pos + 2;
          else
            escapeEnd = -1;
        }
        // If no simple escape matched, the unicode, hex and plain-run recognizers are tried from
        // the same pos. None can match where another does: the escapes differ in the letter after
        // the backslash, and the plain run rejects a backslash.
        if (escapeEnd >= 0)
          end = escapeEnd;
        else
        {
          int unicodeEnd = __GENERATED_PEG__RULE__unicodeEscapeSequence__(pos, text);
          if (unicodeEnd >= 0)
            end = unicodeEnd;
          else
          {
            int hexEnd = __GENERATED_PEG__RULE__hexadecimalEscapeSequence__(pos, text);
            if (hexEnd >= 0)
              end = hexEnd;
            else
              end = __GENERATED_PEG__RULE__regularStringLiteralCharacterSequence__(pos, text);
          }
        }
        result = end;
      }
      /*(''' ''' / '"' '"' / '\\' '0' / '\\' '\\' / '\\' 'a' / '\\' 'b' / '\\' 'f' / '\\' 'n' / '\\' 'r' / '\\' 't' / '\\' 'v') / unicodeEscapeSequence
              / hexadecimalEscapeSequence / regularStringLiteralCharacterSequence*/
      return result;
    }

    /// <summary>
    /// Matches a double quote, any number of body parts and a closing double quote. Take the six
    /// characters quote, a, b, backslash, n, quote at pos 0. The opening quote gives 1, the plain
    /// run gives 3, the escape gives 5, the next part fails on the quote, and the closing quote
    /// gives 6. The empty literal "" gives 2.
    /// </summary>
    private int __GENERATED_PEG__RULE__regularStringLiteral__(int pos, string text)
    {
      int result;
      {
        int end;
        if ((pos >= text.Length) || (text[pos] != '"'))
          end = -1;
        else
          end = pos + 1;
        if (end >= 0)
        {
          // The loop stops at the first part that fails. Usually that is the closing quote, since
          // no part accepts one. A line break, an unknown escape or the end of the text also stops
          // it, and the quote check below then returns -1.
          for (;;)
          {
            int next = __GENERATED_PEG__RULE__regularStringLiteralPart__(end, text);
            if (next >= 0)
              end = next;
            else
              break;
          }
          if ((end >= text.Length) || (text[end] != '"'))
            end = -1;
          else
            end = end + 1;
        }
        result = end;
      }
      //'"' regularStringLiteralPart* '"'
      return result;
    }

    /// <summary>
    /// Matches '@', a double quote, a body and a closing quote. The body may hold any character
    /// other than '"', including line breaks and backslashes, and "" stands for one quote. For
    /// @"a""b" at pos 0 the body items end at 3, 5 and 6, and the closing quote gives 7.
    /// </summary>
    private int __GENERATED_PEG__RULE__verbatimStringLiteral__(int pos, string text)
    {
      int result;
      if (((pos + 1 < text.Length) && (text[pos] == '@') && (text[pos + 1] == '"')))
      {
        int end = pos + 2;
        for (;;)
        {
          int itemEnd;
          // A pair of quotes is always taken as body text before the closing quote is considered.
          // In @ followed by four quotes, the pair at 2 and 3 becomes body text and the quote at 4
          // closes the literal, giving 5. The end + 1 test stops a lone quote on the last
          // character from being read as half of a pair.
          if (((end + 1 < text.Length) && (text[end] == '"') && (text[end + 1] == '"')))
            itemEnd = end + 2;
          else
          {
            // Otherwise the item is a run of one or more non-quote characters. With count 0 the
            // item fails, and the outer loop ends there, at a quote or at the end of the text.
            int runEnd = end;
            int count = 0;
            for (;;)
            {
              int next;
              if ((runEnd < text.Length) && (text[runEnd] != '"'))
                next = runEnd + 1;
              else
                next = -1;
              if (next < 0)
                break;
              runEnd = next;
              count += 1;
            }
            if (count >= 1)
              itemEnd = runEnd;
            else
              itemEnd = -1;
          }
          if (itemEnd < 0)
            break;
          end = itemEnd;
        }
        // An unterminated verbatim literal runs to the end of the text inside the loop and fails
        // at this check.
        if ((end >= text.Length) || (text[end] != '"'))
          end = -1;
        else
          end = end + 1;
        result = end;
      }
      else
        result = -1;
      //'@' '"' ('"' '"' / !['"'] any)* '"'
      return result;
    }

    /// <summary>
    /// Tries a regular literal and then a verbatim one from the same pos. They start with '"' and
    /// '@', so at most one can match. After a match the s rule runs from its end, and whatever s
    /// returns is the result.
    /// </summary>
    private int __GENERATED_PEG__RULE__stringLiteral__(int pos, string text)
    {
      int result;
      {
        int end;
        int regularEnd = __GENERATED_PEG__RULE__regularStringLiteral__(pos, text);
        if (regularEnd >= 0)
          end = regularEnd;
        else
          end = __GENERATED_PEG__RULE__verbatimStringLiteral__(pos, text);
        if (end < 0)
          result = -1;
        else
          result = __GENERATED_PEG__RULE__s__(end, text);
      }
      //(regularStringLiteral / verbatimStringLiteral) s
      return result;
    }

    /// <summary>
    /// Ordered choice over six literal kinds. The first recognizer that returns a non-negative
    /// index decides, and the later ones are never called. So the result is the first match in this
    /// order, not the longest: real literals are tried before integer ones, and character literals
    /// before string ones.
    /// </summary>
    private int __GENERATED_PEG__RULE__literal__(int pos, string text)
    {
      int result;
      {
        int end;
        int booleanEnd = __GENERATED_PEG__RULE__booleanLiteral__(pos, text);
        if (booleanEnd >= 0)
          end = booleanEnd;
        else
        {
          int nullEnd = __GENERATED_PEG__RULE__nullLiteral__(pos, text);
          if (nullEnd >= 0)
            end = nullEnd;
          else
          {
            int realEnd = __GENERATED_PEG__RULE__realLiteral__(pos, text);
            if (realEnd >= 0)
              end = realEnd;
            else
            {
              int integerEnd = __GENERATED_PEG__RULE__integerLiteral__(pos, text);
              if (integerEnd >= 0)
                end = integerEnd;
              else
              {
                int characterEnd = __GENERATED_PEG__RULE__characterLiteral__(pos, text);
                if (characterEnd >= 0)
                  end = characterEnd;
                else
                  end = __GENERATED_PEG__RULE__stringLiteral__(pos, text);
              }
            }
          }
        }
        result = end;
      }
      //booleanLiteral / nullLiteral / realLiteral / integerLiteral / characterLiteral / stringLiteral
      return result;
    }

    /// <summary>
    /// Returns exactly what literal returns for the same pos.
    /// </summary>
    private int __GENERATED_PEG__RULE__literalExpression__(int pos, string text)
    {
      //literal
      return __GENERATED_PEG__RULE__literal__(pos, text);
    }

    /// <summary>
    /// Matches '(' with an s call after it, an expression, then ')' with another s call. The ')' is
    /// tested right at the index expression returns, so anything expression leaves unconsumed
    /// before it makes the whole rule fail.
    /// </summary>
    private int __GENERATED_PEG__RULE__parenthesizedExpression__(int pos, string text)
    {
      int result;
      if ((pos < text.Length) && (text[pos] == '('))
      {
        int end = __GENERATED_PEG__RULE__s__(pos + 1, text);
        if (end < 0)
          result = -1;
        else
        {
          end = __GENERATED_PEG__RULE__expression__(end, text);
          if (end < 0)
            result = -1;
          else
          {
            if ((end >= text.Length) || (text[end] != ')'))
              end = -1;
            else
              end = end + 1;
            if (end < 0)
              result = -1;
            else
              result = __GENERATED_PEG__RULE__s__(end, text);
          }
        }
      }
      else
        result = -1;
      //"(" s expression ")" s
      return result;
    }

    /// <summary>
    /// Matches the four letters of "this" and then the S rule from pos + 4. Only the letters are
    /// checked here, so whatever follows them is left to S. The pos + 3 guard keeps every index
    /// read in range.
    /// </summary>
    private int __GENERATED_PEG__RULE__thisAccess__(int pos, string text)
    {
      int result;
      int end = ((((pos + 3) < text.Length) && (text[pos] == 't') && (text[pos + 1] == 'h') && (text[pos + 2] == 'i') && (text[pos + 3] == 's'))
           ? pos + 4
           : -1);
      if (end < 0)
        result = -1;
      else
        result = __GENERATED_PEG__RULE__S__(end, text);
      //"this" S
      return result;
    }

    /// <summary>
    /// Same shape as thisAccess for the letters of "base": pos + 4 goes to S, whose result is
    /// returned.
    /// </summary>
    private int __GENERATED_PEG__RULE__baseAccess__(int pos, string text)
    {
      int result;
      int end = ((((pos + 3) < text.Length) && (text[pos] == 'b') && (text[pos + 1] == 'a') && (text[pos + 2] == 's') && (text[pos + 3] == 'e'))
           ? pos + 4
           : -1);
      if (end < 0)
        result = -1;
      else
        result = __GENERATED_PEG__RULE__S__(end, text);
      //"base" S
      return result;
    }

    /// <summary>
    /// Returns exactly what predefinedType returns for the same pos.
    /// </summary>
    private int __GENERATED_PEG__RULE__predefinedAccess__(int pos, string text)
    {
      //predefinedType
      return __GENERATED_PEG__RULE__predefinedType__(pos, text);
    }

    /// <summary>
    /// Object creation with parentheses: a type, '(' right at the type's end, an optional argument
    /// list, ')', and an optional complex initializer. Both optional parts fall back to the index
    /// before them. So "Foo()" ends after the s call that follows ')', and a matching initializer
    /// only extends that result.
    /// </summary>
    private int __GENERATED_PEG__RULE__newObject_1__(int pos, string text)
    {
      int result;
      int end = __GENERATED_PEG__RULE__anyNonArrayType__(pos, text);
      if (end < 0)
        result = -1;
      else if ((end >= text.Length) || (text[end] != '('))
        result = -1;
      else
      {
        end = __GENERATED_PEG__RULE__s__(end + 1, text);
        if (end < 0)
          result = -1;
        else
        {
          int argumentsEnd = __GENERATED_PEG__RULE__argumentList__(end, text);
          // A missing argument list leaves end after the '(' and its white space, where the ')'
          // must stand. This allows "Foo()".
          if (argumentsEnd >= 0)
            end = argumentsEnd;
          if ((end >= text.Length) || (text[end] != ')'))
            result = -1;
          else
          {
            end = __GENERATED_PEG__RULE__s__(end + 1, text);
            if (end < 0)
              result = -1;
            else
            {
              // A failing initializer is not an error. The result stays at the index after ')' and
              // its s call.
              int initializerEnd = __GENERATED_PEG__RULE__complexInitializer__(end, text);
              if (initializerEnd < 0)
                result = end;
              else
                result = initializerEnd;
            }
          }
        }
      }
      //anyNonArrayType '(' s argumentList? ')' s complexInitializer?
      return result;
    }

    /// <summary>
    /// Comma-separated list of one or more expressions, with each ',' tested right at the previous
    /// expression's end. A separator is committed only together with the expression after it. If
    /// the s call or the expression after a ',' fails, the loop stops with end still on that comma,
    /// and the caller sees the ',' next.
    /// </summary>
    private int __GENERATED_PEG__RULE__expressionList__(int pos, string text)
    {
      int result;
      int end = __GENERATED_PEG__RULE__expression__(pos, text);
      if (end < 0)
        result = -1;
      else
      {
        for (;;)
        {
          int next;
          if ((end >= text.Length) || (text[end] != ','))
            next = -1;
          else
          {
            next = __GENERATED_PEG__RULE__s__(end + 1, text);
            if (next >= 0)
              next = __GENERATED_PEG__RULE__expression__(next, text);
          }
          if (next < 0)
            break;
          end = next;
        }
        result = end;
      }
      //expression (',' s expression)*
      return result;
    }

    /// <summary>
    /// Array creation with sizes: a type, '[' right after it, a non-empty expression list and ']'.
    /// Any number of rank specifiers and an optional complex initializer follow. A list that stops
    /// at a comma leaves that comma where ']' is required, so the rule fails instead of accepting a
    /// trailing ','.
    /// </summary>
    private int __GENERATED_PEG__RULE__newArray_1__(int pos, string text)
    {
      int result;
      int end = __GENERATED_PEG__RULE__anyNonArrayType__(pos, text);
      if (end < 0)
        result = -1;
      else if ((end >= text.Length) || (text[end] != '['))
        result = -1;
      else
      {
        end = __GENERATED_PEG__RULE__s__(end + 1, text);
        if (end < 0)
          result = -1;
        else
        {
          end = __GENERATED_PEG__RULE__expressionList__(end, text);
          if (end < 0)
            result = -1;
          else if ((end >= text.Length) || (text[end] != ']'))
            result = -1;
          else
          {
            end = __GENERATED_PEG__RULE__s__(end + 1, text);
            if (end < 0)
              result = -1;
            else
            {
              // Zero rank specifiers are allowed, so end may still sit just after the s call that
              // follows ']'.
              for (;;)
              {
                int next = __GENERATED_PEG__RULE__rankSpecifier__(end, text);
                if (next < 0)
                  break;
                end = next;
              }
              int initializerEnd = __GENERATED_PEG__RULE__complexInitializer__(end, text);
              if (initializerEnd < 0)
                result = end;
              else
                result = initializerEnd;
            }
          }
        }
      }
      //anyNonArrayType '[' s expressionList ']' s rankSpecifier* complexInitializer?
      return result;
    }

    /// <summary>
    /// Array creation without sizes: a type, at least one rank specifier and a required
    /// initializer. count records how many specifiers matched. With none the rule fails even if an
    /// initializer follows, and when the initializer fails its -1 is the result.
    /// </summary>
    private int __GENERATED_PEG__RULE__newArray_2__(int pos, string text)
    {
      int result;
      int end = __GENERATED_PEG__RULE__anyNonArrayType__(pos, text);
      if (end < 0)
        result = -1;
      else
      {
        int count = 0;
        for (;;)
        {
          int next = __GENERATED_PEG__RULE__rankSpecifier__(end, text);
          if (next < 0)
            break;
          end = next;
          count += 1;
        }
        if (count < 1)
          result = -1;
        else
          result = __GENERATED_PEG__RULE__complexInitializer__(end, text);
      }
      //anyNonArrayType rankSpecifier+ complexInitializer
      return result;
    }

    /// <summary>
    /// A type followed directly by a complex initializer, with no parentheses. Both are required,
    /// and the initializer's result is returned.
    /// </summary>
    private int __GENERATED_PEG__RULE__newObject_2__(int pos, string text)
    {
      int result;
      int end = __GENERATED_PEG__RULE__anyNonArrayType__(pos, text);
      if (end < 0)
        result = -1;
      else
        result = __GENERATED_PEG__RULE__complexInitializer__(end, text);
      //anyNonArrayType complexInitializer
      return result;
    }

    /// <summary>
    /// A rank specifier followed by a complex initializer, with no type before them. Both are
    /// required.
    /// </summary>
    private int __GENERATED_PEG__RULE__newArray_3__(int pos, string text)
    {
      int result;
      int end = __GENERATED_PEG__RULE__rankSpecifier__(pos, text);
      if (end < 0)
        result = -1;
      else
        result = __GENERATED_PEG__RULE__complexInitializer__(end, text);
      //rankSpecifier complexInitializer
      return result;
    }

    /// <summary>
    /// Returns exactly what complexInitializer returns for the same pos.
    /// </summary>
    private int __GENERATED_PEG__RULE__newAnonymous__(int pos, string text)
    {
      //complexInitializer
      return __GENERATED_PEG__RULE__complexInitializer__(pos, text);
    }

    /// <summary>
    /// Matches "new", then S, then the first of six creation forms that succeeds, each started from
    /// the same index after S. Order matters because newObject_1, newArray_1, newArray_2 and
    /// newObject_2 all begin with anyNonArrayType. A type followed by '(' is tried first, then a
    /// '[' holding expressions, before the forms built on rankSpecifier or a bare initializer. If
    /// all six fail the result is -1.
    /// </summary>
    private int __GENERATED_PEG__RULE__newExpression__(int pos, string text)
    {
      int result;
      int end = ((((pos + 2) < text.Length) && (text[pos] == 'n') && (text[pos + 1] == 'e') && (text[pos + 2] == 'w'))
           ? pos + 3
           : -1);
      if (end < 0)
        result = -1;
      else
      {
        end = __GENERATED_PEG__RULE__S__(end, text);
        if (end < 0)
          result = -1;
        else
        {
          int creationEnd = __GENERATED_PEG__RULE__newObject_1__(end, text);
          if (creationEnd < 0)
            creationEnd = __GENERATED_PEG__RULE__newArray_1__(end, text);
          if (creationEnd < 0)
            creationEnd = __GENERATED_PEG__RULE__newArray_2__(end, text);
          if (creationEnd < 0)
            creationEnd = __GENERATED_PEG__RULE__newObject_2__(end, text);
          if (creationEnd < 0)
            creationEnd = __GENERATED_PEG__RULE__newArray_3__(end, text);
          if (creationEnd < 0)
            creationEnd = __GENERATED_PEG__RULE__newAnonymous__(end, text);
          result = creationEnd;
        }
      }
      //"new" S (newObject_1 / newArray_1 / newArray_2 / newObject_2 / newArray_3 / newAnonymous)
      return result;
    }

    /// <summary>
    /// Matches "typeof", S, '(' tested right at S's end, an s call, a type, and ')' tested right at
    /// the type's end, then a final s. Any failing step gives -1. On success the last s call's
    /// result is returned.
    /// </summary>
    private int __GENERATED_PEG__RULE__typeofExpression__(int pos, string text)
    {
      int result;
      int end = ((((pos + 5) < text.Length) && (text[pos] == 't') && (text[pos + 1] == 'y') && (text[pos + 2] == 'p') && (text[pos + 3] == 'e') && (text[pos + 4] == 'o') && (text[pos + 5] == 'f'))
           ? pos + 6
           : -1);
      if (end < 0)
        result = -1;
      else
      {
        end = __GENERATED_PEG__RULE__S__(end, text);
        if (end < 0)
          result = -1;
        else if ((end >= text.Length) || (text[end] != '('))
          result = -1;
        else
        {
          end = __GENERATED_PEG__RULE__s__(end + 1, text);
          if (end < 0)
            result = -1;
          else
          {
            end = __GENERATED_PEG__RULE__anyType__(end, text);
            if (end < 0)
              result = -1;
            else if ((end >= text.Length) || (text[end] != ')'))
              result = -1;
            else
              result = __GENERATED_PEG__RULE__s__(end + 1, text);
          }
        }
      }
      //"typeof" S "(" s anyType ")" s
      return result;
    }

    /// <summary>
    /// Same chain as typeofExpression, but with an expression between the parentheses instead of a
    /// type. The pos + 6 guard covers the seven keyword letters.
    /// </summary>
    private int __GENERATED_PEG__RULE__checkedExpression__(int pos, string text)
    {
      int result;
      int end = ((((pos + 6) < text.Length) && (text[pos] == 'c') && (text[pos + 1] == 'h') && (text[pos + 2] == 'e') && (text[pos + 3] == 'c') && (text[pos + 4] == 'k') && (text[pos + 5] == 'e') && (text[pos + 6] == 'd'))
           ? pos + 7
           : -1);
      if (end < 0)
        result = -1;
      else
      {
        end = __GENERATED_PEG__RULE__S__(end, text);
        if (end < 0)
          result = -1;
        else if ((end >= text.Length) || (text[end] != '('))
          result = -1;
        else
        {
          end = __GENERATED_PEG__RULE__s__(end + 1, text);
          if (end < 0)
            result = -1;
          else
          {
            end = __GENERATED_PEG__RULE__expression__(end, text);
            if (end < 0)
              result = -1;
            else if ((end >= text.Length) || (text[end] != ')'))
              result = -1;
            else
              result = __GENERATED_PEG__RULE__s__(end + 1, text);
          }
        }
      }
      //"checked" S "(" s expression ")" s
      return result;
    }

    /// <summary>
    /// Same chain as checkedExpression for the nine letters of "unchecked". The pos + 8 guard keeps
    /// all of them in range.
    /// </summary>
    private int __GENERATED_PEG__RULE__uncheckedExpression__(int pos, string text)
    {
      int result;
      int end = ((((pos + 8) < text.Length) && (text[pos] == 'u') && (text[pos + 1] == 'n') && (text[pos + 2] == 'c') && (text[pos + 3] == 'h') && (text[pos + 4] == 'e') && (text[pos + 5] == 'c') && (text[pos + 6] == 'k') && (text[pos + 7] == 'e') && (text[pos + 8] == 'd'))
           ? pos + 9
           : -1);
      if (end < 0)
        result = -1;
      else
      {
        end = __GENERATED_PEG__RULE__S__(end, text);
        if (end < 0)
          result = -1;
        else if ((end >= text.Length) || (text[end] != '('))
          result = -1;
        else
        {
          end = __GENERATED_PEG__RULE__s__(end + 1, text);
          if (end < 0)
            result = -1;
          else
          {
            end = __GENERATED_PEG__RULE__expression__(end, text);
            if (end < 0)
              result = -1;
            else if ((end >= text.Length) || (text[end] != ')'))
              result = -1;
            else
              result = __GENERATED_PEG__RULE__s__(end + 1, text);
          }
        }
      }
      //"unchecked" S "(" s expression ")" s
      return result;
    }

    /// <summary>
    /// Same chain as typeofExpression after the seven letters of "default", with a type between the
    /// parentheses.
    /// </summary>
    private int __GENERATED_PEG__RULE__defaultValueExpression__(int pos, string text)
    {
      int result;
      int end = ((((pos + 6) < text.Length) && (text[pos] == 'd') && (text[pos + 1] == 'e') && (text[pos + 2] == 'f') && (text[pos + 3] == 'a') && (text[pos + 4] == 'u') && (text[pos + 5] == 'l') && (text[pos + 6] == 't'))
           ? pos + 7
           : -1);
      if (end < 0)
        result = -1;
      else
      {
        end = __GENERATED_PEG__RULE__S__(end, text);
        if (end < 0)
          result = -1;
        else if ((end >= text.Length) || (text[end] != '('))
          result = -1;
        else
        {
          end = __GENERATED_PEG__RULE__s__(end + 1, text);
          if (end < 0)
            result = -1;
          else
          {
            end = __GENERATED_PEG__RULE__anyType__(end, text);
            if (end < 0)
              result = -1;
            else if ((end >= text.Length) || (text[end] != ')'))
              result = -1;
            else
              result = __GENERATED_PEG__RULE__s__(end + 1, text);
          }
        }
      }
      //"default" S "(" s anyType ")" s
      return result;
    }

    /// <summary>
    /// Matches "out" or "ref" and then S. The nested conditional tests "out" first and "ref" only
    /// if that fails. Both are three characters long, so end is pos + 3 either way before S runs.
    /// </summary>
    private int __GENERATED_PEG__RULE__explicitAnonymousFunctionParameterModifier__(int pos, string text)
    {
      int result;
      int end = ((((pos + 2) < text.Length) && (text[pos] == 'o') && (text[pos + 1] == 'u') && (text[pos + 2] == 't'))
           ? pos + 3
         : (((pos + 2) < text.Length) && (text[pos] == 'r') && (text[pos + 1] == 'e') && (text[pos + 2] == 'f'))
           ? pos + 3
         : -1);
      if (end < 0)
        result = -1;
      else
        result = __GENERATED_PEG__RULE__S__(end, text);
      //("out" / "ref") S
      return result;
    }

    /// <summary>
    /// When no modifier matches, end falls back to pos. So "int x" and "ref int x" take the same
    /// path from the type onward, and the identifier rule's result is returned directly.
    /// </summary>
    private int __GENERATED_PEG__RULE__explicitAnonymousFunctionParameter__(int pos, string text)
    {
      int result;
      {
        int end;
        int modifierEnd = __GENERATED_PEG__RULE__explicitAnonymousFunctionParameterModifier__(pos, text);
        if (modifierEnd < 0)
          end = pos;
        else
          end = modifierEnd;
        end = __GENERATED_PEG__RULE__anyType__(end, text);
        if (end < 0)
          result = -1;
        else
          result = __GENERATED_PEG__RULE__identifier__(end, text);
      }
      //explicitAnonymousFunctionParameterModifier? anyType identifier
      return result;
    }

    /// <summary>
    /// Same comma handling as expressionList. A ',' whose following s call or parameter fails is
    /// left unconsumed, and the list ends just before it.
    /// </summary>
    private int __GENERATED_PEG__RULE__explicitAnonymousFunctionParameterList__(int pos, string text)
    {
      int result;
      int end = __GENERATED_PEG__RULE__explicitAnonymousFunctionParameter__(pos, text);
      if (end < 0)
        result = -1;
      else
      {
        for (;;)
        {
          int next;
          if ((end >= text.Length) || (text[end] != ','))
            next = -1;
          else
          {
            next = __GENERATED_PEG__RULE__s__(end + 1, text);
            if (next >= 0)
              next = __GENERATED_PEG__RULE__explicitAnonymousFunctionParameter__(next, text);
          }
          if (next < 0)
            break;
          end = next;
        }
        result = end;
      }
      //explicitAnonymousFunctionParameter (',' s explicitAnonymousFunctionParameter)*
      return result;
    }

    /// <summary>
    /// An empty "()" passes, because end stays after the s call that follows '('. A parameter list
    /// that stops at a stray comma leaves it where ')' is expected, so the whole signature fails.
    /// </summary>
    private int __GENERATED_PEG__RULE__explicitAnonymousFunctionSignature__(int pos, string text)
    {
      int result;
      if ((pos < text.Length) && (text[pos] == '('))
      {
        int end = __GENERATED_PEG__RULE__s__(pos + 1, text);
        if (end < 0)
          result = -1;
        else
        {
          int listEnd = __GENERATED_PEG__RULE__explicitAnonymousFunctionParameterList__(end, text);
          if (listEnd >= 0)
            end = listEnd;
          if ((end >= text.Length) || (text[end] != ')'))
            result = -1;
          else
            result = __GENERATED_PEG__RULE__s__(end + 1, text);
        }
      }
      else
        result = -1;
      //"(" s explicitAnonymousFunctionParameterList? ")" s
      return result;
    }

    /// <summary>
    /// Matches an identifier, a single ':' and then an s call and a statement. The ':' must sit
    /// right at the identifier's end. The check on the following character turns away a double
    /// colon: if identifier ends at 1 in "a::b", the character at 2 is ':' and the result is -1.
    /// </summary>
    private int __GENERATED_PEG__RULE__labeledStatement__(int pos, string text)
    {
      int result;
      int end = __GENERATED_PEG__RULE__identifier__(pos, text);
      if (end < 0)
        result = -1;
      else if ((end >= text.Length) || (text[end] != ':'))
        result = -1;
      else
      {
        // The lookahead only reads the next character and does not consume it. end stays just
        // after the single colon.
        end = end + 1;
        if ((end < text.Length) && (text[end] == ':'))
          result = -1;
        else
        {
          end = __GENERATED_PEG__RULE__s__(end, text);
          if (end < 0)
            result = -1;
          else
            result = __GENERATED_PEG__RULE__statement__(end, text);
        }
      }
      //identifier ':' !':' s statement
      return result;
    }

    /// <summary>
    /// The '=' must stand right at the index the identifier returns. After it come an s call and
    /// constantExpression, whose result is returned.
    /// </summary>
    private int __GENERATED_PEG__RULE__constantDeclarator__(int pos, string text)
    {
      int result;
      int end = __GENERATED_PEG__RULE__identifier__(pos, text);
      if (end < 0)
        result = -1;
      else if ((end >= text.Length) || (text[end] != '='))
        result = -1;
      else
      {
        end = __GENERATED_PEG__RULE__s__(end + 1, text);
        if (end < 0)
          result = -1;
        else
          result = __GENERATED_PEG__RULE__constantExpression__(end, text);
      }
      //identifier '=' s constantExpression
      return result;
    }

    /// <summary>
    /// Same comma handling as expressionList. A ',' not followed by a full declarator stays
    /// unconsumed and ends the list before it.
    /// </summary>
    private int __GENERATED_PEG__RULE__constantDeclarators__(int pos, string text)
    {
      int result;
      int end = __GENERATED_PEG__RULE__constantDeclarator__(pos, text);
      if (end < 0)
        result = -1;
      else
      {
        for (;;)
        {
          int next;
          if ((end >= text.Length) || (text[end] != ','))
            next = -1;
          else
          {
            next = __GENERATED_PEG__RULE__s__(end + 1, text);
            if (next >= 0)
              next = __GENERATED_PEG__RULE__constantDeclarator__(next, text);
          }
          if (next < 0)
            break;
          end = next;
        }
        result = end;
      }
      //constantDeclarator (',' s constantDeclarator)*
      return result;
    }

    /// <summary>
    /// Matches "const", S, a type and one or more constant declarators. The result is the index
    /// after the last declarator, and nothing after it is matched here.
    /// </summary>
    private int __GENERATED_PEG__RULE__localConstantDeclaration__(int pos, string text)
    {
      int result;
      int end = ((((pos + 4) < text.Length) && (text[pos] == 'c') && (text[pos + 1] == 'o') && (text[pos + 2] == 'n') && (text[pos + 3] == 's') && (text[pos + 4] == 't'))
           ? pos + 5
           : -1);
      if (end < 0)
        result = -1;
      else
      {
        end = __GENERATED_PEG__RULE__S__(end, text);
        if (end < 0)
          result = -1;
        else
        {
          end = __GENERATED_PEG__RULE__anyType__(end, text);
          if (end < 0)
            result = -1;
          else
            result = __GENERATED_PEG__RULE__constantDeclarators__(end, text);
        }
      }
      //"const" S anyType constantDeclarators
      return result;
    }
  }
}
