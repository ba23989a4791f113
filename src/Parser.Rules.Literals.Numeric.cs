/*
 * Recognises numeric literals (real and integer) and single characters in the input string. Every
 * rule method takes a start position and returns the position just past its match, or -1 on
 * failure. On success it hands the built value back through the ref parameter. Each rule keeps a
 * one-entry memo of its last start position, end and result, so a repeat call at the same position
 * returns at once. Failures raise that rule's MaxRollback field to the furthest position that
 * failed. The realLiteral and integerLiteral choice rules try their alternatives in a fixed order,
 * then run the s rule after the literal.
 */
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    // realLiteral_1 = [0-9]* "." [0-9]+ ( exponentPart )? ( realTypeSuffix )?
    private int __GENERATED_PEG__RULE__realLiteral_1__(int pos, ref Literal result, string text)
    {
      // Matches a real literal that has a fraction part, such as ".5" or "3.14e+2f". Trace of
      // "3.14e+2f" from 0: integer digits 0..1, dot 1..2, fraction 2..4, exponentPart from 4
      // returns 7, suffix 'f' gives 8, so 8 is returned. Input such as "1." or "12" fails because
      // the fraction needs at least one digit.
      NToken integerPart = default(NToken);
      NToken dot = default(NToken);
      NToken fractionPart = default(NToken);
      option<string> exponent = null;
      option<string> suffix = null;

      // The memo holds only the last position tried. A hit returns the stored end, which may be
      // -1, and copies the stored result only when that end marks a success.
      if (__GENERATED_PEG__Memeoize_Pos__realLiteral_1__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__realLiteral_1__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__realLiteral_1__;
        return __GENERATED_PEG__Memeoize_End__realLiteral_1__;
      }

      // The memo position is written before any work and again when the result is stored.
      __GENERATED_PEG__Memeoize_Pos__realLiteral_1__ = pos;

      // The integer digits may be empty, so integerPart can have zero length at pos and ".5" still
      // matches.
      int integerEnd = pos;
      while (integerEnd < text.Length && '0' <= text[integerEnd] && text[integerEnd] <= '9')
        integerEnd++;
      integerPart = new NToken(pos, integerEnd);

      int end = -1;
      int dotEnd = integerEnd < text.Length && text[integerEnd] == '.' ? integerEnd + 1 : -1;
      if (dotEnd >= 0)
      {
        dot = new NToken(integerEnd, dotEnd);

        int fractionEnd = dotEnd;
        while (fractionEnd < text.Length && '0' <= text[fractionEnd] && text[fractionEnd] <= '9')
          fractionEnd++;

        // Zero fraction digits leave end at -1, so "7." fails here and the other real-literal
        // forms get a chance.
        if (fractionEnd > dotEnd)
        {
          fractionPart = new NToken(dotEnd, fractionEnd);

          string exponentValue = null;
          // The exponent is optional. When exponentPart fails, parsing continues from the end of
          // the fraction and exponent holds the None value.
          int exponentEnd = __GENERATED_PEG__RULE__exponentPart__(fractionEnd, ref exponentValue, text);
          int afterExponent;
          if (exponentEnd >= 0)
          {
            exponent = new option<string>.Some(exponentValue);
            afterExponent = exponentEnd;
          }
          else
          {
            exponent = option<string>.None._N_constant_object;
            afterExponent = fractionEnd;
          }

          string suffixValue = null;
          int suffixEnd;
          // The realTypeSuffix check is done inline but uses the shared realTypeSuffix memo
          // fields. A suffix already tested at this exact position by another real-literal rule is
          // reused without rescanning.
          if (__GENERATED_PEG__Memeoize_Pos__realTypeSuffix__ == afterExponent)
          {
            if (__GENERATED_PEG__Memeoize_End__realTypeSuffix__ >= 0)
              suffixValue = __GENERATED_PEG__Memeoize_Res__realTypeSuffix__;
            suffixEnd = __GENERATED_PEG__Memeoize_End__realTypeSuffix__;
          }
          else
          {
            __GENERATED_PEG__Memeoize_Pos__realTypeSuffix__ = afterExponent;
            suffixEnd = -1;
            if (afterExponent < text.Length)
            {
              // Only the six letters D, F, M, d, f and m, in either case, form a suffix, and a
              // suffix is always one character long.
              switch (text[afterExponent])
              {
                case 'D':
                case 'F':
                case 'M':
                case 'd':
                case 'f':
                case 'm':
                  suffixEnd = afterExponent + 1;
                  break;
              }
            }
            __GENERATED_PEG__Memeoize_Pos__realTypeSuffix__ = afterExponent;
            __GENERATED_PEG__Memeoize_End__realTypeSuffix__ = suffixEnd;
            // The suffix text comes from realTypeSuffix applied to the one-character token. It is
            // cached only on success. A failure instead raises the realTypeSuffix rollback mark.
            if (suffixEnd >= 0)
            {
              suffixValue = realTypeSuffix(new NToken(afterExponent, suffixEnd));
              __GENERATED_PEG__Memeoize_Res__realTypeSuffix__ = suffixValue;
            }
            else if (__GENERATED_PEG__MaxRollback___realTypeSuffix__ < afterExponent)
              __GENERATED_PEG__MaxRollback___realTypeSuffix__ = afterExponent;
          }

          // A missing suffix is not an error here. The literal then ends where the exponent or
          // fraction ended.
          if (suffixEnd >= 0)
          {
            suffix = new option<string>.Some(suffixValue);
            end = suffixEnd;
          }
          else
          {
            suffix = option<string>.None._N_constant_object;
            end = afterExponent;
          }
        }
      }

      // The outcome is stored whether it succeeded or not, so a later call at pos does no
      // rescanning.
      __GENERATED_PEG__Memeoize_Pos__realLiteral_1__ = pos;
      __GENERATED_PEG__Memeoize_End__realLiteral_1__ = end;
      if (end >= 0)
      {
        result = realLiteral_1(integerPart, dot, fractionPart, exponent, suffix);
        // The location starts at integerPart.StartPos, which equals pos even when the integer
        // digits are empty.
        result.Location = new Location(_parsingSource, integerPart.StartPos, end);
        __GENERATED_PEG__Memeoize_Res__realLiteral_1__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___realLiteral_1__ < pos)
        __GENERATED_PEG__MaxRollback___realLiteral_1__ = pos;
      return end;
    }

    // exponentPart = ("E" / "e") ("+" / "-")? [0-9]+
    private int __GENERATED_PEG__RULE__exponentPart__(int pos, ref string result, string text)
    {
      // Matches an exponent: an E or e, an optional + or -, and at least one digit. "E-5" starting
      // at p ends at p+3. "e+" with no digits fails. The three tokens are passed to exponentPart
      // to build the string result.
      NToken marker = default(NToken);
      NToken sign = default(NToken);
      NToken digits = default(NToken);

      if (__GENERATED_PEG__Memeoize_Pos__exponentPart__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__exponentPart__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__exponentPart__;
        return __GENERATED_PEG__Memeoize_End__exponentPart__;
      }

      __GENERATED_PEG__Memeoize_Pos__exponentPart__ = pos;

      int end = -1;
      int markerEnd = pos < text.Length && (text[pos] == 'E' || text[pos] == 'e') ? pos + 1 : -1;
      if (markerEnd >= 0)
      {
        marker = new NToken(pos, markerEnd);

        // Without a sign, signEnd equals markerEnd, so the sign token is empty rather than
        // missing.
        int signEnd = markerEnd < text.Length && (text[markerEnd] == '+' || text[markerEnd] == '-')
          ? markerEnd + 1
          : markerEnd;
        sign = new NToken(markerEnd, signEnd);

        int digitsEnd = signEnd;
        while (digitsEnd < text.Length && '0' <= text[digitsEnd] && text[digitsEnd] <= '9')
          digitsEnd++;

        // At least one digit must follow the marker and optional sign, otherwise end stays -1.
        if (digitsEnd > signEnd)
        {
          digits = new NToken(signEnd, digitsEnd);
          end = digitsEnd;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__exponentPart__ = pos;
      __GENERATED_PEG__Memeoize_End__exponentPart__ = end;
      if (end >= 0)
      {
        result = exponentPart(marker, sign, digits);
        __GENERATED_PEG__Memeoize_Res__exponentPart__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___exponentPart__ < pos)
        __GENERATED_PEG__MaxRollback___exponentPart__ = pos;
      return end;
    }

    // realLiteral_2 = [0-9]+ exponentPart ( realTypeSuffix )?
    private int __GENERATED_PEG__RULE__realLiteral_2__(int pos, ref Literal result, string text)
    {
      // Matches a real literal without a dot, where the exponent is required, such as "1e10" or
      // "2E-3d". Trace of "2E-3d": digits 0..1, exponentPart from 1 returns 4, suffix 'd' at 4
      // gives 5.
      NToken digits = default(NToken);
      string exponent = null;
      option<string> suffix = null;

      if (__GENERATED_PEG__Memeoize_Pos__realLiteral_2__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__realLiteral_2__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__realLiteral_2__;
        return __GENERATED_PEG__Memeoize_End__realLiteral_2__;
      }

      __GENERATED_PEG__Memeoize_Pos__realLiteral_2__ = pos;

      int end = -1;
      int digitsEnd = pos;
      while (digitsEnd < text.Length && '0' <= text[digitsEnd] && text[digitsEnd] <= '9')
        digitsEnd++;

      // Digits are required here, unlike the integer part of realLiteral_1.
      if (digitsEnd > pos)
      {
        digits = new NToken(pos, digitsEnd);

        // If the exponent fails, the whole rule fails. realLiteral_3 can still match a
        // digits-plus-suffix form such as "5f".
        int exponentEnd = __GENERATED_PEG__RULE__exponentPart__(digitsEnd, ref exponent, text);
        if (exponentEnd >= 0)
        {
          string suffixValue = null;
          int suffixEnd;
          if (__GENERATED_PEG__Memeoize_Pos__realTypeSuffix__ == exponentEnd)
          {
            if (__GENERATED_PEG__Memeoize_End__realTypeSuffix__ >= 0)
              suffixValue = __GENERATED_PEG__Memeoize_Res__realTypeSuffix__;
            suffixEnd = __GENERATED_PEG__Memeoize_End__realTypeSuffix__;
          }
          else
          {
            __GENERATED_PEG__Memeoize_Pos__realTypeSuffix__ = exponentEnd;
            suffixEnd = -1;
            if (exponentEnd < text.Length)
            {
              switch (text[exponentEnd])
              {
                case 'D':
                case 'F':
                case 'M':
                case 'd':
                case 'f':
                case 'm':
                  suffixEnd = exponentEnd + 1;
                  break;
              }
            }
            __GENERATED_PEG__Memeoize_Pos__realTypeSuffix__ = exponentEnd;
            __GENERATED_PEG__Memeoize_End__realTypeSuffix__ = suffixEnd;
            if (suffixEnd >= 0)
            {
              suffixValue = realTypeSuffix(new NToken(exponentEnd, suffixEnd));
              __GENERATED_PEG__Memeoize_Res__realTypeSuffix__ = suffixValue;
            }
            else if (__GENERATED_PEG__MaxRollback___realTypeSuffix__ < exponentEnd)
              __GENERATED_PEG__MaxRollback___realTypeSuffix__ = exponentEnd;
          }

          // The suffix stays optional. Without one, the literal ends at the end of the exponent.
          if (suffixEnd >= 0)
          {
            suffix = new option<string>.Some(suffixValue);
            end = suffixEnd;
          }
          else
          {
            suffix = option<string>.None._N_constant_object;
            end = exponentEnd;
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__realLiteral_2__ = pos;
      __GENERATED_PEG__Memeoize_End__realLiteral_2__ = end;
      if (end >= 0)
      {
        result = realLiteral_2(digits, exponent, suffix);
        result.Location = new Location(_parsingSource, digits.StartPos, end);
        __GENERATED_PEG__Memeoize_Res__realLiteral_2__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___realLiteral_2__ < pos)
        __GENERATED_PEG__MaxRollback___realLiteral_2__ = pos;
      return end;
    }

    // realLiteral_3 = [0-9]+ realTypeSuffix
    private int __GENERATED_PEG__RULE__realLiteral_3__(int pos, ref Literal result, string text)
    {
      // Matches digits followed by a required type suffix, such as "5f" or "100M". "5" alone fails
      // because end only becomes non-negative through a suffix.
      NToken digits = default(NToken);
      string suffix = null;

      if (__GENERATED_PEG__Memeoize_Pos__realLiteral_3__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__realLiteral_3__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__realLiteral_3__;
        return __GENERATED_PEG__Memeoize_End__realLiteral_3__;
      }

      __GENERATED_PEG__Memeoize_Pos__realLiteral_3__ = pos;

      int end = -1;
      int digitsEnd = pos;
      while (digitsEnd < text.Length && '0' <= text[digitsEnd] && text[digitsEnd] <= '9')
        digitsEnd++;

      if (digitsEnd > pos)
      {
        digits = new NToken(pos, digitsEnd);

        // On a memo hit, end takes the cached suffix end directly. If that suffix failed before,
        // end is -1 and this rule fails too.
        if (__GENERATED_PEG__Memeoize_Pos__realTypeSuffix__ == digitsEnd)
        {
          if (__GENERATED_PEG__Memeoize_End__realTypeSuffix__ >= 0)
            suffix = __GENERATED_PEG__Memeoize_Res__realTypeSuffix__;
          end = __GENERATED_PEG__Memeoize_End__realTypeSuffix__;
        }
        else
        {
          __GENERATED_PEG__Memeoize_Pos__realTypeSuffix__ = digitsEnd;
          int suffixEnd = -1;
          if (digitsEnd < text.Length)
          {
            switch (text[digitsEnd])
            {
              case 'D':
              case 'F':
              case 'M':
              case 'd':
              case 'f':
              case 'm':
                suffixEnd = digitsEnd + 1;
                break;
            }
          }
          __GENERATED_PEG__Memeoize_Pos__realTypeSuffix__ = digitsEnd;
          __GENERATED_PEG__Memeoize_End__realTypeSuffix__ = suffixEnd;
          if (suffixEnd >= 0)
          {
            suffix = realTypeSuffix(new NToken(digitsEnd, suffixEnd));
            __GENERATED_PEG__Memeoize_Res__realTypeSuffix__ = suffix;
          }
          else if (__GENERATED_PEG__MaxRollback___realTypeSuffix__ < digitsEnd)
            __GENERATED_PEG__MaxRollback___realTypeSuffix__ = digitsEnd;
          // end is set straight from the suffix scan, so no suffix means failure for the whole
          // rule.
          end = suffixEnd;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__realLiteral_3__ = pos;
      __GENERATED_PEG__Memeoize_End__realLiteral_3__ = end;
      if (end >= 0)
      {
        result = realLiteral_3(digits, suffix);
        // The location covers the digits and the suffix.
        result.Location = new Location(_parsingSource, digits.StartPos, end);
        __GENERATED_PEG__Memeoize_Res__realLiteral_3__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___realLiteral_3__ < pos)
        __GENERATED_PEG__MaxRollback___realLiteral_3__ = pos;
      return end;
    }

    // realLiteral = ( realLiteral_1 / realLiteral_2 / realLiteral_3 ) s
    private int __GENERATED_PEG__RULE__realLiteral__(int pos, ref Literal result, string text)
    {
      // Holds the value built by whichever alternative matches. It is later wrapped by
      // realLiteral.
      Literal realLiteral__Scope_Var = null;

      if (__GENERATED_PEG__Memeoize_Pos__realLiteral__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__realLiteral__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__realLiteral__;
        return __GENERATED_PEG__Memeoize_End__realLiteral__;
      }

      __GENERATED_PEG__Memeoize_Pos__realLiteral__ = pos;

      // Ordered choice: the first alternative that succeeds wins. "1.5e3" is taken by
      // realLiteral_1. "1e3f" fails realLiteral_1 (no dot) and is taken by realLiteral_2. "1f"
      // reaches realLiteral_3.
      int literalEnd = __GENERATED_PEG__RULE__realLiteral_1__(pos, ref realLiteral__Scope_Var, text);
      if (literalEnd < 0)
      {
        literalEnd = __GENERATED_PEG__RULE__realLiteral_2__(pos, ref realLiteral__Scope_Var, text);
        if (literalEnd < 0)
          literalEnd = __GENERATED_PEG__RULE__realLiteral_3__(pos, ref realLiteral__Scope_Var, text);
      }
      // The s rule runs from the literal's end. Its end becomes the returned position. If s fails,
      // the whole rule fails even though a literal matched.
      int end = literalEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(literalEnd, text);

      __GENERATED_PEG__Memeoize_Pos__realLiteral__ = pos;
      __GENERATED_PEG__Memeoize_End__realLiteral__ = end;
      if (end >= 0)
      {
        result = realLiteral(realLiteral__Scope_Var);
        // The location comes from the inner literal's own start and end positions, not from end.
        // Text consumed by s is therefore not part of this position range.
        result.Location = new Location(_parsingSource, realLiteral__Scope_Var.StartPos, realLiteral__Scope_Var.EndPos);
        __GENERATED_PEG__Memeoize_Res__realLiteral__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___realLiteral__ < pos)
        __GENERATED_PEG__MaxRollback___realLiteral__ = pos;
      return end;
    }

    // hexadecimalIntegerLiteral = "0" ("X" / "x") [0-9a-fA-F]+ ( integerTypeSuffix )?
    private int __GENERATED_PEG__RULE__hexadecimalIntegerLiteral__(int pos, ref Literal result, string text)
    {
      // Matches "0x" or "0X", at least one hex digit in either case, and an optional integer type
      // suffix. Trace of "0x1F" from 0: prefix 0..2, digits 2..4, and with no suffix the rule
      // returns 4.
      NToken prefix = default(NToken);
      NToken digits = default(NToken);
      option<string> suffix = null;

      if (__GENERATED_PEG__Memeoize_Pos__hexadecimalIntegerLiteral__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__hexadecimalIntegerLiteral__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__hexadecimalIntegerLiteral__;
        return __GENERATED_PEG__Memeoize_End__hexadecimalIntegerLiteral__;
      }

      __GENERATED_PEG__Memeoize_Pos__hexadecimalIntegerLiteral__ = pos;

      int end = -1;
      // Checking pos + 1 < text.Length first keeps both prefix characters in range. A lone "0" at
      // the end of the text fails here.
      int prefixEnd = pos + 1 < text.Length && text[pos] == '0' && (text[pos + 1] == 'X' || text[pos + 1] == 'x')
        ? pos + 2
        : -1;
      if (prefixEnd >= 0)
      {
        prefix = new NToken(pos, prefixEnd);

        int digitsEnd = prefixEnd;
        while (digitsEnd < text.Length)
        {
          char ch = text[digitsEnd];
          bool isHexDigit = ('0' <= ch && ch <= '9') || ('A' <= ch && ch <= 'F') || ('a' <= ch && ch <= 'f');
          if (!isHexDigit)
            break;
          digitsEnd++;
        }

        // "0x" with no digits after it fails outright. It does not fall back to a shorter match
        // inside this rule.
        if (digitsEnd > prefixEnd)
        {
          digits = new NToken(prefixEnd, digitsEnd);

          string suffixValue = null;
          // An integer suffix is optional. When integerTypeSuffix fails, the literal ends after
          // the hex digits.
          int suffixEnd = __GENERATED_PEG__RULE__integerTypeSuffix__(digitsEnd, ref suffixValue, text);
          if (suffixEnd >= 0)
          {
            suffix = new option<string>.Some(suffixValue);
            end = suffixEnd;
          }
          else
          {
            suffix = option<string>.None._N_constant_object;
            end = digitsEnd;
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__hexadecimalIntegerLiteral__ = pos;
      __GENERATED_PEG__Memeoize_End__hexadecimalIntegerLiteral__ = end;
      if (end >= 0)
      {
        result = hexadecimalIntegerLiteral(prefix, digits, suffix);
        result.Location = new Location(_parsingSource, prefix.StartPos, end);
        __GENERATED_PEG__Memeoize_Res__hexadecimalIntegerLiteral__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___hexadecimalIntegerLiteral__ < pos)
        __GENERATED_PEG__MaxRollback___hexadecimalIntegerLiteral__ = pos;
      return end;
    }

    // integerTypeSuffix = integerTypeSuffixTerminal
    private int __GENERATED_PEG__RULE__integerTypeSuffix__(int pos, ref string result, string text)
    {
      // Wraps the span matched by integerTypeSuffixTerminal in a token and converts it with
      // integerTypeSuffix. The result is the suffix string, and no location is set on it.
      NToken __GENERATED_PEG__Location_Var = default(NToken);

      if (__GENERATED_PEG__Memeoize_Pos__integerTypeSuffix__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__integerTypeSuffix__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__integerTypeSuffix__;
        return __GENERATED_PEG__Memeoize_End__integerTypeSuffix__;
      }

      __GENERATED_PEG__Memeoize_Pos__integerTypeSuffix__ = pos;

      // integerTypeSuffixTerminal decides which characters form a suffix and returns only an end
      // position, or -1.
      int end = __GENERATED_PEG__RULE__integerTypeSuffixTerminal__(pos, text);
      if (end >= 0)
        __GENERATED_PEG__Location_Var = new NToken(pos, end);

      __GENERATED_PEG__Memeoize_Pos__integerTypeSuffix__ = pos;
      __GENERATED_PEG__Memeoize_End__integerTypeSuffix__ = end;
      if (end >= 0)
      {
        result = integerTypeSuffix(__GENERATED_PEG__Location_Var);
        __GENERATED_PEG__Memeoize_Res__integerTypeSuffix__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___integerTypeSuffix__ < pos)
        __GENERATED_PEG__MaxRollback___integerTypeSuffix__ = pos;
      return end;
    }

    // decimalIntegerLiteral = [0-9]+ ( integerTypeSuffix )?
    private int __GENERATED_PEG__RULE__decimalIntegerLiteral__(int pos, ref Literal result, string text)
    {
      // Matches one or more decimal digits with an optional integer type suffix. No digits at pos
      // means failure.
      NToken digits = default(NToken);
      option<string> suffix = null;

      if (__GENERATED_PEG__Memeoize_Pos__decimalIntegerLiteral__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__decimalIntegerLiteral__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__decimalIntegerLiteral__;
        return __GENERATED_PEG__Memeoize_End__decimalIntegerLiteral__;
      }

      __GENERATED_PEG__Memeoize_Pos__decimalIntegerLiteral__ = pos;

      int end = -1;
      int digitsEnd = pos;
      while (digitsEnd < text.Length && '0' <= text[digitsEnd] && text[digitsEnd] <= '9')
        digitsEnd++;

      if (digitsEnd > pos)
      {
        digits = new NToken(pos, digitsEnd);

        string suffixValue = null;
        // The suffix is looked up through integerTypeSuffix, so it shares that rule's memo with
        // hexadecimalIntegerLiteral.
        int suffixEnd = __GENERATED_PEG__RULE__integerTypeSuffix__(digitsEnd, ref suffixValue, text);
        if (suffixEnd >= 0)
        {
          suffix = new option<string>.Some(suffixValue);
          end = suffixEnd;
        }
        else
        {
          suffix = option<string>.None._N_constant_object;
          end = digitsEnd;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__decimalIntegerLiteral__ = pos;
      __GENERATED_PEG__Memeoize_End__decimalIntegerLiteral__ = end;
      if (end >= 0)
      {
        result = decimalIntegerLiteral(digits, suffix);
        result.Location = new Location(_parsingSource, digits.StartPos, end);
        __GENERATED_PEG__Memeoize_Res__decimalIntegerLiteral__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___decimalIntegerLiteral__ < pos)
        __GENERATED_PEG__MaxRollback___decimalIntegerLiteral__ = pos;
      return end;
    }

    // integerLiteral = ( hexadecimalIntegerLiteral / decimalIntegerLiteral ) s
    private int __GENERATED_PEG__RULE__integerLiteral__(int pos, ref Literal result, string text)
    {
      // Holds the value from whichever integer form matched before integerLiteral wraps it.
      Literal integerLiteral__Scope_Var = null;

      if (__GENERATED_PEG__Memeoize_Pos__integerLiteral__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__integerLiteral__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__integerLiteral__;
        return __GENERATED_PEG__Memeoize_End__integerLiteral__;
      }

      __GENERATED_PEG__Memeoize_Pos__integerLiteral__ = pos;

      // The hex form must be tried first. On "0x1F", decimalIntegerLiteral would match just "0"
      // and succeed, so hex would never be reached.
      int literalEnd = __GENERATED_PEG__RULE__hexadecimalIntegerLiteral__(pos, ref integerLiteral__Scope_Var, text);
      if (literalEnd < 0)
        literalEnd = __GENERATED_PEG__RULE__decimalIntegerLiteral__(pos, ref integerLiteral__Scope_Var, text);
      // As in realLiteral, the s rule must succeed after the literal. The returned end includes
      // whatever s consumed.
      int end = literalEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(literalEnd, text);

      __GENERATED_PEG__Memeoize_Pos__integerLiteral__ = pos;
      __GENERATED_PEG__Memeoize_End__integerLiteral__ = end;
      if (end >= 0)
      {
        result = integerLiteral(integerLiteral__Scope_Var);
        // The location uses the inner literal's positions, so text matched by s is left out.
        result.Location = new Location(_parsingSource, integerLiteral__Scope_Var.StartPos, integerLiteral__Scope_Var.EndPos);
        __GENERATED_PEG__Memeoize_Res__integerLiteral__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___integerLiteral__ < pos)
        __GENERATED_PEG__MaxRollback___integerLiteral__ = pos;
      return end;
    }

    // singleCharacter = !('\u000a' / '\u000d' / '\u0027' / '\u005c' / '\u2028' / '\u2029') [Any]
    private int __GENERATED_PEG__RULE__singleCharacter__(int pos, ref VToken<string> result, string text)
    {
      // Matches exactly one character that is not a line feed, carriage return, apostrophe,
      // backslash, U+2028 or U+2029. The match is wrapped by singleCharacter into a VToken
      // carrying its location.
      NToken __GENERATED_PEG__Location_Var = default(NToken);

      if (__GENERATED_PEG__Memeoize_Pos__singleCharacter__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__singleCharacter__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__singleCharacter__;
        return __GENERATED_PEG__Memeoize_End__singleCharacter__;
      }

      __GENERATED_PEG__Memeoize_Pos__singleCharacter__ = pos;

      bool excluded = false;
      // Only a character that exists is tested against the excluded set. At the end of the text,
      // excluded stays false and the length check below makes the rule fail.
      if (pos < text.Length)
      {
        switch (text[pos])
        {
          case '\n':
          case '\r':
          case '\'':
          case '\\':
          case '\u2028':
          case '\u2029':
            excluded = true;
            break;
        }
      }

      // Any character not excluded is consumed, giving a one-character match from pos to pos + 1.
      int end = !excluded && pos < text.Length ? pos + 1 : -1;
      if (end >= 0)
        __GENERATED_PEG__Location_Var = new NToken(pos, end);

      __GENERATED_PEG__Memeoize_Pos__singleCharacter__ = pos;
      __GENERATED_PEG__Memeoize_End__singleCharacter__ = end;
      if (end >= 0)
      {
        result = singleCharacter(__GENERATED_PEG__Location_Var);
        result.Location = new Location(_parsingSource, __GENERATED_PEG__Location_Var.StartPos, __GENERATED_PEG__Location_Var.EndPos);
        __GENERATED_PEG__Memeoize_Res__singleCharacter__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___singleCharacter__ < pos)
        __GENERATED_PEG__MaxRollback___singleCharacter__ = pos;
      return end;
    }
  }
}
