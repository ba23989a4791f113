/*
 * Recognises C# character literals, plus the escape sequences and plain-character runs that they
 * and regular string literals are built from, as position-based rule methods on the partial Parser
 * class. Each rule method takes a start position and the whole input text. It returns the position
 * just past its match, or -1 on failure, and on success hands back through its ref argument a
 * value built by the method of the same rule name. Every rule keeps a one-entry memo of its last
 * start position, end and value, plus the highest position at which it has failed. Alternatives
 * are tried in a fixed order and the first success wins, so the call order decides which escape
 * form claims the input.
 */
namespace CSharpParser {
    using Nemerle.Peg;

    public partial class Parser
    {
        private int __GENERATED_PEG__RULE__character__(int pos, ref VToken<string> result, string text)
        {
            // The memo holds only the most recent start position, so a repeat call at that same
            // position returns the stored end without rescanning. A call at any other position
            // overwrites the entry.
            if (__GENERATED_PEG__Memeoize_Pos__character__ == pos)
            {
                // A stored end of -1 means the earlier attempt failed, and the caller's result is
                // then left as it was.
                if (__GENERATED_PEG__Memeoize_End__character__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__character__;
                return __GENERATED_PEG__Memeoize_End__character__;
            }
            // The slot is claimed for pos before the alternatives run. End and Res are written
            // once the outcome is known.
            __GENERATED_PEG__Memeoize_Pos__character__ = pos;

            VToken<string> token = null;
            int end;
            // The simple-escape rule is evaluated here directly, but through its own memo slot. A
            // match found here is therefore reused by regularStringLiteralPart at the same
            // position, and the reverse also holds.
            if (__GENERATED_PEG__Memeoize_Pos__simpleEscapeSequence__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__simpleEscapeSequence__ >= 0)
                    token = __GENERATED_PEG__Memeoize_Res__simpleEscapeSequence__;
                end = __GENERATED_PEG__Memeoize_End__simpleEscapeSequence__;
            }
            else
            {
                __GENERATED_PEG__Memeoize_Pos__simpleEscapeSequence__ = pos;
                NToken escape = default(NToken);
                // Needs a backslash plus one more character from the listed set: double quote,
                // single quote, 0, backslash, a, b, f, n, r, t or v. For example, a backslash and
                // 'n' at 10 and 11 give end 12. A backslash and 'q' give -1, as does a backslash
                // that is the last character, because of the pos + 1 < text.Length guard.
                end = pos + 1 < text.Length && text[pos] == '\\' && "\"'0\\abfnrtv".IndexOf(text[pos + 1]) >= 0 ? pos + 2 : -1;
                if (end >= 0)
                    escape = new NToken(pos, end);
                __GENERATED_PEG__Memeoize_Pos__simpleEscapeSequence__ = pos;
                __GENERATED_PEG__Memeoize_End__simpleEscapeSequence__ = end;
                if (end >= 0)
                {
                    // The token gets a Location covering just the two escape characters, from
                    // escape.StartPos to escape.EndPos.
                    token = simpleEscapeSequence(escape);
                    token.Location = new Location(_parsingSource, escape.StartPos, escape.EndPos);
                    __GENERATED_PEG__Memeoize_Res__simpleEscapeSequence__ = token;
                }
                else if (__GENERATED_PEG__MaxRollback___simpleEscapeSequence__ < pos)
                {
                    __GENERATED_PEG__MaxRollback___simpleEscapeSequence__ = pos;
                }
            }

            // Each later alternative runs only if all earlier ones returned -1. The escape forms
            // are tried before singleCharacter, so a backslash that starts a recognised escape is
            // consumed together with its following characters. The letters u, x and U are not in
            // the simple set, so those escapes fall through to their own rules.
            if (end < 0)
                end = __GENERATED_PEG__RULE__unicodeEscapeSequence__(pos, ref token, text);
            if (end < 0)
                end = __GENERATED_PEG__RULE__hexadecimalEscapeSequence__(pos, ref token, text);
            if (end < 0)
                end = __GENERATED_PEG__RULE__singleCharacter__(pos, ref token, text);

            // The end is stored even on failure, so a later call at pos returns -1 straight from
            // the memo.
            __GENERATED_PEG__Memeoize_Pos__character__ = pos;
            __GENERATED_PEG__Memeoize_End__character__ = end;
            if (end >= 0)
            {
                // The Location is copied from the inner token's span, so the wrapped value covers
                // exactly the characters of the alternative that matched.
                result = character(token);
                result.Location = new Location(_parsingSource, token.StartPos, token.EndPos);
                __GENERATED_PEG__Memeoize_Res__character__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___character__ < pos)
            {
                __GENERATED_PEG__MaxRollback___character__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Matches a single quote, one character rule match, a closing single quote, and then
        /// whatever rule s accepts after it. The two quote tokens and the character value are
        /// passed to characterLiteral().
        /// </summary>
        private int __GENERATED_PEG__RULE__characterLiteral__(int pos, ref Literal result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__characterLiteral__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__characterLiteral__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__characterLiteral__;
                return __GENERATED_PEG__Memeoize_End__characterLiteral__;
            }
            __GENERATED_PEG__Memeoize_Pos__characterLiteral__ = pos;

            NToken openQuote = default(NToken);
            NToken closeQuote = default(NToken);
            VToken<string> value = null;

            // A pos at or past the end of the text fails at once, with no indexing.
            int end = pos < text.Length && text[pos] == '\'' ? pos + 1 : -1;
            if (end >= 0)
            {
                openQuote = new NToken(pos, end);
                // The character is parsed from just after the opening quote. For input 'a' at
                // position 0, end is 1 here and characterEnd comes back as 2.
                int characterEnd = __GENERATED_PEG__RULE__character__(end, ref value, text);
                if (characterEnd >= 0)
                {
                    // Continuing the example, the quote at 2 gives end 3 and closeQuote (2,3).
                    // Anything other than a quote, or the end of the text, makes the literal fail.
                    end = characterEnd < text.Length && text[characterEnd] == '\'' ? characterEnd + 1 : -1;
                    if (end >= 0)
                    {
                        closeQuote = new NToken(characterEnd, end);
                        // The returned end moves on past whatever s accepts. That span is not
                        // included in the literal's Location.
                        end = __GENERATED_PEG__RULE__s__(end, text);
                    }
                }
                else
                {
                    // The character rule failed, so the literal fails as well, even though the
                    // opening quote matched.
                    end = -1;
                }
            }

            __GENERATED_PEG__Memeoize_Pos__characterLiteral__ = pos;
            __GENERATED_PEG__Memeoize_End__characterLiteral__ = end;
            if (end >= 0)
            {
                result = characterLiteral(openQuote, value, closeQuote);
                // The Location runs from the opening quote to the end of the closing quote. It
                // uses the quote tokens, not the returned end.
                result.Location = new Location(_parsingSource, openQuote.StartPos, closeQuote.EndPos);
                __GENERATED_PEG__Memeoize_Res__characterLiteral__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___characterLiteral__ < pos)
            {
                __GENERATED_PEG__MaxRollback___characterLiteral__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Matches a backslash, a lowercase u and exactly four hex digits, keeping one
        /// single-character token per digit.
        /// </summary>
        private int __GENERATED_PEG__RULE__unicodeEscapeSequence_u__(int pos, ref VToken<string> result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__unicodeEscapeSequence_u__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__unicodeEscapeSequence_u__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__unicodeEscapeSequence_u__;
                return __GENERATED_PEG__Memeoize_End__unicodeEscapeSequence_u__;
            }
            __GENERATED_PEG__Memeoize_Pos__unicodeEscapeSequence_u__ = pos;

            NToken prefix = default(NToken);
            NToken[] digits = new NToken[4];

            int end = pos + 1 < text.Length && text[pos] == '\\' && text[pos + 1] == 'u' ? pos + 2 : -1;
            if (end >= 0)
            {
                prefix = new NToken(pos, end);
                // The loop stops at the first non-hex character, leaving end at -1. Fewer than
                // four digits fails the whole rule; for example, a backslash, u and "12z4" returns
                // -1.
                for (int index = 0; index < digits.Length && end >= 0; index++)
                {
                    // Past the end of the text a '\0' placeholder is read, but isHexDigit also
                    // checks end < text.Length, so running out of input counts as a non-digit.
                    char next_char = end < text.Length ? text[end] : '\0';
                    bool isHexDigit = end < text.Length
                        && (next_char >= '0' && next_char <= '9' || next_char >= 'A' && next_char <= 'F' || next_char >= 'a' && next_char <= 'f');
                    if (isHexDigit)
                    {
                        digits[index] = new NToken(end, end + 1);
                        end++;
                    }
                    else
                    {
                        end = -1;
                    }
                }
            }

            __GENERATED_PEG__Memeoize_Pos__unicodeEscapeSequence_u__ = pos;
            __GENERATED_PEG__Memeoize_End__unicodeEscapeSequence_u__ = end;
            if (end >= 0)
            {
                // This runs only after all four digits matched, so digits[3] holds a real token
                // and its EndPos equals end.
                result = unicodeEscapeSequence_u(prefix, digits[0], digits[1], digits[2], digits[3]);
                result.Location = new Location(_parsingSource, prefix.StartPos, digits[3].EndPos);
                __GENERATED_PEG__Memeoize_Res__unicodeEscapeSequence_u__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___unicodeEscapeSequence_u__ < pos)
            {
                __GENERATED_PEG__MaxRollback___unicodeEscapeSequence_u__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Same shape as the lowercase-u rule, but it needs an uppercase U followed by exactly
        /// eight hex digits. For example, a match at 0 returns 10.
        /// </summary>
        private int __GENERATED_PEG__RULE__unicodeEscapeSequence_U__(int pos, ref VToken<string> result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__unicodeEscapeSequence_U__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__unicodeEscapeSequence_U__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__unicodeEscapeSequence_U__;
                return __GENERATED_PEG__Memeoize_End__unicodeEscapeSequence_U__;
            }
            __GENERATED_PEG__Memeoize_Pos__unicodeEscapeSequence_U__ = pos;

            NToken prefix = default(NToken);
            NToken[] digits = new NToken[8];

            int end = pos + 1 < text.Length && text[pos] == '\\' && text[pos + 1] == 'U' ? pos + 2 : -1;
            if (end >= 0)
            {
                prefix = new NToken(pos, end);
                for (int index = 0; index < digits.Length && end >= 0; index++)
                {
                    char next_char = end < text.Length ? text[end] : '\0';
                    bool isHexDigit = end < text.Length
                        && (next_char >= '0' && next_char <= '9' || next_char >= 'A' && next_char <= 'F' || next_char >= 'a' && next_char <= 'f');
                    if (isHexDigit)
                    {
                        digits[index] = new NToken(end, end + 1);
                        end++;
                    }
                    else
                    {
                        end = -1;
                    }
                }
            }

            __GENERATED_PEG__Memeoize_Pos__unicodeEscapeSequence_U__ = pos;
            __GENERATED_PEG__Memeoize_End__unicodeEscapeSequence_U__ = end;
            if (end >= 0)
            {
                // Reached only when all eight digit tokens are filled. The Location ends at
                // digits[7].EndPos, which equals the returned end.
                result = unicodeEscapeSequence_U(prefix, digits[0], digits[1], digits[2], digits[3], digits[4], digits[5], digits[6], digits[7]);
                result.Location = new Location(_parsingSource, prefix.StartPos, digits[7].EndPos);
                __GENERATED_PEG__Memeoize_Res__unicodeEscapeSequence_U__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___unicodeEscapeSequence_U__ < pos)
            {
                __GENERATED_PEG__MaxRollback___unicodeEscapeSequence_U__ = pos;
            }
            return end;
        }

        private int __GENERATED_PEG__RULE__unicodeEscapeSequence__(int pos, ref VToken<string> result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__unicodeEscapeSequence__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__unicodeEscapeSequence__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__unicodeEscapeSequence__;
                return __GENERATED_PEG__Memeoize_End__unicodeEscapeSequence__;
            }
            __GENERATED_PEG__Memeoize_Pos__unicodeEscapeSequence__ = pos;

            VToken<string> token = null;
            int end = __GENERATED_PEG__RULE__unicodeEscapeSequence_u__(pos, ref token, text);
            if (end < 0)
                end = __GENERATED_PEG__RULE__unicodeEscapeSequence_U__(pos, ref token, text);

            __GENERATED_PEG__Memeoize_Pos__unicodeEscapeSequence__ = pos;
            __GENERATED_PEG__Memeoize_End__unicodeEscapeSequence__ = end;
            if (end >= 0)
            {
                // Whichever form matched is wrapped by unicodeEscapeSequence(), taking its span
                // from that inner token.
                result = unicodeEscapeSequence(token);
                result.Location = new Location(_parsingSource, token.StartPos, token.EndPos);
                __GENERATED_PEG__Memeoize_Res__unicodeEscapeSequence__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___unicodeEscapeSequence__ < pos)
            {
                __GENERATED_PEG__MaxRollback___unicodeEscapeSequence__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Matches a backslash and x followed by one to four hex digits. Only the first digit is
        /// required.
        /// </summary>
        private int __GENERATED_PEG__RULE__hexadecimalEscapeSequence__(int pos, ref VToken<string> result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__hexadecimalEscapeSequence__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__hexadecimalEscapeSequence__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__hexadecimalEscapeSequence__;
                return __GENERATED_PEG__Memeoize_End__hexadecimalEscapeSequence__;
            }
            __GENERATED_PEG__Memeoize_Pos__hexadecimalEscapeSequence__ = pos;

            NToken prefix = default(NToken);
            NToken[] digits = new NToken[4];

            int end = pos + 1 < text.Length && text[pos] == '\\' && text[pos + 1] == 'x' ? pos + 2 : -1;
            if (end >= 0)
            {
                prefix = new NToken(pos, end);
                for (int index = 0; index < digits.Length && end >= 0; index++)
                {
                    int start = end;
                    char next_char = end < text.Length ? text[end] : '\0';
                    bool isHexDigit = end < text.Length
                        && (next_char >= '0' && next_char <= '9' || next_char >= 'A' && next_char <= 'F' || next_char >= 'a' && next_char <= 'f');
                    // A non-hex character after the first digit leaves end where it is. The
                    // remaining passes then see the same character and also leave end unchanged.
                    if (isHexDigit)
                        end++;
                    else if (index == 0)
                        end = -1;
                    // Each digit slot after the match stops gets an empty token at end. For a
                    // backslash, x and "4g" at 0: digits[0] is (2,3) and digits[1] to digits[3]
                    // are all (3,3), and the rule returns 3.
                    if (end >= 0)
                        digits[index] = new NToken(start, end);
                }
            }

            __GENERATED_PEG__Memeoize_Pos__hexadecimalEscapeSequence__ = pos;
            __GENERATED_PEG__Memeoize_End__hexadecimalEscapeSequence__ = end;
            if (end >= 0)
            {
                result = hexadecimalEscapeSequence(prefix, digits[0], digits[1], digits[2], digits[3]);
                // Because the unused slots are empty tokens at the final position,
                // digits[3].EndPos equals end whether one or four digits matched.
                result.Location = new Location(_parsingSource, prefix.StartPos, digits[3].EndPos);
                __GENERATED_PEG__Memeoize_Res__hexadecimalEscapeSequence__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___hexadecimalEscapeSequence__ < pos)
            {
                __GENERATED_PEG__MaxRollback___hexadecimalEscapeSequence__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Matches one or more consecutive characters accepted by
        /// singleRegularStringLiteralCharacter and returns them as a single token. For example,
        /// three successful calls starting at 5 and reaching 8 yield the token (5,8).
        /// </summary>
        private int __GENERATED_PEG__RULE__regularStringLiteralCharacterSequence__(int pos, ref VToken<string> result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__regularStringLiteralCharacterSequence__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__regularStringLiteralCharacterSequence__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__regularStringLiteralCharacterSequence__;
                return __GENERATED_PEG__Memeoize_End__regularStringLiteralCharacterSequence__;
            }
            __GENERATED_PEG__Memeoize_Pos__regularStringLiteralCharacterSequence__ = pos;

            NToken sequence = default(NToken);
            int count = 0;
            int current = pos;
            int next;
            // Each call returns the position after one accepted character, or a negative value to
            // stop. The run ends at the first character it refuses.
            while ((next = __GENERATED_PEG__RULE__singleRegularStringLiteralCharacter__(current, text)) >= 0)
            {
                current = next;
                count++;
            }

            // Zero accepted characters makes the rule fail, so an empty run never produces a
            // token.
            int end = count < 1 ? -1 : current;
            if (end >= 0)
                sequence = new NToken(pos, end);

            __GENERATED_PEG__Memeoize_Pos__regularStringLiteralCharacterSequence__ = pos;
            __GENERATED_PEG__Memeoize_End__regularStringLiteralCharacterSequence__ = end;
            if (end >= 0)
            {
                result = regularStringLiteralCharacterSequence(sequence);
                result.Location = new Location(_parsingSource, sequence.StartPos, sequence.EndPos);
                __GENERATED_PEG__Memeoize_Res__regularStringLiteralCharacterSequence__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___regularStringLiteralCharacterSequence__ < pos)
            {
                __GENERATED_PEG__MaxRollback___regularStringLiteralCharacterSequence__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Matches one piece of a regular string literal: a simple, unicode or hexadecimal escape,
        /// or else a maximal run of plain characters. The result is wrapped by
        /// regularStringLiteralPart().
        /// </summary>
        private int __GENERATED_PEG__RULE__regularStringLiteralPart__(int pos, ref VToken<string> result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__regularStringLiteralPart__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__regularStringLiteralPart__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__regularStringLiteralPart__;
                return __GENERATED_PEG__Memeoize_End__regularStringLiteralPart__;
            }
            __GENERATED_PEG__Memeoize_Pos__regularStringLiteralPart__ = pos;

            VToken<string> token = null;
            int end;
            // This uses the same memo slot for the simple escape as the character rule does, so a
            // result that rule already computed at pos is reused here.
            if (__GENERATED_PEG__Memeoize_Pos__simpleEscapeSequence__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__simpleEscapeSequence__ >= 0)
                    token = __GENERATED_PEG__Memeoize_Res__simpleEscapeSequence__;
                end = __GENERATED_PEG__Memeoize_End__simpleEscapeSequence__;
            }
            else
            {
                __GENERATED_PEG__Memeoize_Pos__simpleEscapeSequence__ = pos;
                NToken escape = default(NToken);
                // Uses the same character set and bounds guard as the character rule. For a
                // backslash and a double quote at 4, end is 6.
                end = pos + 1 < text.Length && text[pos] == '\\' && "\"'0\\abfnrtv".IndexOf(text[pos + 1]) >= 0 ? pos + 2 : -1;
                if (end >= 0)
                    escape = new NToken(pos, end);
                __GENERATED_PEG__Memeoize_Pos__simpleEscapeSequence__ = pos;
                __GENERATED_PEG__Memeoize_End__simpleEscapeSequence__ = end;
                if (end >= 0)
                {
                    token = simpleEscapeSequence(escape);
                    token.Location = new Location(_parsingSource, escape.StartPos, escape.EndPos);
                    __GENERATED_PEG__Memeoize_Res__simpleEscapeSequence__ = token;
                }
                else if (__GENERATED_PEG__MaxRollback___simpleEscapeSequence__ < pos)
                {
                    __GENERATED_PEG__MaxRollback___simpleEscapeSequence__ = pos;
                }
            }

            if (end < 0)
                end = __GENERATED_PEG__RULE__unicodeEscapeSequence__(pos, ref token, text);
            if (end < 0)
                end = __GENERATED_PEG__RULE__hexadecimalEscapeSequence__(pos, ref token, text);
            // The plain-character run comes last, so an escape at pos is always taken as one part.
            // A run that is followed by an escape ends where the run ends, as far as
            // singleRegularStringLiteralCharacter accepts.
            if (end < 0)
                end = __GENERATED_PEG__RULE__regularStringLiteralCharacterSequence__(pos, ref token, text);

            __GENERATED_PEG__Memeoize_Pos__regularStringLiteralPart__ = pos;
            __GENERATED_PEG__Memeoize_End__regularStringLiteralPart__ = end;
            if (end >= 0)
            {
                // The part's Location matches the span of whichever alternative token won.
                result = regularStringLiteralPart(token);
                result.Location = new Location(_parsingSource, token.StartPos, token.EndPos);
                __GENERATED_PEG__Memeoize_Res__regularStringLiteralPart__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___regularStringLiteralPart__ < pos)
            {
                __GENERATED_PEG__MaxRollback___regularStringLiteralPart__ = pos;
            }
            return end;
        }

    }
} // namespace
