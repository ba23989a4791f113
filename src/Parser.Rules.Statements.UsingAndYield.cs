/*
 * Implements a group of C# grammar rules as hand-expanded PEG recognizers: the using, yield
 * return, yield break and unsafe statements, local variable types, and the initializer forms used
 * in declarations. Every rule method takes a start position in text and returns either the
 * position just past its match or a negative value on failure; it writes its built node to result
 * only on success. Sequences pass the returned position from one sub-rule to the next, and ordered
 * choices try each alternative at the same start and keep the first match. Each rule keeps a
 * single-slot memo (last position, end and result) and a MaxRollback field holding the largest
 * start position at which it failed.
 */
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    #region resourceAcquisition: object = resourceAcquisition.var / resourceAcquisition.expr;
    /// <summary>
    /// Ordered choice between the var form and the expression form of a resource, both tried at the
    /// same pos. The expression form is tried only when the var form returns a negative end.
    /// </summary>
    private int __GENERATED_PEG__RULE__resourceAcquisition__(int pos, ref object result, string text)
    {
      object resource = null;
      // Memo hit: the same rule was last asked about this exact pos, so the stored end is
      // returned. The stored result is copied only when that end is non-negative, so a remembered
      // failure leaves the caller's result untouched.
      if (__GENERATED_PEG__Memeoize_Pos__resourceAcquisition__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__resourceAcquisition__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__resourceAcquisition__;
        return __GENERATED_PEG__Memeoize_End__resourceAcquisition__;
      }

      __GENERATED_PEG__Memeoize_Pos__resourceAcquisition__ = pos;
      int varEnd = __GENERATED_PEG__RULE__resourceAcquisition_var__(pos, ref resource, text);
      int end = varEnd >= 0 ? varEnd : __GENERATED_PEG__RULE__resourceAcquisition_expr__(pos, ref resource, text);
      // Pos is written again because the sub-rules may have entered this rule at other positions
      // and overwritten the slot. Setting it again ties the end and result stored below to this
      // call's pos.
      __GENERATED_PEG__Memeoize_Pos__resourceAcquisition__ = pos;
      __GENERATED_PEG__Memeoize_End__resourceAcquisition__ = end;
      if (end >= 0)
      {
        // The action receives whichever alternative's value matched. The result is typed object,
        // so no Location is assigned to it.
        result = resourceAcquisition(resource);
        __GENERATED_PEG__Memeoize_Res__resourceAcquisition__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___resourceAcquisition__ < pos)
      {
        // Only failures raise MaxRollback, and only upward, so it ends up holding the furthest
        // start position at which this rule failed.
        __GENERATED_PEG__MaxRollback___resourceAcquisition__ = pos;
      }
      return end;
    }
    #endregion

    #region usingStatement: Statement.Using = "using"S "("s resourceAcquisition ")"s embeddedStatement;
    /// <summary>
    /// Sequence "using", S, '(', s, resource, ')', s, embedded statement, where each step starts at
    /// the position the previous one returned. The nested ifs stop at the first negative position
    /// and leave end at -1.
    /// </summary>
    private int __GENERATED_PEG__RULE__usingStatement__(int pos, ref Statement result, string text)
    {
      NToken begin = default(NToken);
      NToken localBraceBegin = default(NToken);
      object resource = null;
      NToken localBraceEnd = default(NToken);
      Statement body = null;
      if (__GENERATED_PEG__Memeoize_Pos__usingStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__usingStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__usingStatement__;
        return __GENERATED_PEG__Memeoize_End__usingStatement__;
      }

      __GENERATED_PEG__Memeoize_Pos__usingStatement__ = pos;
      // The keyword is compared character by character, and pos + 4 < text.Length guarantees that
      // all five characters exist. For "using (x) y;" at pos 0, 4 < 12 holds, the letters match
      // and keywordEnd is 5. Whatever follows the 'g' is handled only by the S call below.
      int keywordEnd = pos + 4 < text.Length && text[pos] == 'u' && text[pos + 1] == 's' && text[pos + 2] == 'i' && text[pos + 3] == 'n' && text[pos + 4] == 'g' ? pos + 5 : -1;
      int end = -1;
      if (keywordEnd >= 0)
      {
        // begin spans only the keyword, and it later supplies the statement's start position for
        // Location.
        begin = new NToken(pos, keywordEnd);
        int parenStart = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        if (parenStart >= 0)
        {
          // The '(' must sit at exactly the position S returned, because nothing else is skipped
          // between them.
          int parenEnd = parenStart < text.Length && text[parenStart] == '(' ? parenStart + 1 : -1;
          if (parenEnd >= 0)
          {
            localBraceBegin = new NToken(parenStart, parenEnd);
            int resourceStart = __GENERATED_PEG__RULE__s__(parenEnd, text);
            if (resourceStart >= 0)
            {
              // resource receives the object built by resourceAcquisition, from either its var
              // form or its expression form.
              int resourceEnd = __GENERATED_PEG__RULE__resourceAcquisition__(resourceStart, ref resource, text);
              if (resourceEnd >= 0)
              {
                // ')' is tested at the exact position where the resource ended. The match
                // therefore fails unless the resource rule has already consumed everything before
                // the ')'.
                int closeEnd = resourceEnd < text.Length && text[resourceEnd] == ')' ? resourceEnd + 1 : -1;
                if (closeEnd >= 0)
                {
                  localBraceEnd = new NToken(resourceEnd, closeEnd);
                  int bodyStart = __GENERATED_PEG__RULE__s__(closeEnd, text);
                  // The statement's end is the embedded statement's end. If s fails,
                  // embeddedStatement is never called and end stays -1.
                  end = bodyStart < 0 ? -1 : __GENERATED_PEG__RULE__embeddedStatement__(bodyStart, ref body, text);
                }
              }
            }
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__usingStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__usingStatement__ = end;
      if (end >= 0)
      {
        result = usingStatement(begin, localBraceBegin, resource, localBraceEnd, body);
        // Location runs from the first character of "using" to body's EndPos, so it covers the
        // whole embedded statement.
        result.Location = new Nemerle.Peg.Location(_parsingSource, begin.StartPos, body.EndPos);
        __GENERATED_PEG__Memeoize_Res__usingStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___usingStatement__ < pos)
      {
        __GENERATED_PEG__MaxRollback___usingStatement__ = pos;
      }
      return end;
    }
    #endregion

    #region yieldStatement.Return: Return = "yield"S "return"S expression semicolon;
    /// <summary>
    /// Sequence "yield", S, "return", S, expression, semicolon. The position returned by the
    /// semicolon rule is this rule's end.
    /// </summary>
    private int __GENERATED_PEG__RULE__yieldStatement_return__(int pos, ref Statement result, string text)
    {
      NToken begin = default(NToken);
      NToken returnToken = default(NToken);
      Expr expr = null;
      NToken semicolon = default(NToken);
      if (__GENERATED_PEG__Memeoize_Pos__yieldStatement_return__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__yieldStatement_return__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__yieldStatement_return__;
        return __GENERATED_PEG__Memeoize_End__yieldStatement_return__;
      }

      __GENERATED_PEG__Memeoize_Pos__yieldStatement_return__ = pos;
      int yieldEnd = pos + 4 < text.Length && text[pos] == 'y' && text[pos + 1] == 'i' && text[pos + 2] == 'e' && text[pos + 3] == 'l' && text[pos + 4] == 'd' ? pos + 5 : -1;
      int end = -1;
      if (yieldEnd >= 0)
      {
        begin = new NToken(pos, yieldEnd);
        int returnStart = __GENERATED_PEG__RULE__S__(yieldEnd, text);
        if (returnStart >= 0)
        {
          // "return" has six characters, hence the returnStart + 5 < text.Length bound and the +
          // 6. If S leaves returnStart at 6 in "yield return x;", indices 6 to 11 are checked and
          // returnEnd is 12.
          int returnEnd = returnStart + 5 < text.Length && text[returnStart] == 'r' && text[returnStart + 1] == 'e' && text[returnStart + 2] == 't' && text[returnStart + 3] == 'u' && text[returnStart + 4] == 'r' && text[returnStart + 5] == 'n' ? returnStart + 6 : -1;
          if (returnEnd >= 0)
          {
            returnToken = new NToken(returnStart, returnEnd);
            int exprStart = __GENERATED_PEG__RULE__S__(returnEnd, text);
            if (exprStart >= 0)
            {
              int exprEnd = __GENERATED_PEG__RULE__expression__(exprStart, ref expr, text);
              // A failed expression skips the semicolon call and leaves end at -1.
              end = exprEnd < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(exprEnd, ref semicolon, text);
            }
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__yieldStatement_return__ = pos;
      __GENERATED_PEG__Memeoize_End__yieldStatement_return__ = end;
      if (end >= 0)
      {
        result = yieldStatement_return(begin, returnToken, expr, semicolon);
        // The span ends at semicolon.EndPos, the token filled in by the semicolon rule through its
        // ref argument.
        result.Location = new Nemerle.Peg.Location(_parsingSource, begin.StartPos, semicolon.EndPos);
        __GENERATED_PEG__Memeoize_Res__yieldStatement_return__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___yieldStatement_return__ < pos)
      {
        __GENERATED_PEG__MaxRollback___yieldStatement_return__ = pos;
      }
      return end;
    }
    #endregion
    #region yieldStatement.Break: Break = "yield"S "break"S semicolon;
    /// <summary>
    /// Same shape as the return form, with "break" in place of "return" and no expression: after
    /// "break", an S step separates the keyword from the semicolon.
    /// </summary>
    private int __GENERATED_PEG__RULE__yieldStatement_break__(int pos, ref Statement result, string text)
    {
      NToken begin = default(NToken);
      NToken breakToken = default(NToken);
      NToken semicolon = default(NToken);
      if (__GENERATED_PEG__Memeoize_Pos__yieldStatement_break__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__yieldStatement_break__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__yieldStatement_break__;
        return __GENERATED_PEG__Memeoize_End__yieldStatement_break__;
      }

      __GENERATED_PEG__Memeoize_Pos__yieldStatement_break__ = pos;
      int yieldEnd = pos + 4 < text.Length && text[pos] == 'y' && text[pos + 1] == 'i' && text[pos + 2] == 'e' && text[pos + 3] == 'l' && text[pos + 4] == 'd' ? pos + 5 : -1;
      int end = -1;
      if (yieldEnd >= 0)
      {
        begin = new NToken(pos, yieldEnd);
        int breakStart = __GENERATED_PEG__RULE__S__(yieldEnd, text);
        if (breakStart >= 0)
        {
          // Five-letter test like the one for "yield": breakStart + 4 must be inside text, and
          // breakEnd is breakStart + 5.
          int breakEnd = breakStart + 4 < text.Length && text[breakStart] == 'b' && text[breakStart + 1] == 'r' && text[breakStart + 2] == 'e' && text[breakStart + 3] == 'a' && text[breakStart + 4] == 'k' ? breakStart + 5 : -1;
          if (breakEnd >= 0)
          {
            breakToken = new NToken(breakStart, breakEnd);
            int semicolonStart = __GENERATED_PEG__RULE__S__(breakEnd, text);
            // If S fails after "break", the semicolon rule is not called and the rule fails with
            // -1.
            end = semicolonStart < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(semicolonStart, ref semicolon, text);
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__yieldStatement_break__ = pos;
      __GENERATED_PEG__Memeoize_End__yieldStatement_break__ = end;
      if (end >= 0)
      {
        result = yieldStatement_break(begin, breakToken, semicolon);
        result.Location = new Nemerle.Peg.Location(_parsingSource, begin.StartPos, semicolon.EndPos);
        __GENERATED_PEG__Memeoize_Res__yieldStatement_break__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___yieldStatement_break__ < pos)
      {
        __GENERATED_PEG__MaxRollback___yieldStatement_break__ = pos;
      }
      return end;
    }
    #endregion
    #region yieldStatement: Statement = yieldStatement.Return / yieldStatement.Break;
    /// <summary>
    /// Ordered choice between the return form and the break form. Each keeps its own memo slot, so
    /// when the return form fails the break form tests "yield" again from pos.
    /// </summary>
    private int __GENERATED_PEG__RULE__yieldStatement__(int pos, ref Statement result, string text)
    {
      Statement statement = null;
      if (__GENERATED_PEG__Memeoize_Pos__yieldStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__yieldStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__yieldStatement__;
        return __GENERATED_PEG__Memeoize_End__yieldStatement__;
      }

      __GENERATED_PEG__Memeoize_Pos__yieldStatement__ = pos;
      int returnEnd = __GENERATED_PEG__RULE__yieldStatement_return__(pos, ref statement, text);
      // The break form runs only when the return form returned a negative end, so both write into
      // the same statement variable without conflict.
      int end = returnEnd >= 0 ? returnEnd : __GENERATED_PEG__RULE__yieldStatement_break__(pos, ref statement, text);
      __GENERATED_PEG__Memeoize_Pos__yieldStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__yieldStatement__ = end;
      if (end >= 0)
      {
        result = yieldStatement(statement);
        // The wrapper node takes the inner statement's StartPos and EndPos rather than recomputing
        // them from tokens.
        result.Location = new Nemerle.Peg.Location(_parsingSource, statement.StartPos, statement.EndPos);
        __GENERATED_PEG__Memeoize_Res__yieldStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___yieldStatement__ < pos)
      {
        __GENERATED_PEG__MaxRollback___yieldStatement__ = pos;
      }
      return end;
    }
    #endregion

    #region unsafeStatement: Statement.UnSafe = "unsafe"S block;
    /// <summary>
    /// Sequence "unsafe", S, block. The six-letter keyword uses the pos + 5 bound and ends at pos +
    /// 6, and Location spans from the keyword start to the block's end.
    /// </summary>
    private int __GENERATED_PEG__RULE__unsafeStatement__(int pos, ref Statement result, string text)
    {
      NToken begin = default(NToken);
      Statement block = null;
      if (__GENERATED_PEG__Memeoize_Pos__unsafeStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__unsafeStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__unsafeStatement__;
        return __GENERATED_PEG__Memeoize_End__unsafeStatement__;
      }

      __GENERATED_PEG__Memeoize_Pos__unsafeStatement__ = pos;
      int keywordEnd = pos + 5 < text.Length && text[pos] == 'u' && text[pos + 1] == 'n' && text[pos + 2] == 's' && text[pos + 3] == 'a' && text[pos + 4] == 'f' && text[pos + 5] == 'e' ? pos + 6 : -1;
      int end = -1;
      if (keywordEnd >= 0)
      {
        begin = new NToken(pos, keywordEnd);
        int blockStart = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        // The block rule's end is the statement's end. A failed S skips the block call and leaves
        // end at -1.
        end = blockStart < 0 ? -1 : __GENERATED_PEG__RULE__block__(blockStart, ref block, text);
      }

      __GENERATED_PEG__Memeoize_Pos__unsafeStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__unsafeStatement__ = end;
      if (end >= 0)
      {
        result = unsafeStatement(begin, block);
        result.Location = new Nemerle.Peg.Location(_parsingSource, begin.StartPos, block.EndPos);
        __GENERATED_PEG__Memeoize_Res__unsafeStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___unsafeStatement__ < pos)
      {
        __GENERATED_PEG__MaxRollback___unsafeStatement__ = pos;
      }
      return end;
    }
    #endregion

    #region localVariableType.var: option[Expr] = "var"S;
    /// <summary>
    /// Matches "var" followed by S. If the three letters match but S fails, end is negative, and
    /// localVariableType falls back to anyType at the same pos, so such input can still be matched
    /// as a type.
    /// </summary>
    private int __GENERATED_PEG__RULE__localVariableType_var__(int pos, ref Nemerle.Core.option<Expr> result, string text)
    {
      NToken begin = default(NToken);
      if (__GENERATED_PEG__Memeoize_Pos__localVariableType_var__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__localVariableType_var__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__localVariableType_var__;
        return __GENERATED_PEG__Memeoize_End__localVariableType_var__;
      }

      __GENERATED_PEG__Memeoize_Pos__localVariableType_var__ = pos;
      int keywordEnd = pos + 2 < text.Length && text[pos] == 'v' && text[pos + 1] == 'a' && text[pos + 2] == 'r' ? pos + 3 : -1;
      if (keywordEnd >= 0)
        begin = new NToken(pos, keywordEnd);
      int end = keywordEnd < 0 ? -1 : __GENERATED_PEG__RULE__S__(keywordEnd, text);

      __GENERATED_PEG__Memeoize_Pos__localVariableType_var__ = pos;
      __GENERATED_PEG__Memeoize_End__localVariableType_var__ = end;
      if (end >= 0)
      {
        // The result is an option value, so no Location is assigned here.
        result = localVariableType_var(begin);
        __GENERATED_PEG__Memeoize_Res__localVariableType_var__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___localVariableType_var__ < pos)
      {
        __GENERATED_PEG__MaxRollback___localVariableType_var__ = pos;
      }
      return end;
    }
    #endregion
    #region localVariableType.any: option[Expr] = anyType;
    /// <summary>
    /// Delegates entirely to anyType. The end is anyType's end, and the action wraps its Expr into
    /// an option.
    /// </summary>
    private int __GENERATED_PEG__RULE__localVariableType_any__(int pos, ref Nemerle.Core.option<Expr> result, string text)
    {
      Expr anyType = null;
      if (__GENERATED_PEG__Memeoize_Pos__localVariableType_any__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__localVariableType_any__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__localVariableType_any__;
        return __GENERATED_PEG__Memeoize_End__localVariableType_any__;
      }

      __GENERATED_PEG__Memeoize_Pos__localVariableType_any__ = pos;
      int end = __GENERATED_PEG__RULE__anyType__(pos, ref anyType, text);
      __GENERATED_PEG__Memeoize_Pos__localVariableType_any__ = pos;
      __GENERATED_PEG__Memeoize_End__localVariableType_any__ = end;
      if (end >= 0)
      {
        result = localVariableType_any(anyType);
        __GENERATED_PEG__Memeoize_Res__localVariableType_any__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___localVariableType_any__ < pos)
      {
        __GENERATED_PEG__MaxRollback___localVariableType_any__ = pos;
      }
      return end;
    }
    #endregion
    #region localVariableType: option[Expr] = localVariableType.var / localVariableType.any;
    /// <summary>
    /// Ordered choice with the var form first, so input that the var form accepts never reaches
    /// anyType.
    /// </summary>
    private int __GENERATED_PEG__RULE__localVariableType__(int pos, ref Nemerle.Core.option<Expr> result, string text)
    {
      Nemerle.Core.option<Expr> type = null;
      if (__GENERATED_PEG__Memeoize_Pos__localVariableType__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__localVariableType__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__localVariableType__;
        return __GENERATED_PEG__Memeoize_End__localVariableType__;
      }

      __GENERATED_PEG__Memeoize_Pos__localVariableType__ = pos;
      int varEnd = __GENERATED_PEG__RULE__localVariableType_var__(pos, ref type, text);
      int end = varEnd >= 0 ? varEnd : __GENERATED_PEG__RULE__localVariableType_any__(pos, ref type, text);
      __GENERATED_PEG__Memeoize_Pos__localVariableType__ = pos;
      __GENERATED_PEG__Memeoize_End__localVariableType__ = end;
      if (end >= 0)
      {
        result = localVariableType(type);
        __GENERATED_PEG__Memeoize_Res__localVariableType__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___localVariableType__ < pos)
      {
        __GENERATED_PEG__MaxRollback___localVariableType__ = pos;
      }
      return end;
    }
    #endregion

    #region stackallocInitializer: VariableInitializer = "stackalloc"S anyType "["s expression "]"s;
    /// <summary>
    /// Sequence "stackalloc", S, type, '[', s, expression, ']', s, where lparen and rparen hold the
    /// square-bracket tokens. The returned end includes the final s step, but Location stops at
    /// rparen.EndPos, so the returned position can lie past the node's span.
    /// </summary>
    private int __GENERATED_PEG__RULE__stackallocInitializer__(int pos, ref VariableInitializer result, string text)
    {
      NToken begin = default(NToken);
      Expr type = null;
      NToken lparen = default(NToken);
      Expr index = null;
      NToken rparen = default(NToken);
      if (__GENERATED_PEG__Memeoize_Pos__stackallocInitializer__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__stackallocInitializer__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__stackallocInitializer__;
        return __GENERATED_PEG__Memeoize_End__stackallocInitializer__;
      }

      __GENERATED_PEG__Memeoize_Pos__stackallocInitializer__ = pos;
      // Ten letters, so the bound is pos + 9 and the end is pos + 10. For "stackalloc int[n]" at
      // pos 0, 9 < 17 holds and keywordEnd is 10.
      int keywordEnd = pos + 9 < text.Length && text[pos] == 's' && text[pos + 1] == 't' && text[pos + 2] == 'a' && text[pos + 3] == 'c' && text[pos + 4] == 'k' && text[pos + 5] == 'a' && text[pos + 6] == 'l' && text[pos + 7] == 'l' && text[pos + 8] == 'o' && text[pos + 9] == 'c' ? pos + 10 : -1;
      int end = -1;
      if (keywordEnd >= 0)
      {
        begin = new NToken(pos, keywordEnd);
        int typeStart = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        if (typeStart >= 0)
        {
          int typeEnd = __GENERATED_PEG__RULE__anyType__(typeStart, ref type, text);
          if (typeEnd >= 0)
          {
            // '[' must be at exactly typeEnd, the position where anyType stopped.
            int lparenEnd = typeEnd < text.Length && text[typeEnd] == '[' ? typeEnd + 1 : -1;
            if (lparenEnd >= 0)
            {
              lparen = new NToken(typeEnd, lparenEnd);
              int indexStart = __GENERATED_PEG__RULE__s__(lparenEnd, text);
              if (indexStart >= 0)
              {
                int indexEnd = __GENERATED_PEG__RULE__expression__(indexStart, ref index, text);
                if (indexEnd >= 0)
                {
                  // ']' must be at exactly indexEnd, the position where the size expression
                  // stopped.
                  int rparenEnd = indexEnd < text.Length && text[indexEnd] == ']' ? indexEnd + 1 : -1;
                  if (rparenEnd >= 0)
                  {
                    rparen = new NToken(indexEnd, rparenEnd);
                    // The final s result becomes end, so a failing s fails the whole rule even
                    // after ']' matched.
                    end = __GENERATED_PEG__RULE__s__(rparenEnd, text);
                  }
                }
              }
            }
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__stackallocInitializer__ = pos;
      __GENERATED_PEG__Memeoize_End__stackallocInitializer__ = end;
      if (end >= 0)
      {
        result = stackallocInitializer(begin, type, lparen, index, rparen);
        result.Location = new Nemerle.Peg.Location(_parsingSource, begin.StartPos, rparen.EndPos);
        __GENERATED_PEG__Memeoize_Res__stackallocInitializer__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___stackallocInitializer__ < pos)
      {
        __GENERATED_PEG__MaxRollback___stackallocInitializer__ = pos;
      }
      return end;
    }
    #endregion

    #region expressionInitializer: VariableInitializer.Simple = expression;
    /// <summary>
    /// Wraps a bare expression, and the node's Location copies the expression's start and end
    /// positions.
    /// </summary>
    private int __GENERATED_PEG__RULE__expressionInitializer__(int pos, ref VariableInitializer result, string text)
    {
      Expr value = null;
      if (__GENERATED_PEG__Memeoize_Pos__expressionInitializer__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__expressionInitializer__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__expressionInitializer__;
        return __GENERATED_PEG__Memeoize_End__expressionInitializer__;
      }

      __GENERATED_PEG__Memeoize_Pos__expressionInitializer__ = pos;
      int end = __GENERATED_PEG__RULE__expression__(pos, ref value, text);
      __GENERATED_PEG__Memeoize_Pos__expressionInitializer__ = pos;
      __GENERATED_PEG__Memeoize_End__expressionInitializer__ = end;
      if (end >= 0)
      {
        result = expressionInitializer(value);
        result.Location = new Nemerle.Peg.Location(_parsingSource, value.StartPos, value.EndPos);
        __GENERATED_PEG__Memeoize_Res__expressionInitializer__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___expressionInitializer__ < pos)
      {
        __GENERATED_PEG__MaxRollback___expressionInitializer__ = pos;
      }
      return end;
    }
    #endregion

    #region propertyInitializer: VariableInitializer.Property = identifier "="s (complexInitializer / expressionInitializer);
    /// <summary>
    /// Sequence identifier, '=', s, then a choice of complex or expression value. The '=' must be
    /// at the exact position where identifier stopped, and Location runs from the identifier's
    /// start to the value's end.
    /// </summary>
    private int __GENERATED_PEG__RULE__propertyInitializer__(int pos, ref VariableInitializer result, string text)
    {
      Identifier propertyId = null;
      NToken propertyEqualsToken = default(NToken);
      VariableInitializer propertyValue = null;
      if (__GENERATED_PEG__Memeoize_Pos__propertyInitializer__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__propertyInitializer__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__propertyInitializer__;
        return __GENERATED_PEG__Memeoize_End__propertyInitializer__;
      }

      __GENERATED_PEG__Memeoize_Pos__propertyInitializer__ = pos;
      int identifierEnd = __GENERATED_PEG__RULE__identifier__(pos, ref propertyId, text);
      int end = -1;
      if (identifierEnd >= 0)
      {
        int equalsEnd = identifierEnd < text.Length && text[identifierEnd] == '=' ? identifierEnd + 1 : -1;
        if (equalsEnd >= 0)
        {
          propertyEqualsToken = new NToken(identifierEnd, equalsEnd);
          int valueStart = __GENERATED_PEG__RULE__s__(equalsEnd, text);
          if (valueStart >= 0)
          {
            int complexEnd = __GENERATED_PEG__RULE__complexInitializer__(valueStart, ref propertyValue, text);
            // complexInitializer wins whenever it matches. Only when it fails does
            // expressionInitializer run, at the same valueStart.
            end = complexEnd >= 0 ? complexEnd : __GENERATED_PEG__RULE__expressionInitializer__(valueStart, ref propertyValue, text);
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__propertyInitializer__ = pos;
      __GENERATED_PEG__Memeoize_End__propertyInitializer__ = end;
      if (end >= 0)
      {
        result = propertyInitializer(propertyId, propertyEqualsToken, propertyValue);
        result.Location = new Nemerle.Peg.Location(_parsingSource, propertyId.StartPos, propertyValue.EndPos);
        __GENERATED_PEG__Memeoize_Res__propertyInitializer__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___propertyInitializer__ < pos)
      {
        __GENERATED_PEG__MaxRollback___propertyInitializer__ = pos;
      }
      return end;
    }
    #endregion

    #region variableInitializer: VariableInitializer = complexInitializer / stackallocInitializer / propertyInitializer / expressionInitializer;
    /// <summary>
    /// Four alternatives are tried at pos in a fixed order: complex, stackalloc, property,
    /// expression; the first non-negative end wins. For "a=1", if identifier stops at 1 then
    /// text[1] is '=', so the property form is taken. For "a+b" the '=' test fails and the
    /// expression form handles it.
    /// </summary>
    private int __GENERATED_PEG__RULE__variableInitializer__(int pos, ref VariableInitializer result, string text)
    {
      VariableInitializer initializer = null;
      if (__GENERATED_PEG__Memeoize_Pos__variableInitializer__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__variableInitializer__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__variableInitializer__;
        return __GENERATED_PEG__Memeoize_End__variableInitializer__;
      }

      __GENERATED_PEG__Memeoize_Pos__variableInitializer__ = pos;
      int end = __GENERATED_PEG__RULE__complexInitializer__(pos, ref initializer, text);
      if (end < 0)
      {
        end = __GENERATED_PEG__RULE__stackallocInitializer__(pos, ref initializer, text);
        if (end < 0)
        {
          end = __GENERATED_PEG__RULE__propertyInitializer__(pos, ref initializer, text);
          if (end < 0)
            end = __GENERATED_PEG__RULE__expressionInitializer__(pos, ref initializer, text);
        }
      }

      __GENERATED_PEG__Memeoize_Pos__variableInitializer__ = pos;
      __GENERATED_PEG__Memeoize_End__variableInitializer__ = end;
      if (end >= 0)
      {
        result = variableInitializer(initializer);
        // The wrapper's Location is copied from whichever initializer was chosen.
        result.Location = new Nemerle.Peg.Location(_parsingSource, initializer.StartPos, initializer.EndPos);
        __GENERATED_PEG__Memeoize_Res__variableInitializer__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___variableInitializer__ < pos)
      {
        __GENERATED_PEG__MaxRollback___variableInitializer__ = pos;
      }
      return end;
    }
    #endregion

    #region variableInitializerList: list[VariableInitializer] = variableInitializer (","s variableInitializer)*;
    /// <summary>
    /// One initializer, then zero or more comma-and-initializer pairs. The pairs are collected as
    /// (comma token, initializer) tuples in tail and passed to the action together with head.
    /// </summary>
    private int __GENERATED_PEG__RULE__variableInitializerList__(int pos, ref Nemerle.Core.list<VariableInitializer> result, string text)
    {
      VariableInitializer head = null;
      System.Collections.Generic.List<Nemerle.Builtins.Tuple<NToken, VariableInitializer>> tail = null;
      if (__GENERATED_PEG__Memeoize_Pos__variableInitializerList__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__variableInitializerList__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__variableInitializerList__;
        return __GENERATED_PEG__Memeoize_End__variableInitializerList__;
      }

      __GENERATED_PEG__Memeoize_Pos__variableInitializerList__ = pos;
      int headEnd = __GENERATED_PEG__RULE__variableInitializer__(pos, ref head, text);
      int end = -1;
      if (headEnd >= 0)
      {
        // tail is created only after the head matched. On head failure it stays null, and the
        // action is not called.
        tail = new System.Collections.Generic.List<Nemerle.Builtins.Tuple<NToken, VariableInitializer>>();
        NToken comma = default(NToken);
        VariableInitializer rhs = null;
        int current = headEnd;
        while (true)
        {
          // The comma must sit exactly at current, the end of the previous item; nothing is
          // skipped before it.
          int commaEnd = current < text.Length && text[current] == ',' ? current + 1 : -1;
          int itemEnd = -1;
          if (commaEnd >= 0)
          {
            comma = new NToken(current, commaEnd);
            int itemStart = __GENERATED_PEG__RULE__s__(commaEnd, text);
            itemEnd = itemStart < 0 ? -1 : __GENERATED_PEG__RULE__variableInitializer__(itemStart, ref rhs, text);
          }
          // A missing comma, or a comma with no initializer after it, ends the loop without
          // consuming that comma. For input a,b, the loop records (',', b), then finds the last
          // comma but no initializer after it and breaks. end is where b ended, and the trailing
          // comma is left for the caller.
          if (itemEnd < 0)
            break;
          // comma is a struct, so its value is copied into the tuple. rhs holds the item just
          // parsed by the call above.
          tail.Add(new Nemerle.Builtins.Tuple<NToken, VariableInitializer>(comma, rhs));
          current = itemEnd;
        }
        // Once the head has matched, the list always succeeds, even with an empty tail.
        end = current;
      }

      __GENERATED_PEG__Memeoize_Pos__variableInitializerList__ = pos;
      __GENERATED_PEG__Memeoize_End__variableInitializerList__ = end;
      if (end >= 0)
      {
        result = variableInitializerList(head, tail);
        __GENERATED_PEG__Memeoize_Res__variableInitializerList__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___variableInitializerList__ < pos)
      {
        __GENERATED_PEG__MaxRollback___variableInitializerList__ = pos;
      }
      return end;
    }
    #endregion
  }
}
