/*
 * Parses prefix expressions, casts, binary and type-testing operators and lambda expressions into
 * tree values for the C# parser. Each method takes a start position and returns either the end
 * position or -1, and writes result only on success. Each keeps a one-entry memo of position, end
 * and result, so a repeated call at the same position returns at once, and a remembered failure
 * returns -1 again. On failure each method raises its MaxRollback field to the failed position.
 * prefixExpression collects operators and casts before calling postfixExpression, while
 * lambdaExpression chains a signature (explicit, then implicit), "=>" and a body (expression, then
 * block).
 */
using System.Collections.Generic;
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    // prefixExpression, lambdaExpression and anonymousFunctionBody* are re-entered at other
    // positions while they run ("-(-x)", a lambda in a lambda's body), and a nested run leaves its
    // own position in the memo: so each stores pos again with its end and result, or a later call
    // at the nested position would replay this run's end.

    #region prefixOperator: Identifier = ('!' / "++" / '+' / "--" / '-' / '~' / '&' !'&' / '*') s;
    /// <summary>
    /// The same text as the recognizer form in Parser.Recognizers.LambdasAndCasts.cs: "++" and
    /// "--" before '+' and '-', and a '&amp;' only when no second '&amp;' follows it.
    /// </summary>
    private int __GENERATED_PEG__RULE__prefixOperator__(int pos, ref Identifier result, string text)
    {
      // The memo holds one position per rule: a call at the stored position returns the stored
      // end, and gives back the stored result only when that end is not -1, so a remembered
      // failure leaves the caller's result as it was.
      if (__GENERATED_PEG__Memeoize_Pos__prefixOperator__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__prefixOperator__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__prefixOperator__;
        return __GENERATED_PEG__Memeoize_End__prefixOperator__;
      }

      __GENERATED_PEG__Memeoize_Pos__prefixOperator__ = pos;
      NToken op = default(NToken);
      // '\0' stands for "past the end", so looking at the last character or beyond fails the
      // switch instead of indexing out of range.
      char current = pos < text.Length ? text[pos] : '\0';
      char following = pos + 1 < text.Length ? text[pos + 1] : '\0';
      int opEnd;
      switch (current)
      {
        case '!':
        case '~':
        case '*':
          opEnd = pos + 1;
          break;
        case '+':
        case '-':
          // "++x" reads "++" as one operator and "+x" reads one '+'; "+ +x" gives two separate '+'
          // prefixes, because the white space after the first one is consumed by s.
          opEnd = following == current ? pos + 2 : pos + 1;
          break;
        case '&':
          // For "&&x" the rule fails outright and consumes nothing, while "&x" reads a
          // one-character '&'.
          opEnd = following == '&' ? -1 : pos + 1;
          break;
        default:
          opEnd = -1;
          break;
      }
      if (opEnd >= 0)
        op = new NToken(pos, opEnd);
      // s is only called after an operator was found; its white space counts in the returned end
      // but not in the token.
      int end = opEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(opEnd, text);

      __GENERATED_PEG__Memeoize_Pos__prefixOperator__ = pos;
      __GENERATED_PEG__Memeoize_End__prefixOperator__ = end;
      if (end >= 0)
      {
        // The Location covers only the operator characters: for "- x" at 0 the token is 0..1 while
        // the returned end is 2.
        result = prefixOperator(op);
        result.Location = new Location(_parsingSource, op.StartPos, op.EndPos);
        __GENERATED_PEG__Memeoize_Res__prefixOperator__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___prefixOperator__ < pos)
        __GENERATED_PEG__MaxRollback___prefixOperator__ = pos;
      return end;
    }
    #endregion

    #region castOperator: VToken[Expr] = '(' s (castSuffix_1 / castSuffix_2 / castSuffix_3);
    /// <summary>
    /// Whether and where a cast ends (with castSuffix_3's look-ahead at its operand) is what the
    /// recognizer form in Parser.Recognizers.LambdasAndCasts.cs says. In each of the three forms,
    /// predefinedType ")", anyTypeWithSpecifier ")" and anyType ")", the type is exactly what
    /// anyType reads from the same place, so anyType's value form gives the type.
    /// </summary>
    private int __GENERATED_PEG__RULE__castOperator__(int pos, ref VToken<Expr> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__castOperator__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__castOperator__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__castOperator__;
        return __GENERATED_PEG__Memeoize_End__castOperator__;
      }

      __GENERATED_PEG__Memeoize_Pos__castOperator__ = pos;
      NToken openParen = default(NToken);
      Expr type = null;
      NToken closeParen = default(NToken);
      // This two-argument overload is the recognizer, which decides whether a cast starts here and
      // where it ends, including whatever castSuffix reads after ')'. The type is re-read for its
      // value only after the recognizer succeeds.
      int end = __GENERATED_PEG__RULE__castOperator__(pos, text);
      if (end >= 0)
      {
        openParen = new NToken(pos, pos + 1);
        // The recognizer matched, so '(' is at pos, and the type starts after the white space that
        // follows it.
        int typeStart = __GENERATED_PEG__RULE__s__(pos + 1, text);
        int typeEnd = typeStart < 0 ? -1 : __GENERATED_PEG__RULE__anyType__(typeStart, ref type, text);
        // The value form must stop exactly on ')': if anyType ends anywhere else, the whole cast
        // fails here even though the recognizer accepted it. Example: "(int) x" at 0 reads the
        // type from 1, closeParen is 4..5, and end is the recognizer's end.
        if (typeEnd >= 0 && typeEnd < text.Length && text[typeEnd] == ')')
          closeParen = new NToken(typeEnd, typeEnd + 1);
        else
          end = -1;
      }

      __GENERATED_PEG__Memeoize_Pos__castOperator__ = pos;
      __GENERATED_PEG__Memeoize_End__castOperator__ = end;
      if (end >= 0)
      {
        // end is still the recognizer's end, which reaches past ')', while the tokens only cover
        // '(' and ')'.
        result = castOperator(openParen, type, closeParen);
        // The span is "(type)", without the white space after it.
        result.Location = new Location(_parsingSource, openParen.StartPos, closeParen.EndPos);
        __GENERATED_PEG__Memeoize_Res__castOperator__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___castOperator__ < pos)
        __GENERATED_PEG__MaxRollback___castOperator__ = pos;
      return end;
    }
    #endregion

    #region prefixExpression: Expr = (prefixOperator / castOperator)* postfixExpression;
    private int __GENERATED_PEG__RULE__prefixExpression__(int pos, ref Expr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__prefixExpression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__prefixExpression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__prefixExpression__;
        return __GENERATED_PEG__Memeoize_End__prefixExpression__;
      }

      __GENERATED_PEG__Memeoize_Pos__prefixExpression__ = pos;
      // Each prefix is an operator (Identifier) or a cast (VToken of its type), in source order.
      List<Located> prefixes = new List<Located>();
      Expr operand = null;
      int current = pos;
      // At each position an operator is tried before a cast, and the loop stops at the first
      // position where neither matches. Trace "-(int)x": '-' at 0 gives 1; at 1 '(' is no operator
      // and the cast gives 6; at 6 both fail, so postfixExpression reads "x".
      while (true)
      {
        Identifier op = null;
        int next = __GENERATED_PEG__RULE__prefixOperator__(current, ref op, text);
        if (next >= 0)
          prefixes.Add(op);
        else
        {
          VToken<Expr> cast = null;
          next = __GENERATED_PEG__RULE__castOperator__(current, ref cast, text);
          if (next >= 0)
            prefixes.Add(cast);
        }
        // next is -1 only when both alternatives failed, so current stays at the last prefix's
        // end, which is where the operand must begin.
        if (next < 0)
          break;
        current = next;
      }
      // As in the recognizer, the loop never gives back a prefix: when no operand follows the
      // prefixes, the whole rule fails.
      int end = __GENERATED_PEG__RULE__postfixExpression__(current, ref operand, text);

      __GENERATED_PEG__Memeoize_Pos__prefixExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__prefixExpression__ = end;
      if (end >= 0)
      {
        // With no prefixes the action still gets an empty list together with the operand.
        result = prefixExpression(prefixes, operand);
        // The span starts at pos, which is the first prefix or the operand itself, and ends at the
        // operand's own end rather than at the rule's end.
        result.Location = new Location(_parsingSource, pos, operand.EndPos);
        __GENERATED_PEG__Memeoize_Res__prefixExpression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___prefixExpression__ < pos)
        __GENERATED_PEG__MaxRollback___prefixExpression__ = pos;
      return end;
    }
    #endregion

    #region binaryOperator: Tuple[Identifier, int, int] = ("!=" / '%' / '&' '&'? / '*' / '+' / '-' / '/' / '<' ('<' / '=')? / "==" / '>' ('=' / '>')? / "??" / '^' / '|' '|'?) s;
    /// <summary>
    /// The same text as the recognizer form in Parser.Recognizers.Operators.cs: the longest of the
    /// operators that share a first character. A '=' after the operator ("+=", "&lt;&lt;=") is left to the
    /// operand that must follow, which cannot start with it, so that an assignment ends the loop
    /// of binaryOperatorExpression. The result is the operator with its precedence and
    /// associativity (see binaryOperator in Parser.Actions.Expressions.cs).
    /// </summary>
    private int __GENERATED_PEG__RULE__binaryOperator__(int pos, ref Tuple<Identifier, int, int> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__binaryOperator__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__binaryOperator__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__binaryOperator__;
        return __GENERATED_PEG__Memeoize_End__binaryOperator__;
      }

      __GENERATED_PEG__Memeoize_Pos__binaryOperator__ = pos;
      NToken op = default(NToken);
      // As in prefixOperator, '\0' marks the end of the text, so a one-character tail is handled
      // without indexing past it.
      char current = pos < text.Length ? text[pos] : '\0';
      char following = pos + 1 < text.Length ? text[pos + 1] : '\0';
      int opEnd;
      switch (current)
      {
        case '!':
        case '=':
          // Only "==" and "!=": a lone '=' or '!' fails, and so does "=>", so neither an
          // assignment like "x = y" nor a lambda arrow is read as a binary operator.
          opEnd = following == '=' ? pos + 2 : -1;
          break;
        case '?':
          // Only "??": a single '?', as in a conditional expression, fails here and ends the
          // operator loop.
          opEnd = following == '?' ? pos + 2 : -1;
          break;
        case '&':
        case '|':
          // "&&" and "||" are taken whole, so "a && b" never reads as two '&' operators.
          opEnd = following == current ? pos + 2 : pos + 1;
          break;
        case '<':
          // "<", "<<" or "<=": "a <= b" reads "<=" and "a << 2" reads "<<", while "a <<= 2" reads
          // "<<" and leaves the '='.
          opEnd = following == '<' || following == '=' ? pos + 2 : pos + 1;
          break;
        case '>':
          // Mirrors '<': ">", ">=" or ">>", decided by the single character that follows.
          opEnd = following == '=' || following == '>' ? pos + 2 : pos + 1;
          break;
        case '%':
        case '*':
        case '+':
        case '-':
        case '/':
        case '^':
          // These operators are a single character each; a following '=' is not part of them.
          opEnd = pos + 1;
          break;
        default:
          opEnd = -1;
          break;
      }
      if (opEnd >= 0)
        op = new NToken(pos, opEnd);
      int end = opEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(opEnd, text);

      __GENERATED_PEG__Memeoize_Pos__binaryOperator__ = pos;
      __GENERATED_PEG__Memeoize_End__binaryOperator__ = end;
      if (end >= 0)
      {
        // The value is a tuple, not a Located node, so no Location is set; precedence and
        // associativity come from the action.
        result = binaryOperator(op);
        __GENERATED_PEG__Memeoize_Res__binaryOperator__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___binaryOperator__ < pos)
        __GENERATED_PEG__MaxRollback___binaryOperator__ = pos;
      return end;
    }
    #endregion

    #region typeTestingOperator: Tuple[Identifier, int, int] = ("as" / "is") S;
    private int __GENERATED_PEG__RULE__typeTestingOperator__(int pos, ref Tuple<Identifier, int, int> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__typeTestingOperator__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeTestingOperator__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeTestingOperator__;
        return __GENERATED_PEG__Memeoize_End__typeTestingOperator__;
      }

      __GENERATED_PEG__Memeoize_Pos__typeTestingOperator__ = pos;
      NToken keyword = default(NToken);
      // Both characters must exist in the text, so "a" at the very end fails, and only the exact
      // lower-case keywords are matched.
      int keywordEnd = pos + 1 < text.Length && (text[pos] == 'a' && text[pos + 1] == 's' || text[pos] == 'i' && text[pos + 1] == 's') ? pos + 2 : -1;
      if (keywordEnd >= 0)
        keyword = new NToken(pos, keywordEnd);
      // S: "as" and "is" are keywords, so "ask" or "isValid" is not one of them.
      int end = keywordEnd < 0 ? -1 : __GENERATED_PEG__RULE__S__(keywordEnd, text);

      __GENERATED_PEG__Memeoize_Pos__typeTestingOperator__ = pos;
      __GENERATED_PEG__Memeoize_End__typeTestingOperator__ = end;
      if (end >= 0)
      {
        // As with binaryOperator, the tuple result gets no Location.
        result = typeTestingOperator(keyword);
        __GENERATED_PEG__Memeoize_Res__typeTestingOperator__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeTestingOperator__ < pos)
        __GENERATED_PEG__MaxRollback___typeTestingOperator__ = pos;
      return end;
    }
    #endregion

    #region explicitAnonymousFunctionSignature: list[FormalParameter] = '(' s explicitAnonymousFunctionParameterList? ')' s;
    private int __GENERATED_PEG__RULE__explicitAnonymousFunctionSignature__(int pos, ref list<FormalParameter> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__explicitAnonymousFunctionSignature__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__explicitAnonymousFunctionSignature__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__explicitAnonymousFunctionSignature__;
        return __GENERATED_PEG__Memeoize_End__explicitAnonymousFunctionSignature__;
      }

      __GENERATED_PEG__Memeoize_Pos__explicitAnonymousFunctionSignature__ = pos;
      NToken openParen = default(NToken);
      option<list<FormalParameter>> parameters = null;
      NToken closeParen = default(NToken);
      int end = -1;
      // '(' must be at pos itself; no white space is skipped before it.
      int openEnd = pos < text.Length && text[pos] == '(' ? pos + 1 : -1;
      if (openEnd >= 0)
      {
        openParen = new NToken(pos, openEnd);
        int listStart = __GENERATED_PEG__RULE__s__(openEnd, text);
        if (listStart >= 0)
        {
          list<FormalParameter> parsedList = null;
          // The list is optional: without it, ')' must follow the white space after '('.
          int listEnd = __GENERATED_PEG__RULE__explicitAnonymousFunctionParameterList__(listStart, ref parsedList, text);
          int closeStart;
          if (listEnd >= 0)
          {
            // Some wraps the parsed list; None marks an empty "()", so "() => 0" can match here
            // with no parameters.
            parameters = new option<list<FormalParameter>>.Some(parsedList);
            closeStart = listEnd;
          }
          else
          {
            parameters = option<list<FormalParameter>>.None._N_constant_object;
            closeStart = listStart;
          }
          // When the list matched, ')' must follow right where the list ended; there is no second
          // try with the list left out.
          int closeEnd = closeStart < text.Length && text[closeStart] == ')' ? closeStart + 1 : -1;
          if (closeEnd >= 0)
          {
            closeParen = new NToken(closeStart, closeEnd);
            // The end includes the white space after ')', so lambdaExpression looks for "=>"
            // exactly at the returned end.
            end = __GENERATED_PEG__RULE__s__(closeEnd, text);
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__explicitAnonymousFunctionSignature__ = pos;
      __GENERATED_PEG__Memeoize_End__explicitAnonymousFunctionSignature__ = end;
      if (end >= 0)
      {
        // A list: no Location.
        result = explicitAnonymousFunctionSignature(openParen, parameters, closeParen);
        __GENERATED_PEG__Memeoize_Res__explicitAnonymousFunctionSignature__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___explicitAnonymousFunctionSignature__ < pos)
        __GENERATED_PEG__MaxRollback___explicitAnonymousFunctionSignature__ = pos;
      return end;
    }
    #endregion

    #region implicitAnonymousFunctionParameter: FormalParameter = identifier;
    private int __GENERATED_PEG__RULE__implicitAnonymousFunctionParameter__(int pos, ref FormalParameter result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionParameter__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionParameter__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__implicitAnonymousFunctionParameter__;
        return __GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionParameter__;
      }

      __GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionParameter__ = pos;
      Identifier name = null;
      // A bare name with no type: any identifier matches.
      int end = __GENERATED_PEG__RULE__identifier__(pos, ref name, text);

      __GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionParameter__ = pos;
      __GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionParameter__ = end;
      if (end >= 0)
      {
        result = implicitAnonymousFunctionParameter(name);
        // The parameter's span is the identifier's own span.
        result.Location = new Location(_parsingSource, name.StartPos, name.EndPos);
        __GENERATED_PEG__Memeoize_Res__implicitAnonymousFunctionParameter__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___implicitAnonymousFunctionParameter__ < pos)
        __GENERATED_PEG__MaxRollback___implicitAnonymousFunctionParameter__ = pos;
      return end;
    }
    #endregion

    #region implicitAnonymousFunctionParameterList: list[FormalParameter] = implicitAnonymousFunctionParameter (',' s implicitAnonymousFunctionParameter)*;
    private int __GENERATED_PEG__RULE__implicitAnonymousFunctionParameterList__(int pos, ref list<FormalParameter> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionParameterList__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionParameterList__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__implicitAnonymousFunctionParameterList__;
        return __GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionParameterList__;
      }

      __GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionParameterList__ = pos;
      FormalParameter first = null;
      List<Tuple<NToken, FormalParameter>> rest = null;
      // When the first parameter fails the whole list fails, and rest stays null.
      int end = __GENERATED_PEG__RULE__implicitAnonymousFunctionParameter__(pos, ref first, text);
      if (end >= 0)
      {
        // rest starts empty, so a single "a" gives first = a and no pairs.
        rest = new List<Tuple<NToken, FormalParameter>>();
        NToken comma = default(NToken);
        FormalParameter parameter = null;
        while (true)
        {
          // A comma with no parameter after it is left unconsumed.
          int next = end < text.Length && text[end] == ',' ? end + 1 : -1;
          // No white space is skipped before ','; the comma must sit exactly where the previous
          // parameter ended.
          if (next >= 0)
          {
            comma = new NToken(end, next);
            next = __GENERATED_PEG__RULE__s__(next, text);
          }
          if (next >= 0)
            next = __GENERATED_PEG__RULE__implicitAnonymousFunctionParameter__(next, ref parameter, text);
          // Trace "a, b, )": after "a" the comma, white space and "b" add one pair; the second
          // comma and its white space are read, but no parameter follows, so the loop breaks and
          // end stays after "b".
          if (next < 0)
            break;
          // The pair captures this pass's comma and parameter; both variables are overwritten on
          // the next pass.
          rest.Add(new Tuple<NToken, FormalParameter>(comma, parameter));
          end = next;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionParameterList__ = pos;
      __GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionParameterList__ = end;
      if (end >= 0)
      {
        // No Location here, because the result is a list.
        result = implicitAnonymousFunctionParameterList(first, rest);
        __GENERATED_PEG__Memeoize_Res__implicitAnonymousFunctionParameterList__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___implicitAnonymousFunctionParameterList__ < pos)
        __GENERATED_PEG__MaxRollback___implicitAnonymousFunctionParameterList__ = pos;
      return end;
    }
    #endregion

    #region implicitAnonymousFunctionSignature_1: list[FormalParameter] = implicitAnonymousFunctionParameter;
    private int __GENERATED_PEG__RULE__implicitAnonymousFunctionSignature_1__(int pos, ref list<FormalParameter> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionSignature_1__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionSignature_1__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__implicitAnonymousFunctionSignature_1__;
        return __GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionSignature_1__;
      }

      __GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionSignature_1__ = pos;
      FormalParameter parameter = null;
      // The form without parentheses: a single name, as in "x => x * 2".
      int end = __GENERATED_PEG__RULE__implicitAnonymousFunctionParameter__(pos, ref parameter, text);

      __GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionSignature_1__ = pos;
      __GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionSignature_1__ = end;
      if (end >= 0)
      {
        // The action turns the single parameter into a list, which is the same result type the
        // parenthesized form returns.
        result = implicitAnonymousFunctionSignature_1(parameter);
        __GENERATED_PEG__Memeoize_Res__implicitAnonymousFunctionSignature_1__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___implicitAnonymousFunctionSignature_1__ < pos)
        __GENERATED_PEG__MaxRollback___implicitAnonymousFunctionSignature_1__ = pos;
      return end;
    }
    #endregion

    #region implicitAnonymousFunctionSignature_2: list[FormalParameter] = '(' s implicitAnonymousFunctionParameterList? ')' s;
    private int __GENERATED_PEG__RULE__implicitAnonymousFunctionSignature_2__(int pos, ref list<FormalParameter> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionSignature_2__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionSignature_2__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__implicitAnonymousFunctionSignature_2__;
        return __GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionSignature_2__;
      }

      __GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionSignature_2__ = pos;
      NToken openParen = default(NToken);
      option<list<FormalParameter>> parameters = null;
      NToken closeParen = default(NToken);
      int end = -1;
      // Same shape as explicitAnonymousFunctionSignature, but the list holds untyped names, as in
      // "(a, b)".
      int openEnd = pos < text.Length && text[pos] == '(' ? pos + 1 : -1;
      if (openEnd >= 0)
      {
        openParen = new NToken(pos, openEnd);
        int listStart = __GENERATED_PEG__RULE__s__(openEnd, text);
        if (listStart >= 0)
        {
          list<FormalParameter> parsedList = null;
          // Optional like the explicit list: if it fails, ')' must follow the white space after
          // '('.
          int listEnd = __GENERATED_PEG__RULE__implicitAnonymousFunctionParameterList__(listStart, ref parsedList, text);
          int closeStart;
          if (listEnd >= 0)
          {
            parameters = new option<list<FormalParameter>>.Some(parsedList);
            closeStart = listEnd;
          }
          else
          {
            // None for an empty "()", in the same way as the explicit form.
            parameters = option<list<FormalParameter>>.None._N_constant_object;
            closeStart = listStart;
          }
          int closeEnd = closeStart < text.Length && text[closeStart] == ')' ? closeStart + 1 : -1;
          if (closeEnd >= 0)
          {
            closeParen = new NToken(closeStart, closeEnd);
            // White space after ')' is part of the end, ready for the arrow.
            end = __GENERATED_PEG__RULE__s__(closeEnd, text);
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionSignature_2__ = pos;
      __GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionSignature_2__ = end;
      if (end >= 0)
      {
        result = implicitAnonymousFunctionSignature_2(openParen, parameters, closeParen);
        __GENERATED_PEG__Memeoize_Res__implicitAnonymousFunctionSignature_2__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___implicitAnonymousFunctionSignature_2__ < pos)
        __GENERATED_PEG__MaxRollback___implicitAnonymousFunctionSignature_2__ = pos;
      return end;
    }
    #endregion

    #region implicitAnonymousFunctionSignature: list[FormalParameter] = implicitAnonymousFunctionSignature_1 / implicitAnonymousFunctionSignature_2;
    private int __GENERATED_PEG__RULE__implicitAnonymousFunctionSignature__(int pos, ref list<FormalParameter> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionSignature__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionSignature__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__implicitAnonymousFunctionSignature__;
        return __GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionSignature__;
      }

      __GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionSignature__ = pos;
      list<FormalParameter> parameters = null;
      // A lone identifier is tried first and the parenthesized list second. Since result is only
      // written on success, a failed first try leaves parameters null for the second.
      int end = __GENERATED_PEG__RULE__implicitAnonymousFunctionSignature_1__(pos, ref parameters, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__implicitAnonymousFunctionSignature_2__(pos, ref parameters, text);

      __GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionSignature__ = pos;
      __GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionSignature__ = end;
      if (end >= 0)
      {
        // Both alternatives produce the same list type, so one variable serves either branch.
        result = implicitAnonymousFunctionSignature(parameters);
        __GENERATED_PEG__Memeoize_Res__implicitAnonymousFunctionSignature__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___implicitAnonymousFunctionSignature__ < pos)
        __GENERATED_PEG__MaxRollback___implicitAnonymousFunctionSignature__ = pos;
      return end;
    }
    #endregion

    #region anonymousFunctionSignature: list[FormalParameter] = explicitAnonymousFunctionSignature / implicitAnonymousFunctionSignature;
    private int __GENERATED_PEG__RULE__anonymousFunctionSignature__(int pos, ref list<FormalParameter> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__anonymousFunctionSignature__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__anonymousFunctionSignature__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__anonymousFunctionSignature__;
        return __GENERATED_PEG__Memeoize_End__anonymousFunctionSignature__;
      }

      __GENERATED_PEG__Memeoize_Pos__anonymousFunctionSignature__ = pos;
      list<FormalParameter> parameters = null;
      // Typed parameters first: "(int x)" is explicit, while "(x)" fails there and is implicit.
      int end = __GENERATED_PEG__RULE__explicitAnonymousFunctionSignature__(pos, ref parameters, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__implicitAnonymousFunctionSignature__(pos, ref parameters, text);

      __GENERATED_PEG__Memeoize_Pos__anonymousFunctionSignature__ = pos;
      __GENERATED_PEG__Memeoize_End__anonymousFunctionSignature__ = end;
      if (end >= 0)
      {
        // Whichever form matched, the same list goes to the action, so a lambda's parameters are a
        // list in every case.
        result = anonymousFunctionSignature(parameters);
        __GENERATED_PEG__Memeoize_Res__anonymousFunctionSignature__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___anonymousFunctionSignature__ < pos)
        __GENERATED_PEG__MaxRollback___anonymousFunctionSignature__ = pos;
      return end;
    }
    #endregion

    #region anonymousFunctionBody_expression: Located = expression;
    private int __GENERATED_PEG__RULE__anonymousFunctionBody_expression__(int pos, ref Located result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__anonymousFunctionBody_expression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__anonymousFunctionBody_expression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__anonymousFunctionBody_expression__;
        return __GENERATED_PEG__Memeoize_End__anonymousFunctionBody_expression__;
      }

      __GENERATED_PEG__Memeoize_Pos__anonymousFunctionBody_expression__ = pos;
      Expr body = null;
      // Any expression can be a body, for example "x + 1" in "x => x + 1".
      int end = __GENERATED_PEG__RULE__expression__(pos, ref body, text);

      __GENERATED_PEG__Memeoize_Pos__anonymousFunctionBody_expression__ = pos;
      __GENERATED_PEG__Memeoize_End__anonymousFunctionBody_expression__ = end;
      if (end >= 0)
      {
        result = anonymousFunctionBody_expression(body);
        // The span is copied from the expression's own span.
        result.Location = new Location(_parsingSource, body.StartPos, body.EndPos);
        __GENERATED_PEG__Memeoize_Res__anonymousFunctionBody_expression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___anonymousFunctionBody_expression__ < pos)
        __GENERATED_PEG__MaxRollback___anonymousFunctionBody_expression__ = pos;
      return end;
    }
    #endregion

    #region anonymousFunctionBody_block: Located = block;
    private int __GENERATED_PEG__RULE__anonymousFunctionBody_block__(int pos, ref Located result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__anonymousFunctionBody_block__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__anonymousFunctionBody_block__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__anonymousFunctionBody_block__;
        return __GENERATED_PEG__Memeoize_End__anonymousFunctionBody_block__;
      }

      __GENERATED_PEG__Memeoize_Pos__anonymousFunctionBody_block__ = pos;
      Statement body = null;
      // A braced statement block, as in "x => { return x; }".
      int end = __GENERATED_PEG__RULE__block__(pos, ref body, text);

      __GENERATED_PEG__Memeoize_Pos__anonymousFunctionBody_block__ = pos;
      __GENERATED_PEG__Memeoize_End__anonymousFunctionBody_block__ = end;
      if (end >= 0)
      {
        result = anonymousFunctionBody_block(body);
        // The span is the block statement's span.
        result.Location = new Location(_parsingSource, body.StartPos, body.EndPos);
        __GENERATED_PEG__Memeoize_Res__anonymousFunctionBody_block__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___anonymousFunctionBody_block__ < pos)
        __GENERATED_PEG__MaxRollback___anonymousFunctionBody_block__ = pos;
      return end;
    }
    #endregion

    #region anonymousFunctionBody: Located = anonymousFunctionBody_expression / anonymousFunctionBody_block;
    private int __GENERATED_PEG__RULE__anonymousFunctionBody__(int pos, ref Located result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__anonymousFunctionBody__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__anonymousFunctionBody__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__anonymousFunctionBody__;
        return __GENERATED_PEG__Memeoize_End__anonymousFunctionBody__;
      }

      __GENERATED_PEG__Memeoize_Pos__anonymousFunctionBody__ = pos;
      Located body = null;
      // An expression body first; a block only when no expression starts here.
      int end = __GENERATED_PEG__RULE__anonymousFunctionBody_expression__(pos, ref body, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__anonymousFunctionBody_block__(pos, ref body, text);

      __GENERATED_PEG__Memeoize_Pos__anonymousFunctionBody__ = pos;
      __GENERATED_PEG__Memeoize_End__anonymousFunctionBody__ = end;
      if (end >= 0)
      {
        result = anonymousFunctionBody(body);
        // The wrapping node takes the span of the inner body, whichever kind matched.
        result.Location = new Location(_parsingSource, body.StartPos, body.EndPos);
        __GENERATED_PEG__Memeoize_Res__anonymousFunctionBody__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___anonymousFunctionBody__ < pos)
        __GENERATED_PEG__MaxRollback___anonymousFunctionBody__ = pos;
      return end;
    }
    #endregion

    #region lambdaExpression: Expr = anonymousFunctionSignature "=>" s anonymousFunctionBody;
    private int __GENERATED_PEG__RULE__lambdaExpression__(int pos, ref Expr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__lambdaExpression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__lambdaExpression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__lambdaExpression__;
        return __GENERATED_PEG__Memeoize_End__lambdaExpression__;
      }

      __GENERATED_PEG__Memeoize_Pos__lambdaExpression__ = pos;
      list<FormalParameter> parameters = null;
      NToken arrow = default(NToken);
      Located body = null;
      // The signature's end includes its trailing white space in both parenthesized forms.
      int end = __GENERATED_PEG__RULE__anonymousFunctionSignature__(pos, ref parameters, text);
      if (end >= 0)
      {
        // "=>" must start exactly at the signature's end, and both characters must exist. Trace
        // "(a) => a": the signature ends at 4 (after ") "), the arrow is 4..6, s gives 7, and the
        // body reads "a".
        int arrowEnd = end + 1 < text.Length && text[end] == '=' && text[end + 1] == '>' ? end + 2 : -1;
        if (arrowEnd >= 0)
          arrow = new NToken(end, arrowEnd);
        // Without the arrow end becomes -1 and no body is read, so a parenthesized name that is
        // not followed by "=>" does not match as a lambda.
        end = arrowEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(arrowEnd, text);
      }
      if (end >= 0)
        end = __GENERATED_PEG__RULE__anonymousFunctionBody__(end, ref body, text);

      __GENERATED_PEG__Memeoize_Pos__lambdaExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__lambdaExpression__ = end;
      if (end >= 0)
      {
        // The action gets the arrow token between the parameter list and the body.
        result = lambdaExpression(parameters, arrow, body);
        // From the signature's start (pos: a signature has no leading white space) to the body's end.
        result.Location = new Location(_parsingSource, pos, body.EndPos);
        __GENERATED_PEG__Memeoize_Res__lambdaExpression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___lambdaExpression__ < pos)
        __GENERATED_PEG__MaxRollback___lambdaExpression__ = pos;
      return end;
    }
    #endregion
  }
}
