/*
 * Matches the primary-expression and literal rules of a parser directly over the source string:
 * regular and verbatim string literals, the general literal choice, parenthesised expressions,
 * this and base, predefined types, and object and array creation. Every rule method takes a start
 * index and returns the index just past its match, or a negative value on failure. It hands its
 * node back through the ref parameter. Each rule keeps a one-entry memo in three fields (position,
 * end, result), so a repeat call at the same index is answered without rescanning, and a
 * MaxRollback field that only rises to the furthest index where the rule failed. Rules call one
 * another as ordered choices and sequences, and built nodes get a Location in _parsingSource.
 */
using System.Collections.Generic;
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    /// <summary>
    /// Matches '"', then as many regularStringLiteralPart matches as succeed, then a closing '"'.
    /// No trailing rule runs here, so the returned index is just past the closing quote.
    /// </summary>
    private int __GENERATED_PEG__RULE__regularStringLiteral__(int pos, ref Literal result, string text)
    {
      // On a memo hit the stored end is returned as is. The stored result is copied out only when
      // that end marks success, so on a cached failure result keeps whatever the caller passed in.
      if (__GENERATED_PEG__Memeoize_Pos__regularStringLiteral__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__regularStringLiteral__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__regularStringLiteral__;
        }
        return __GENERATED_PEG__Memeoize_End__regularStringLiteral__;
      }
      // The memo position is claimed before parsing. End and Res are written only once the outcome
      // is known.
      __GENERATED_PEG__Memeoize_Pos__regularStringLiteral__ = pos;

      NToken openQuote = default(NToken);
      List<VToken<string>> parts = null;
      NToken closeQuote = default(NToken);

      // The length test comes first, so an index at or past the end of text yields -1 instead of
      // throwing.
      int newPos = (pos < text.Length && text[pos] == '"') ? pos + 1 : -1; // '"'
      if (newPos >= 0)
      {
        openQuote = new NToken(pos, newPos);
        parts = new List<VToken<string>>();
        VToken<string> part = null;
        int current = newPos;
        // Zero parts are allowed: for the two-character input "" the loop stops at once and the
        // closing quote at pos+1 gives an end of pos+2.
        while (true)
        {
          int next = __GENERATED_PEG__RULE__regularStringLiteralPart__(current, ref part, text);
          if (next < 0)
            break;
          // Only successful parts are added. A failed attempt ends the loop and leaves current
          // where the last success stopped.
          parts.Add(part);
          current = next;
        }
        // If the parts stop on something other than '"', such as end of text, newPos becomes -1
        // and the whole literal fails even though the opening quote matched.
        newPos = (current < text.Length && text[current] == '"') ? current + 1 : -1; // '"'
        if (newPos >= 0)
        {
          closeQuote = new NToken(current, newPos);
        }
      }

      // Pos is written again because a nested call of this rule at another index would have
      // replaced it, leaving the three memo fields out of step.
      __GENERATED_PEG__Memeoize_Pos__regularStringLiteral__ = pos;
      __GENERATED_PEG__Memeoize_End__regularStringLiteral__ = newPos;
      if (newPos >= 0)
      {
        result = regularStringLiteral(openQuote, parts, closeQuote);
        // The location runs from the opening quote through the closing quote, inclusive.
        result.Location = new Location(_parsingSource, openQuote.StartPos, closeQuote.EndPos);
        __GENERATED_PEG__Memeoize_Res__regularStringLiteral__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___regularStringLiteral__ < pos)
      {
        __GENERATED_PEG__MaxRollback___regularStringLiteral__ = pos;
      }
      return newPos;
    }

    /// <summary>
    /// Matches one piece of a verbatim string body. It first tries a doubled quote (rule
    /// quoteEscapeSequence), and if that fails, a run of one or more non-quote characters (rule
    /// verbatimStringLiteralCharacterSequence). Both sub-rules are matched in this method, each
    /// with its own memo fields.
    /// </summary>
    private int __GENERATED_PEG__RULE__verbatimStringLiteralPart__(int pos, ref string result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__verbatimStringLiteralPart__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__verbatimStringLiteralPart__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__verbatimStringLiteralPart__;
        }
        return __GENERATED_PEG__Memeoize_End__verbatimStringLiteralPart__;
      }
      __GENERATED_PEG__Memeoize_Pos__verbatimStringLiteralPart__ = pos;

      string value = null;
      int newPos;
      // Same memo check as at the top of each rule, here for the quoteEscapeSequence fields.
      if (__GENERATED_PEG__Memeoize_Pos__quoteEscapeSequence__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__quoteEscapeSequence__ >= 0)
        {
          value = __GENERATED_PEG__Memeoize_Res__quoteEscapeSequence__;
        }
        newPos = __GENERATED_PEG__Memeoize_End__quoteEscapeSequence__;
      }
      else
      {
        __GENERATED_PEG__Memeoize_Pos__quoteEscapeSequence__ = pos;
        NToken quotes = default(NToken);
        // Both quotes must be present. The pos+1 < text.Length test keeps the second index in
        // range, so a lone '"' as the last character does not match.
        newPos = (pos + 1 < text.Length && text[pos] == '"' && text[pos + 1] == '"') ? pos + 2 : -1; // '""'
        if (newPos >= 0)
        {
          quotes = new NToken(pos, newPos);
        }
        __GENERATED_PEG__Memeoize_Pos__quoteEscapeSequence__ = pos;
        __GENERATED_PEG__Memeoize_End__quoteEscapeSequence__ = newPos;
        if (newPos >= 0)
        {
          value = quoteEscapeSequence(quotes);
          __GENERATED_PEG__Memeoize_Res__quoteEscapeSequence__ = value;
        }
        else if (__GENERATED_PEG__MaxRollback___quoteEscapeSequence__ < pos)
        {
          __GENERATED_PEG__MaxRollback___quoteEscapeSequence__ = pos;
        }
      }

      // The character run is tried only when the doubled quote failed. Because the run stops at
      // any '"', the two alternatives never overlap, and a single '"' matches neither, which is
      // what ends the verbatim body.
      if (newPos < 0)
      {
        if (__GENERATED_PEG__Memeoize_Pos__verbatimStringLiteralCharacterSequence__ == pos)
        {
          if (__GENERATED_PEG__Memeoize_End__verbatimStringLiteralCharacterSequence__ >= 0)
          {
            value = __GENERATED_PEG__Memeoize_Res__verbatimStringLiteralCharacterSequence__;
          }
          newPos = __GENERATED_PEG__Memeoize_End__verbatimStringLiteralCharacterSequence__;
        }
        else
        {
          __GENERATED_PEG__Memeoize_Pos__verbatimStringLiteralCharacterSequence__ = pos;
          int count = 0;
          int current = pos;
          // Stops at the first '"' or at end of text. Every other character, line breaks included,
          // is consumed.
          while (current < text.Length && text[current] != '"')
          {
            ++count;
            ++current;
          }
          // At least one character is required. A zero-length success would let the caller's
          // while(true) loop repeat at the same index forever.
          newPos = count >= 1 ? current : -1;
          NToken characters = default(NToken);
          if (newPos >= 0)
          {
            characters = new NToken(pos, newPos);
          }
          __GENERATED_PEG__Memeoize_Pos__verbatimStringLiteralCharacterSequence__ = pos;
          __GENERATED_PEG__Memeoize_End__verbatimStringLiteralCharacterSequence__ = newPos;
          if (newPos >= 0)
          {
            value = verbatimStringLiteralCharacterSequence(characters);
            __GENERATED_PEG__Memeoize_Res__verbatimStringLiteralCharacterSequence__ = value;
          }
          else if (__GENERATED_PEG__MaxRollback___verbatimStringLiteralCharacterSequence__ < pos)
          {
            __GENERATED_PEG__MaxRollback___verbatimStringLiteralCharacterSequence__ = pos;
          }
        }
      }

      // Pos is rewritten here for the same consistency reason as in the other rules.
      __GENERATED_PEG__Memeoize_Pos__verbatimStringLiteralPart__ = pos;
      __GENERATED_PEG__Memeoize_End__verbatimStringLiteralPart__ = newPos;
      if (newPos >= 0)
      {
        // Whichever alternative matched, its string goes through verbatimStringLiteralPart, so the
        // caller gets one string per piece.
        result = verbatimStringLiteralPart(value);
        __GENERATED_PEG__Memeoize_Res__verbatimStringLiteralPart__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___verbatimStringLiteralPart__ < pos)
      {
        __GENERATED_PEG__MaxRollback___verbatimStringLiteralPart__ = pos;
      }
      return newPos;
    }

    /// <summary>
    /// Matches '@"', then verbatim parts, then '"'. Take the text @"ab""c" (indexes 0–7): the
    /// prefix ends at 2, and the parts end at 4 ("ab"), 6 (the doubled quote) and 7 ("c"). At 7
    /// both alternatives fail, so the '"' there closes the literal and 8 is returned.
    /// </summary>
    private int __GENERATED_PEG__RULE__verbatimStringLiteral__(int pos, ref Literal result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__verbatimStringLiteral__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__verbatimStringLiteral__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__verbatimStringLiteral__;
        }
        return __GENERATED_PEG__Memeoize_End__verbatimStringLiteral__;
      }
      __GENERATED_PEG__Memeoize_Pos__verbatimStringLiteral__ = pos;

      NToken openQuote = default(NToken);
      List<string> parts = null;
      NToken closeQuote = default(NToken);

      // The prefix is two characters, so pos+1 must be in range before either character is
      // compared.
      int newPos = (pos + 1 < text.Length && text[pos] == '@' && text[pos + 1] == '"') ? pos + 2 : -1; // '@"'
      if (newPos >= 0)
      {
        openQuote = new NToken(pos, newPos);
        parts = new List<string>();
        string part = null;
        int current = newPos;
        while (true)
        {
          int next = __GENERATED_PEG__RULE__verbatimStringLiteralPart__(current, ref part, text);
          if (next < 0)
            break;
          parts.Add(part);
          current = next;
        }
        // Only a single '"' can end the body. A doubled one was already taken as a part.
        newPos = (current < text.Length && text[current] == '"') ? current + 1 : -1; // '"'
        if (newPos >= 0)
        {
          closeQuote = new NToken(current, newPos);
        }
      }

      __GENERATED_PEG__Memeoize_Pos__verbatimStringLiteral__ = pos;
      __GENERATED_PEG__Memeoize_End__verbatimStringLiteral__ = newPos;
      if (newPos >= 0)
      {
        result = verbatimStringLiteral(openQuote, parts, closeQuote);
        // The location spans from the '@' through the closing quote.
        result.Location = new Location(_parsingSource, openQuote.StartPos, closeQuote.EndPos);
        __GENERATED_PEG__Memeoize_Res__verbatimStringLiteral__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___verbatimStringLiteral__ < pos)
      {
        __GENERATED_PEG__MaxRollback___verbatimStringLiteral__ = pos;
      }
      return newPos;
    }

    /// <summary>
    /// Ordered choice of the regular and verbatim forms, followed by rule s from the literal's end.
    /// </summary>
    private int __GENERATED_PEG__RULE__stringLiteral__(int pos, ref Literal result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__stringLiteral__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__stringLiteral__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__stringLiteral__;
        }
        return __GENERATED_PEG__Memeoize_End__stringLiteral__;
      }
      __GENERATED_PEG__Memeoize_Pos__stringLiteral__ = pos;

      Literal value = null;
      // The two forms cannot both match at one index, since one needs '"' there and the other '@'.
      // The order only decides which is tried first.
      int newPos = __GENERATED_PEG__RULE__regularStringLiteral__(pos, ref value, text);
      if (newPos < 0)
        newPos = __GENERATED_PEG__RULE__verbatimStringLiteral__(pos, ref value, text);
      // s runs only after a literal matched. If s fails, the whole rule fails.
      if (newPos >= 0)
        newPos = __GENERATED_PEG__RULE__s__(newPos, text);

      __GENERATED_PEG__Memeoize_Pos__stringLiteral__ = pos;
      __GENERATED_PEG__Memeoize_End__stringLiteral__ = newPos;
      if (newPos >= 0)
      {
        result = stringLiteral(value);
        // The location comes from the inner literal, so whatever s consumed is counted in the
        // returned index but not in the location.
        result.Location = new Location(_parsingSource, value.StartPos, value.EndPos);
        __GENERATED_PEG__Memeoize_Res__stringLiteral__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___stringLiteral__ < pos)
      {
        __GENERATED_PEG__MaxRollback___stringLiteral__ = pos;
      }
      return newPos;
    }

    /// <summary>
    /// Ordered choice over six literal kinds. The first alternative that succeeds wins, and later
    /// ones are not tried.
    /// </summary>
    private int __GENERATED_PEG__RULE__literal__(int pos, ref Literal result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__literal__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__literal__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__literal__;
        }
        return __GENERATED_PEG__Memeoize_End__literal__;
      }
      __GENERATED_PEG__Memeoize_Pos__literal__ = pos;

      Literal value = null;
      int newPos = __GENERATED_PEG__RULE__booleanLiteral__(pos, ref value, text);
      if (newPos < 0)
        newPos = __GENERATED_PEG__RULE__nullLiteral__(pos, ref value, text);
      if (newPos < 0)
        newPos = __GENERATED_PEG__RULE__realLiteral__(pos, ref value, text);
      if (newPos < 0)
        newPos = __GENERATED_PEG__RULE__integerLiteral__(pos, ref value, text);
      if (newPos < 0)
        newPos = __GENERATED_PEG__RULE__characterLiteral__(pos, ref value, text);
      if (newPos < 0)
        newPos = __GENERATED_PEG__RULE__stringLiteral__(pos, ref value, text);

      __GENERATED_PEG__Memeoize_Pos__literal__ = pos;
      __GENERATED_PEG__Memeoize_End__literal__ = newPos;
      if (newPos >= 0)
      {
        // value is whichever alternative succeeded. It is wrapped through literal(value), and its
        // span is copied.
        result = literal(value);
        result.Location = new Location(_parsingSource, value.StartPos, value.EndPos);
        __GENERATED_PEG__Memeoize_Res__literal__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___literal__ < pos)
      {
        __GENERATED_PEG__MaxRollback___literal__ = pos;
      }
      return newPos;
    }

    /// <summary>
    /// Wraps a literal as an Expr, consuming exactly what literal consumed.
    /// </summary>
    private int __GENERATED_PEG__RULE__literalExpression__(int pos, ref Expr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__literalExpression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__literalExpression__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__literalExpression__;
        }
        return __GENERATED_PEG__Memeoize_End__literalExpression__;
      }
      __GENERATED_PEG__Memeoize_Pos__literalExpression__ = pos;

      Literal value = null;
      int newPos = __GENERATED_PEG__RULE__literal__(pos, ref value, text);
      __GENERATED_PEG__Memeoize_Pos__literalExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__literalExpression__ = newPos;
      if (newPos >= 0)
      {
        result = literalExpression(value);
        result.Location = new Location(_parsingSource, value.StartPos, value.EndPos);
        __GENERATED_PEG__Memeoize_Res__literalExpression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___literalExpression__ < pos)
      {
        __GENERATED_PEG__MaxRollback___literalExpression__ = pos;
      }
      return newPos;
    }

    /// <summary>
    /// Matches '(', s, an expression, ')' and s in sequence. Any step failing makes the whole rule
    /// fail.
    /// </summary>
    private int __GENERATED_PEG__RULE__parenthesizedExpression__(int pos, ref Expr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__parenthesizedExpression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__parenthesizedExpression__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__parenthesizedExpression__;
        }
        return __GENERATED_PEG__Memeoize_End__parenthesizedExpression__;
      }
      __GENERATED_PEG__Memeoize_Pos__parenthesizedExpression__ = pos;

      NToken openParen = default(NToken);
      Expr inner = null;
      NToken closeParen = default(NToken);

      int newPos = (pos < text.Length && text[pos] == '(') ? pos + 1 : -1; // '('
      if (newPos >= 0)
      {
        openParen = new NToken(pos, newPos);
        newPos = __GENERATED_PEG__RULE__s__(newPos, text);
        if (newPos >= 0)
          newPos = __GENERATED_PEG__RULE__expression__(newPos, ref inner, text);
        if (newPos >= 0)
        {
          int afterExpression = newPos;
          // ')' must sit exactly at the index the expression returned. Nothing between them is
          // skipped here.
          newPos = (afterExpression < text.Length && text[afterExpression] == ')') ? afterExpression + 1 : -1; // ')'
          if (newPos >= 0)
          {
            closeParen = new NToken(afterExpression, newPos);
            newPos = __GENERATED_PEG__RULE__s__(newPos, text);
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__parenthesizedExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__parenthesizedExpression__ = newPos;
      if (newPos >= 0)
      {
        result = parenthesizedExpression(openParen, inner, closeParen);
        // The location covers '(' through ')' and leaves out what the final s consumed.
        result.Location = new Location(_parsingSource, openParen.StartPos, closeParen.EndPos);
        __GENERATED_PEG__Memeoize_Res__parenthesizedExpression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___parenthesizedExpression__ < pos)
      {
        __GENERATED_PEG__MaxRollback___parenthesizedExpression__ = pos;
      }
      return newPos;
    }

    /// <summary>
    /// Matches the four letters "this" exactly, then rule S must also succeed at the index after
    /// them.
    /// </summary>
    private int __GENERATED_PEG__RULE__thisAccess__(int pos, ref Expr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__thisAccess__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__thisAccess__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__thisAccess__;
        }
        return __GENERATED_PEG__Memeoize_End__thisAccess__;
      }
      __GENERATED_PEG__Memeoize_Pos__thisAccess__ = pos;

      NToken keyword = default(NToken);
      // pos+3 < text.Length ensures all four indexes are valid before any comparison.
      int newPos = (pos + 3 < text.Length && text[pos] == 't' && text[pos + 1] == 'h' && text[pos + 2] == 'i' && text[pos + 3] == 's') ? pos + 4 : -1; // "this"
      if (newPos >= 0)
      {
        keyword = new NToken(pos, newPos);
        newPos = __GENERATED_PEG__RULE__S__(newPos, text);
      }

      __GENERATED_PEG__Memeoize_Pos__thisAccess__ = pos;
      __GENERATED_PEG__Memeoize_End__thisAccess__ = newPos;
      if (newPos >= 0)
      {
        result = thisAccess(keyword);
        // The location covers only the keyword, not what S consumed.
        result.Location = new Location(_parsingSource, keyword.StartPos, keyword.EndPos);
        __GENERATED_PEG__Memeoize_Res__thisAccess__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___thisAccess__ < pos)
      {
        __GENERATED_PEG__MaxRollback___thisAccess__ = pos;
      }
      return newPos;
    }

    /// <summary>
    /// Same shape as thisAccess, for the letters "base".
    /// </summary>
    private int __GENERATED_PEG__RULE__baseAccess__(int pos, ref Expr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__baseAccess__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__baseAccess__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__baseAccess__;
        }
        return __GENERATED_PEG__Memeoize_End__baseAccess__;
      }
      __GENERATED_PEG__Memeoize_Pos__baseAccess__ = pos;

      NToken keyword = default(NToken);
      int newPos = (pos + 3 < text.Length && text[pos] == 'b' && text[pos + 1] == 'a' && text[pos + 2] == 's' && text[pos + 3] == 'e') ? pos + 4 : -1; // "base"
      if (newPos >= 0)
      {
        keyword = new NToken(pos, newPos);
        newPos = __GENERATED_PEG__RULE__S__(newPos, text);
      }

      __GENERATED_PEG__Memeoize_Pos__baseAccess__ = pos;
      __GENERATED_PEG__Memeoize_End__baseAccess__ = newPos;
      if (newPos >= 0)
      {
        result = baseAccess(keyword);
        result.Location = new Location(_parsingSource, keyword.StartPos, keyword.EndPos);
        __GENERATED_PEG__Memeoize_Res__baseAccess__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___baseAccess__ < pos)
      {
        __GENERATED_PEG__MaxRollback___baseAccess__ = pos;
      }
      return newPos;
    }

    /// <summary>
    /// Wraps a predefinedType match as an access expression, with the same extent and location.
    /// </summary>
    private int __GENERATED_PEG__RULE__predefinedAccess__(int pos, ref Expr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__predefinedAccess__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__predefinedAccess__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__predefinedAccess__;
        }
        return __GENERATED_PEG__Memeoize_End__predefinedAccess__;
      }
      __GENERATED_PEG__Memeoize_Pos__predefinedAccess__ = pos;

      Expr type = null;
      int newPos = __GENERATED_PEG__RULE__predefinedType__(pos, ref type, text);
      __GENERATED_PEG__Memeoize_Pos__predefinedAccess__ = pos;
      __GENERATED_PEG__Memeoize_End__predefinedAccess__ = newPos;
      if (newPos >= 0)
      {
        result = predefinedAccess(type);
        result.Location = new Location(_parsingSource, type.StartPos, type.EndPos);
        __GENERATED_PEG__Memeoize_Res__predefinedAccess__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___predefinedAccess__ < pos)
      {
        __GENERATED_PEG__MaxRollback___predefinedAccess__ = pos;
      }
      return newPos;
    }

    /// <summary>
    /// Matches a non-array type, '(' and s, an optional argument list, ')' and s, then an optional
    /// complex initializer.
    /// </summary>
    private int __GENERATED_PEG__RULE__newObject_1__(int pos, ref Expr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__newObject_1__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__newObject_1__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__newObject_1__;
        }
        return __GENERATED_PEG__Memeoize_End__newObject_1__;
      }
      __GENERATED_PEG__Memeoize_Pos__newObject_1__ = pos;

      Expr type = null;
      NToken openParen = default(NToken);
      option<list<FunctionArgument>> arguments = null;
      NToken closeParen = default(NToken);
      option<VariableInitializer> initializer = null;

      int newPos = __GENERATED_PEG__RULE__anyNonArrayType__(pos, ref type, text);
      if (newPos >= 0)
      {
        int afterType = newPos;
        // '(' must directly follow where anyNonArrayType stopped. Without it the rule fails and
        // the optional parts are never tried.
        newPos = (afterType < text.Length && text[afterType] == '(') ? afterType + 1 : -1; // '('
        if (newPos >= 0)
        {
          openParen = new NToken(afterType, newPos);
          newPos = __GENERATED_PEG__RULE__s__(newPos, text);
        }
        if (newPos >= 0)
        {
          list<FunctionArgument> argumentList = null;
          // The argument list is optional. On failure arguments becomes None and newPos stays
          // where s left it, so an empty pair of parentheses still matches.
          int afterArguments = __GENERATED_PEG__RULE__argumentList__(newPos, ref argumentList, text);
          if (afterArguments >= 0)
          {
            arguments = new option<list<FunctionArgument>>.Some(argumentList);
            newPos = afterArguments;
          }
          else
          {
            arguments = option<list<FunctionArgument>>.None._N_constant_object;
          }

          int beforeClose = newPos;
          // The closing ')' is required whether or not arguments were found.
          newPos = (beforeClose < text.Length && text[beforeClose] == ')') ? beforeClose + 1 : -1; // ')'
          if (newPos >= 0)
          {
            closeParen = new NToken(beforeClose, newPos);
            newPos = __GENERATED_PEG__RULE__s__(newPos, text);
          }
          if (newPos >= 0)
          {
            VariableInitializer initializerValue = null;
            // The initializer is optional. On failure newPos stays just after ')' and its s.
            int afterInitializer = __GENERATED_PEG__RULE__complexInitializer__(newPos, ref initializerValue, text);
            if (afterInitializer >= 0)
            {
              initializer = new option<VariableInitializer>.Some(initializerValue);
              newPos = afterInitializer;
            }
            else
            {
              initializer = option<VariableInitializer>.None._N_constant_object;
            }
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__newObject_1__ = pos;
      __GENERATED_PEG__Memeoize_End__newObject_1__ = newPos;
      if (newPos >= 0)
      {
        result = newObject_1(type, openParen, arguments, closeParen, initializer);
        // The location ends at newPos rather than at ')', so it includes the trailing s and any
        // initializer, unlike parenthesizedExpression.
        result.Location = new Location(_parsingSource, type.StartPos, newPos);
        __GENERATED_PEG__Memeoize_Res__newObject_1__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___newObject_1__ < pos)
      {
        __GENERATED_PEG__MaxRollback___newObject_1__ = pos;
      }
      return newPos;
    }

    /// <summary>
    /// Matches one expression, then zero or more comma–s–expression groups, and returns them as a
    /// list. No Location is set, since the result is a list rather than a node.
    /// </summary>
    private int __GENERATED_PEG__RULE__expressionList__(int pos, ref list<Expr> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__expressionList__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__expressionList__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__expressionList__;
        }
        return __GENERATED_PEG__Memeoize_End__expressionList__;
      }
      __GENERATED_PEG__Memeoize_Pos__expressionList__ = pos;

      Expr first = null;
      List<Tuple<NToken, Expr>> rest = null;

      int newPos = __GENERATED_PEG__RULE__expression__(pos, ref first, text);
      if (newPos >= 0)
      {
        rest = new List<Tuple<NToken, Expr>>();
        NToken comma = default(NToken);
        Expr item = null;
        while (true)
        {
          // Each attempt starts from newPos, which advances only after a whole
          // comma-plus-expression group has matched.
          int next = (newPos < text.Length && text[newPos] == ',') ? newPos + 1 : -1; // ','
          if (next >= 0)
          {
            comma = new NToken(newPos, next);
            next = __GENERATED_PEG__RULE__s__(next, text);
          }
          if (next >= 0)
            next = __GENERATED_PEG__RULE__expression__(next, ref item, text);
          // If a comma has no expression after it, the loop breaks with newPos still before that
          // comma. In "a, b," the trailing comma is left for the caller.
          if (next < 0)
            break;
          // Each comma token is kept together with the expression that follows it.
          rest.Add(new Tuple<NToken, Expr>(comma, item));
          newPos = next;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__expressionList__ = pos;
      __GENERATED_PEG__Memeoize_End__expressionList__ = newPos;
      if (newPos >= 0)
      {
        result = expressionList(first, rest);
        __GENERATED_PEG__Memeoize_Res__expressionList__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___expressionList__ < pos)
      {
        __GENERATED_PEG__MaxRollback___expressionList__ = pos;
      }
      return newPos;
    }

    /// <summary>
    /// Matches a non-array type, '[' and s, a required size list, ']' and s, any number of rank
    /// specifiers, then an optional complex initializer.
    /// </summary>
    private int __GENERATED_PEG__RULE__newArray_1__(int pos, ref Expr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__newArray_1__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__newArray_1__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__newArray_1__;
        }
        return __GENERATED_PEG__Memeoize_End__newArray_1__;
      }
      __GENERATED_PEG__Memeoize_Pos__newArray_1__ = pos;

      Expr type = null;
      NToken openBracket = default(NToken);
      list<Expr> sizes = null;
      NToken closeBracket = default(NToken);
      List<TypeSpecifier> rankSpecifiers = null;
      option<VariableInitializer> initializer = null;

      int newPos = __GENERATED_PEG__RULE__anyNonArrayType__(pos, ref type, text);
      if (newPos >= 0)
      {
        int afterType = newPos;
        newPos = (afterType < text.Length && text[afterType] == '[') ? afterType + 1 : -1; // '['
        if (newPos >= 0)
        {
          openBracket = new NToken(afterType, newPos);
          newPos = __GENERATED_PEG__RULE__s__(newPos, text);
        }
        if (newPos >= 0)
          newPos = __GENERATED_PEG__RULE__expressionList__(newPos, ref sizes, text);
        if (newPos >= 0)
        {
          int beforeClose = newPos;
          newPos = (beforeClose < text.Length && text[beforeClose] == ']') ? beforeClose + 1 : -1; // ']'
          if (newPos >= 0)
          {
            closeBracket = new NToken(beforeClose, newPos);
            newPos = __GENERATED_PEG__RULE__s__(newPos, text);
          }
          if (newPos >= 0)
          {
            rankSpecifiers = new List<TypeSpecifier>();
            TypeSpecifier rank = null;
            // Rank specifiers repeat until one fails. Zero is allowed, and each success advances
            // newPos.
            while (true)
            {
              int next = __GENERATED_PEG__RULE__rankSpecifier__(newPos, ref rank, text);
              if (next < 0)
                break;
              rankSpecifiers.Add(rank);
              newPos = next;
            }

            VariableInitializer initializerValue = null;
            // The initializer is tried after all rank specifiers. On failure newPos stays after
            // the last one.
            int afterInitializer = __GENERATED_PEG__RULE__complexInitializer__(newPos, ref initializerValue, text);
            if (afterInitializer >= 0)
            {
              initializer = new option<VariableInitializer>.Some(initializerValue);
              newPos = afterInitializer;
            }
            else
            {
              initializer = option<VariableInitializer>.None._N_constant_object;
            }
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__newArray_1__ = pos;
      __GENERATED_PEG__Memeoize_End__newArray_1__ = newPos;
      if (newPos >= 0)
      {
        result = newArray_1(type, openBracket, sizes, closeBracket, rankSpecifiers, initializer);
        // As in newObject_1, the location runs from the type's start to the final index, including
        // ranks and initializer.
        result.Location = new Location(_parsingSource, type.StartPos, newPos);
        __GENERATED_PEG__Memeoize_Res__newArray_1__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___newArray_1__ < pos)
      {
        __GENERATED_PEG__MaxRollback___newArray_1__ = pos;
      }
      return newPos;
    }
  }
}
