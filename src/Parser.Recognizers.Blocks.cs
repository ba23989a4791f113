/*
 * Recognizes C# statements, local variable declarations, initializers and several expression forms
 * with rules that each take a start position in the text and return the position just past what
 * they matched, or -1 on failure. Rules combine by passing that position along. A sequence feeds
 * each sub-rule's end into the next and fails as soon as one returns -1. An ordered choice tries
 * its alternatives from the same position and keeps the first success. A repetition loops until an
 * item fails and keeps the last good end. The only input is the string, so a failed alternative
 * needs no undo, and nested statements come from the recursion through block, statementList,
 * statement and embeddedStatement.
 */
namespace CSharpParser {
  public partial class Parser {

    /// <summary>
    /// Matches the keyword "checked", then S, then a block. The result is the block's end, or -1 as
    /// soon as any of the three parts fails.
    /// </summary>
    private int __GENERATED_PEG__RULE__checkedStatement__(int pos, string text) {
      // The test pos + 6 < text.Length proves that all seven indexed characters exist before any
      // is read, so text that ends mid-keyword gives -1 instead of an index error. For example,
      // pos 0 in "checked{}" gives keywordEnd 7.
      int keywordEnd = (pos + 6 < text.Length && text[pos + 0] == 'c' && text[pos + 1] == 'h' && text[pos + 2] == 'e' && text[pos + 3] == 'c' && text[pos + 4] == 'k' && text[pos + 5] == 'e' && text[pos + 6] == 'd')
        ? pos + 7
        : -1;
      if (keywordEnd >= 0)
        {
          // S has to succeed right after the keyword, and its end is where the block must begin.
          int bodyStart = __GENERATED_PEG__RULE__S__(keywordEnd, text);
          if (bodyStart < 0)
            return -1;
          else
            return __GENERATED_PEG__RULE__block__(bodyStart, text);
        }
      else
        return -1;
    }

    /// <summary>
    /// Same shape as checkedStatement but for a nine-character keyword, so the bounds test uses pos
    /// + 8 and a match ends at pos + 9.
    /// </summary>
    private int __GENERATED_PEG__RULE__uncheckedStatement__(int pos, string text) {
      int keywordEnd = (pos + 8 < text.Length && text[pos + 0] == 'u' && text[pos + 1] == 'n' && text[pos + 2] == 'c' && text[pos + 3] == 'h' && text[pos + 4] == 'e' && text[pos + 5] == 'c' && text[pos + 6] == 'k' && text[pos + 7] == 'e' && text[pos + 8] == 'd')
        ? pos + 9
        : -1;
      if (keywordEnd >= 0)
        {
          int bodyStart = __GENERATED_PEG__RULE__S__(keywordEnd, text);
          if (bodyStart < 0)
            return -1;
          else
            return __GENERATED_PEG__RULE__block__(bodyStart, text);
        }
      else
        return -1;
    }

    /// <summary>
    /// A strict sequence: keyword, S, '(', s, expression, ')', s, embedded statement. Each step
    /// starts exactly where the previous one ended, and the statement's end is the embedded
    /// statement's end.
    /// </summary>
    private int __GENERATED_PEG__RULE__lockStatement__(int pos, string text) {
      int keywordEnd = (pos + 3 < text.Length && text[pos + 0] == 'l' && text[pos + 1] == 'o' && text[pos + 2] == 'c' && text[pos + 3] == 'k')
        ? pos + 4
        : -1;
      if (keywordEnd >= 0)
        {
          int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
          if (afterSpace < 0)
            return -1;
          else
            {
              // '(' has to sit exactly at afterSpace, and the bounds test keeps an empty tail from
              // being indexed.
              int openEnd = (afterSpace < text.Length && text[afterSpace] == '(') ? afterSpace + 1 : -1;
              if (openEnd < 0)
                return -1;
              else
                {
                  int exprStart = __GENERATED_PEG__RULE__s__(openEnd, text);
                  if (exprStart < 0)
                    return -1;
                  else
                    {
                      // The expression is recognized from exprStart, and its end is the only place
                      // where the closing ')' is looked for.
                      int exprEnd = __GENERATED_PEG__RULE__expression__(exprStart, text);
                      if (exprEnd < 0)
                        return -1;
                      else
                        {
                          // This rule skips nothing between the expression and ')', so the ')'
                          // must be at exprEnd itself.
                          int closeEnd = (exprEnd < text.Length && text[exprEnd] == ')') ? exprEnd + 1 : -1;
                          if (closeEnd < 0)
                            return -1;
                          else
                            {
                              // The body can be any embedded statement, including a block or
                              // another lock, through the recursion into embeddedStatement.
                              int bodyStart = __GENERATED_PEG__RULE__s__(closeEnd, text);
                              if (bodyStart < 0)
                                return -1;
                              else
                                return __GENERATED_PEG__RULE__embeddedStatement__(bodyStart, text);
                            }
                        }
                    }
                }
            }
        }
      else
        return -1;
    }

    /// <summary>
    /// This alternative accepts a declaration only when a ')' comes right after it. It returns
    /// declarationEnd, the position before that ')', so the ')' acts as a lookahead and is not
    /// consumed. usingStatement consumes the same ')' itself. Returning closeEnd instead would make
    /// usingStatement look for a second ')'.
    /// </summary>
    private int __GENERATED_PEG__RULE__resourceAcquisition_var__(int pos, string text) {
      // A declaration has to match first. The ')' test below is tried only on its end position.
      int declarationEnd = __GENERATED_PEG__RULE__localVariableDeclaration__(pos, text);
      if (declarationEnd < 0)
        return -1;
      else
        {
          // Lookahead only. closeEnd is tested but never returned.
          int closeEnd = (declarationEnd < text.Length && text[declarationEnd] == ')') ? declarationEnd + 1 : -1;
          if (closeEnd < 0)
            return -1;
          else
            return declarationEnd;
        }
    }

    /// <summary>
    /// Reached only through resourceAcquisition, after the declaration alternative has failed at
    /// the same pos.
    /// </summary>
    private int __GENERATED_PEG__RULE__resourceAcquisition_expr__(int pos, string text) {
      return __GENERATED_PEG__RULE__expression__(pos, text);
    }
    /// <summary>
    /// Ordered choice: declaration-followed-by-')' first, then expression from the same pos. A
    /// declaration followed by anything other than ')' makes the first alternative fail, so the
    /// whole text is recognized again as an expression. Whichever alternative wins, the result
    /// stops before ')'.
    /// </summary>
    private int __GENERATED_PEG__RULE__resourceAcquisition__(int pos, string text) {
      int declarationEnd = __GENERATED_PEG__RULE__resourceAcquisition_var__(pos, text);
      if (declarationEnd >= 0)
        return declarationEnd;
      else
        return __GENERATED_PEG__RULE__resourceAcquisition_expr__(pos, text);
    }

    /// <summary>
    /// Sequence: keyword "using", S, '(', s, resource acquisition, ')', s, embedded statement. Same
    /// shape as lockStatement, but with resourceAcquisition in place of the expression.
    /// </summary>
    private int __GENERATED_PEG__RULE__usingStatement__(int pos, string text) {
      int keywordEnd = (pos + 4 < text.Length && text[pos + 0] == 'u' && text[pos + 1] == 's' && text[pos + 2] == 'i' && text[pos + 3] == 'n' && text[pos + 4] == 'g')
        ? pos + 5
        : -1;
      if (keywordEnd >= 0)
        {
          int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
          if (afterSpace < 0)
            return -1;
          else
            {
              int openEnd = (afterSpace < text.Length && text[afterSpace] == '(') ? afterSpace + 1 : -1;
              if (openEnd < 0)
                return -1;
              else
                {
                  int resourceStart = __GENERATED_PEG__RULE__s__(openEnd, text);
                  if (resourceStart < 0)
                    return -1;
                  else
                    {
                      // The result of resourceAcquisition never includes the closing ')', for
                      // either alternative, so the check that follows finds it at resourceEnd.
                      int resourceEnd = __GENERATED_PEG__RULE__resourceAcquisition__(resourceStart, text);
                      if (resourceEnd < 0)
                        return -1;
                      else
                        {
                          // This is the ')' that the declaration alternative only peeked at. It is
                          // consumed here exactly once.
                          int closeEnd = (resourceEnd < text.Length && text[resourceEnd] == ')') ? resourceEnd + 1 : -1;
                          if (closeEnd < 0)
                            return -1;
                          else
                            {
                              int bodyStart = __GENERATED_PEG__RULE__s__(closeEnd, text);
                              if (bodyStart < 0)
                                return -1;
                              else
                                return __GENERATED_PEG__RULE__embeddedStatement__(bodyStart, text);
                            }
                        }
                    }
                }
            }
        }
      else
        return -1;
    }

    /// <summary>
    /// Sequence: "yield", S, "return", S, expression, then the semicolon rule. The result is the
    /// end that semicolon returns.
    /// </summary>
    private int __GENERATED_PEG__RULE__yieldStatement_return__(int pos, string text) {
      // The bounds test pos + 4 covers the five characters of "yield".
      int keywordEnd = (pos + 4 < text.Length && text[pos + 0] == 'y' && text[pos + 1] == 'i' && text[pos + 2] == 'e' && text[pos + 3] == 'l' && text[pos + 4] == 'd')
        ? pos + 5
        : -1;
      if (keywordEnd >= 0)
        {
          int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
          if (afterSpace < 0)
            return -1;
          else
            {
              // The test afterSpace + 5 < text.Length covers the six characters of "return" before
              // they are compared. A different word here, such as "break", fails this alternative.
              int returnEnd = (afterSpace + 5 < text.Length && text[afterSpace + 0] == 'r' && text[afterSpace + 1] == 'e' && text[afterSpace + 2] == 't' && text[afterSpace + 3] == 'u' && text[afterSpace + 4] == 'r' && text[afterSpace + 5] == 'n')
                ? afterSpace + 6
                : -1;
              if (returnEnd < 0)
                return -1;
              else
                {
                  // S must succeed between "return" and the expression, and its end is where the
                  // expression starts.
                  int exprStart = __GENERATED_PEG__RULE__S__(returnEnd, text);
                  if (exprStart < 0)
                    return -1;
                  else
                    {
                      int exprEnd = __GENERATED_PEG__RULE__expression__(exprStart, text);
                      if (exprEnd < 0)
                        return -1;
                      else
                        return __GENERATED_PEG__RULE__semicolon__(exprEnd, text);
                    }
                }
            }
        }
      else
        return -1;
    }
    /// <summary>
    /// Matches one ';' at pos and then returns whatever s returns from just after it. Both yield
    /// forms end through this rule.
    /// </summary>
    private int __GENERATED_PEG__RULE__semicolon__(int pos, string text) {
      int semicolonEnd = (pos < text.Length && text[pos] == ';') ? pos + 1 : -1;
      if (semicolonEnd < 0)
        return -1;
      else
        return __GENERATED_PEG__RULE__s__(semicolonEnd, text);
    }

    /// <summary>
    /// Sequence: "yield", S, "break", S, semicolon. Unlike the return form, no expression is read.
    /// </summary>
    private int __GENERATED_PEG__RULE__yieldStatement_break__(int pos, string text) {
      int keywordEnd = (pos + 4 < text.Length && text[pos + 0] == 'y' && text[pos + 1] == 'i' && text[pos + 2] == 'e' && text[pos + 3] == 'l' && text[pos + 4] == 'd')
        ? pos + 5
        : -1;
      if (keywordEnd >= 0)
        {
          int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
          if (afterSpace < 0)
            return -1;
          else
            {
              // The test afterSpace + 4 covers the five characters of "break".
              int breakEnd = (afterSpace + 4 < text.Length && text[afterSpace + 0] == 'b' && text[afterSpace + 1] == 'r' && text[afterSpace + 2] == 'e' && text[afterSpace + 3] == 'a' && text[afterSpace + 4] == 'k')
                ? afterSpace + 5
                : -1;
              if (breakEnd < 0)
                return -1;
              else
                {
                  // S is also required between "break" and ';', and its end is handed to
                  // semicolon.
                  int semicolonStart = __GENERATED_PEG__RULE__S__(breakEnd, text);
                  if (semicolonStart < 0)
                    return -1;
                  else
                    return __GENERATED_PEG__RULE__semicolon__(semicolonStart, text);
                }
            }
        }
      else
        return -1;
    }
    /// <summary>
    /// Ordered choice with return tried first. Both alternatives match "yield" from the same pos,
    /// so for "yield break;" the keyword is scanned twice. The return alternative fails at 'b',
    /// where it needs 'r', and the break alternative then succeeds from the start.
    /// </summary>
    private int __GENERATED_PEG__RULE__yieldStatement__(int pos, string text) {
      int yieldReturnEnd = __GENERATED_PEG__RULE__yieldStatement_return__(pos, text);
      if (yieldReturnEnd >= 0)
        return yieldReturnEnd;
      else
        return __GENERATED_PEG__RULE__yieldStatement_break__(pos, text);
    }

    /// <summary>
    /// Keyword "unsafe" (six characters, bounds test pos + 5), then S, then a block, like
    /// checkedStatement.
    /// </summary>
    private int __GENERATED_PEG__RULE__unsafeStatement__(int pos, string text) {
      int keywordEnd = (pos + 5 < text.Length && text[pos + 0] == 'u' && text[pos + 1] == 'n' && text[pos + 2] == 's' && text[pos + 3] == 'a' && text[pos + 4] == 'f' && text[pos + 5] == 'e')
        ? pos + 6
        : -1;
      if (keywordEnd >= 0)
        {
          int bodyStart = __GENERATED_PEG__RULE__S__(keywordEnd, text);
          if (bodyStart < 0)
            return -1;
          else
            return __GENERATED_PEG__RULE__block__(bodyStart, text);
        }
      else
        return -1;
    }

    /// <summary>
    /// Matches the letters "var" and then requires S. The result is S's end, so the declarators
    /// that follow start after it.
    /// </summary>
    private int __GENERATED_PEG__RULE__localVariableType_var__(int pos, string text) {
      int keywordEnd = (pos + 2 < text.Length && text[pos + 0] == 'v' && text[pos + 1] == 'a' && text[pos + 2] == 'r')
        ? pos + 3
        : -1;
      if (keywordEnd < 0)
        return -1;
      else
        return __GENERATED_PEG__RULE__S__(keywordEnd, text);
    }
    /// <summary>
    /// Fallback alternative that delegates the whole type to anyType from the original pos.
    /// </summary>
    private int __GENERATED_PEG__RULE__localVariableType_any__(int pos, string text) {
      return __GENERATED_PEG__RULE__anyType__(pos, text);
    }
    /// <summary>
    /// Ordered choice. If "var" is absent, or S fails after it, anyType is tried from the same pos,
    /// so a type name that merely begins with "var" can still be read by anyType.
    /// </summary>
    private int __GENERATED_PEG__RULE__localVariableType__(int pos, string text) {
      int varEnd = __GENERATED_PEG__RULE__localVariableType_var__(pos, text);
      if (varEnd >= 0)
        return varEnd;
      else
        return __GENERATED_PEG__RULE__localVariableType_any__(pos, text);
    }

    /// <summary>
    /// Sequence: "stackalloc", S, type, '[', s, expression, ']', s. The result is the position
    /// after the final s.
    /// </summary>
    private int __GENERATED_PEG__RULE__stackallocInitializer__(int pos, string text) {
      // Ten characters are compared, so the bounds test is pos + 9 and a match ends at pos + 10.
      int keywordEnd = (pos + 9 < text.Length && text[pos + 0] == 's' && text[pos + 1] == 't' && text[pos + 2] == 'a' && text[pos + 3] == 'c' && text[pos + 4] == 'k' && text[pos + 5] == 'a' && text[pos + 6] == 'l' && text[pos + 7] == 'l' && text[pos + 8] == 'o' && text[pos + 9] == 'c')
        ? pos + 10
        : -1;
      if (keywordEnd >= 0)
        {
          int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
          if (afterSpace < 0)
            return -1;
          else
            {
              // The type starts where S ended, and the '[' must follow at typeEnd with nothing
              // skipped in between.
              int typeEnd = __GENERATED_PEG__RULE__anyType__(afterSpace, text);
              if (typeEnd < 0)
                return -1;
              else
                {
                  int openEnd = (typeEnd < text.Length && text[typeEnd] == '[') ? typeEnd + 1 : -1;
                  if (openEnd < 0)
                    return -1;
                  else
                    {
                      int exprStart = __GENERATED_PEG__RULE__s__(openEnd, text);
                      if (exprStart < 0)
                        return -1;
                      else
                        {
                          // The element count is any expression. Its end has to be exactly at ']'.
                          int exprEnd = __GENERATED_PEG__RULE__expression__(exprStart, text);
                          if (exprEnd < 0)
                            return -1;
                          else
                            {
                              // ']' must be at exprEnd, and s after it gives the result.
                              int closeEnd = (exprEnd < text.Length && text[exprEnd] == ']') ? exprEnd + 1 : -1;
                              if (closeEnd < 0)
                                return -1;
                              else
                                return __GENERATED_PEG__RULE__s__(closeEnd, text);
                            }
                        }
                    }
                }
            }
        }
      else
        return -1;
    }
    /// <summary>
    /// Thin wrapper so that initializer choices can name the plain-expression case. It returns
    /// expression's result unchanged.
    /// </summary>
    private int __GENERATED_PEG__RULE__expressionInitializer__(int pos, string text) {
      return __GENERATED_PEG__RULE__expression__(pos, text);
    }

    /// <summary>
    /// Sequence: identifier, '=', s, then a value. The value is a brace initializer when one
    /// matches at valueStart, and an expression from the same valueStart otherwise.
    /// </summary>
    private int __GENERATED_PEG__RULE__propertyInitializer__(int pos, string text) {
      int nameEnd = __GENERATED_PEG__RULE__identifier__(pos, text);
      if (nameEnd < 0)
        return -1;
      else
        {
          // '=' has to sit exactly at nameEnd. Nothing between the identifier and '=' is skipped
          // by this rule.
          int equalsEnd = (nameEnd < text.Length && text[nameEnd] == '=') ? nameEnd + 1 : -1;
          if (equalsEnd < 0)
            return -1;
          else
            {
              int valueStart = __GENERATED_PEG__RULE__s__(equalsEnd, text);
              if (valueStart < 0)
                return -1;
              else
                {
                  // Nested ordered choice. A '{'-led value is tried first, so a nested initializer
                  // list is never handed to expression when complexInitializer accepts it.
                  int complexEnd = __GENERATED_PEG__RULE__complexInitializer__(valueStart, text);
                  if (complexEnd >= 0)
                    return complexEnd;
                  else
                    return __GENERATED_PEG__RULE__expressionInitializer__(valueStart, text);
                }
            }
        }
    }
    /// <summary>
    /// Ordered choice over four forms from the same pos: complex, stackalloc, property, expression.
    /// Because propertyInitializer comes before expressionInitializer, text like "a = b" is taken
    /// as a name-value pair when it fits, and expressionInitializer sees pos only when that fails.
    /// </summary>
    private int __GENERATED_PEG__RULE__variableInitializer__(int pos, string text) {
      int complexEnd = __GENERATED_PEG__RULE__complexInitializer__(pos, text);
      if (complexEnd < 0)
        {
          int stackallocEnd = __GENERATED_PEG__RULE__stackallocInitializer__(pos, text);
          if (stackallocEnd < 0)
            {
              int propertyEnd = __GENERATED_PEG__RULE__propertyInitializer__(pos, text);
              if (propertyEnd >= 0)
                return propertyEnd;
              else
                return __GENERATED_PEG__RULE__expressionInitializer__(pos, text);
            }
          else
            return stackallocEnd;
        }
      else
        return complexEnd;
    }

    /// <summary>
    /// One or more variable initializers separated by commas. It returns -1 only when the first
    /// item fails, and otherwise the end of the last item that matched.
    /// </summary>
    private int __GENERATED_PEG__RULE__variableInitializerList__(int pos, string text) {
      int firstEnd = __GENERATED_PEG__RULE__variableInitializer__(pos, text);
      if (firstEnd < 0)
        return -1;
      else
        {
          // end always holds the end of the last successfully matched item.
          int end = firstEnd;
          while (true)
            {
              // Each extra item needs ',' exactly at end, then s, then a full initializer. A
              // failure at any of the three makes this iteration fail as a whole.
              int commaEnd = (end < text.Length && text[end] == ',') ? end + 1 : -1;
              int initializerEnd;
              if (commaEnd < 0)
                initializerEnd = -1;
              else
                {
                  int initializerStart = __GENERATED_PEG__RULE__s__(commaEnd, text);
                  if (initializerStart < 0)
                    initializerEnd = -1;
                  else
                    initializerEnd = __GENERATED_PEG__RULE__variableInitializer__(initializerStart, text);
                }
              // When a comma or item fails, end keeps the last good position, so a trailing ',' is
              // left unconsumed. For example, with "1, 2, }" the list ends at the second ',',
              // which complexInitializer then takes as an optional trailing comma.
              if (initializerEnd < 0)
                break;
              else
                end = initializerEnd;
            }
          return end;
        }
    }

    /// <summary>
    /// Sequence: '{', s, optional initializer list with optional trailing comma, '}', s. The result
    /// is the position after the final s.
    /// </summary>
    private int __GENERATED_PEG__RULE__complexInitializer__(int pos, string text) {
      int openEnd = (pos < text.Length && text[pos] == '{') ? pos + 1 : -1;
      if (openEnd < 0)
        return -1;
      else
        {
          int listStart = __GENERATED_PEG__RULE__s__(openEnd, text);
          if (listStart < 0)
            return -1;
          else
            {
              // The list is optional. A -1 here does not fail the rule; it only means the braces
              // are empty.
              int listEnd = __GENERATED_PEG__RULE__variableInitializerList__(listStart, text);
              int itemsEnd;
              if (listEnd >= 0)
                {
                  // The trailing comma after the last initializer is optional. If ',' or the
                  // whitespace after it fails, the position stays at the end of the list (listEnd).
                  int commaEnd = (listEnd < text.Length && text[listEnd] == ',') ? listEnd + 1 : -1;
                  // afterComma stays -1 unless both ',' and the s after it succeed.
                  int afterComma;
                  if (commaEnd < 0)
                    afterComma = -1;
                  else
                    afterComma = __GENERATED_PEG__RULE__s__(commaEnd, text);
                  if (afterComma < 0)
                    itemsEnd = listEnd;
                  else
                    itemsEnd = afterComma;
                }
              else
                itemsEnd = -1;
              // With no list, content resumes at listStart, so "{ }" and "{}" both reach the
              // closing-brace test.
              int contentEnd = itemsEnd < 0 ? listStart : itemsEnd;
              if (contentEnd < 0)
                return -1;
              else
                {
                  // '}' has to be exactly at contentEnd. Text such as "{ 1 2 }" fails here,
                  // because the list stops after "1".
                  int closeEnd = (contentEnd < text.Length && text[contentEnd] == '}') ? contentEnd + 1 : -1;
                  if (closeEnd < 0)
                    return -1;
                  else
                    return __GENERATED_PEG__RULE__s__(closeEnd, text);
                }
            }
        }
    }

    /// <summary>
    /// Identifier with an optional "= initializer" part. It returns -1 only when the identifier
    /// fails.
    /// </summary>
    private int __GENERATED_PEG__RULE__variableDeclarator__(int pos, string text) {
      int nameEnd = __GENERATED_PEG__RULE__identifier__(pos, text);
      if (nameEnd < 0)
        return -1;
      else
        {
          // '=' must be exactly at nameEnd. Without it, the declarator is just the name.
          int equalsEnd = (nameEnd < text.Length && text[nameEnd] == '=') ? nameEnd + 1 : -1;
          int initializerEnd;
          if (equalsEnd < 0)
            initializerEnd = -1;
          else
            {
              int initializerStart = __GENERATED_PEG__RULE__s__(equalsEnd, text);
              if (initializerStart < 0)
                initializerEnd = -1;
              else
                {
                  // Here the order is stackalloc, expression, complex, so a '{'-led value reaches
                  // complexInitializer only after expressionInitializer has failed on it, unlike
                  // variableInitializer, which tries complex first.
                  int stackallocEnd = __GENERATED_PEG__RULE__stackallocInitializer__(initializerStart, text);
                  if (stackallocEnd < 0)
                    {
                      int expressionEnd = __GENERATED_PEG__RULE__expressionInitializer__(initializerStart, text);
                      if (expressionEnd >= 0)
                        initializerEnd = expressionEnd;
                      else
                        initializerEnd = __GENERATED_PEG__RULE__complexInitializer__(initializerStart, text);
                    }
                  else
                    initializerEnd = stackallocEnd;
                }
            }
          // When '=' is present but no initializer matches, the result falls back to nameEnd and
          // the '=' is left unconsumed. For "x = ;" this returns the end of "x", and the caller
          // sees the '=' next.
          return initializerEnd < 0 ? nameEnd : initializerEnd;
        }
    }

    /// <summary>
    /// Comma-separated declarators, one or more, with the same loop shape as
    /// variableInitializerList. A trailing ',' is left unconsumed.
    /// </summary>
    private int __GENERATED_PEG__RULE__variableDeclarators__(int pos, string text) {
      int firstEnd = __GENERATED_PEG__RULE__variableDeclarator__(pos, text);
      if (firstEnd < 0)
        return -1;
      else
        {
          int end = firstEnd;
          while (true)
            {
              // The next declarator is tried only when ',' sits exactly at the current end.
              int commaEnd = (end < text.Length && text[end] == ',') ? end + 1 : -1;
              int declaratorEnd;
              if (commaEnd < 0)
                declaratorEnd = -1;
              else
                {
                  int declaratorStart = __GENERATED_PEG__RULE__s__(commaEnd, text);
                  if (declaratorStart < 0)
                    declaratorEnd = -1;
                  else
                    declaratorEnd = __GENERATED_PEG__RULE__variableDeclarator__(declaratorStart, text);
                }
              // A failed comma or declarator ends the loop without failing the rule. end still
              // marks the last good declarator.
              if (declaratorEnd < 0)
                break;
              else
                end = declaratorEnd;
            }
          return end;
        }
    }

    /// <summary>
    /// Sequence of a local variable type and its declarators. The declarators start where the type
    /// rule ended, which includes the S that follows "var".
    /// </summary>
    private int __GENERATED_PEG__RULE__localVariableDeclaration__(int pos, string text) {
      int typeEnd = __GENERATED_PEG__RULE__localVariableType__(pos, text);
      if (typeEnd < 0)
        return -1;
      else
        return __GENERATED_PEG__RULE__variableDeclarators__(typeEnd, text);
    }

    /// <summary>
    /// Sequence: "fixed", S, '(', s, local variable declaration, ')', s, embedded statement. Unlike
    /// using, only a declaration is accepted inside the parentheses, with no expression fallback.
    /// </summary>
    private int __GENERATED_PEG__RULE__fixedStatement__(int pos, string text) {
      int keywordEnd = (pos + 4 < text.Length && text[pos + 0] == 'f' && text[pos + 1] == 'i' && text[pos + 2] == 'x' && text[pos + 3] == 'e' && text[pos + 4] == 'd')
        ? pos + 5
        : -1;
      if (keywordEnd >= 0)
        {
          int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
          if (afterSpace < 0)
            return -1;
          else
            {
              int openEnd = (afterSpace < text.Length && text[afterSpace] == '(') ? afterSpace + 1 : -1;
              if (openEnd < 0)
                return -1;
              else
                {
                  int declarationStart = __GENERATED_PEG__RULE__s__(openEnd, text);
                  if (declarationStart < 0)
                    return -1;
                  else
                    {
                      // The declaration's end has to be exactly at ')', because this rule skips
                      // nothing before the closing parenthesis.
                      int declarationEnd = __GENERATED_PEG__RULE__localVariableDeclaration__(declarationStart, text);
                      if (declarationEnd < 0)
                        return -1;
                      else
                        {
                          int closeEnd = (declarationEnd < text.Length && text[declarationEnd] == ')') ? declarationEnd + 1 : -1;
                          if (closeEnd < 0)
                            return -1;
                          else
                            {
                              int bodyStart = __GENERATED_PEG__RULE__s__(closeEnd, text);
                              if (bodyStart < 0)
                                return -1;
                              else
                                return __GENERATED_PEG__RULE__embeddedStatement__(bodyStart, text);
                            }
                        }
                    }
                }
            }
        }
      else
        return -1;
    }

    /// <summary>
    /// Ordered choice over fourteen statement forms, each tried from the same pos. The first
    /// non-negative result is returned even if a later form would match more text. If all fail, the
    /// result is fixedStatement's -1.
    /// </summary>
    private int __GENERATED_PEG__RULE__embeddedStatement__(int pos, string text) {
      // block is tried first, so text that block accepts is never offered to the other forms.
      int blockEnd = __GENERATED_PEG__RULE__block__(pos, text);
      if (blockEnd < 0)
        {
          // The empty statement is tried before any statement that has content.
          int emptyEnd = __GENERATED_PEG__RULE__emptyStatement__(pos, text);
          if (emptyEnd < 0)
            {
              // expressionStatement comes before every keyword-led form from here on. Any text it
              // accepts is never reconsidered as checked, lock, using, yield, unsafe or fixed.
              int expressionEnd = __GENERATED_PEG__RULE__expressionStatement__(pos, text);
              if (expressionEnd < 0)
                {
                  int selectionEnd = __GENERATED_PEG__RULE__selectionStatement__(pos, text);
                  if (selectionEnd < 0)
                    {
                      int iterationEnd = __GENERATED_PEG__RULE__iterationStatement__(pos, text);
                      if (iterationEnd < 0)
                        {
                          int jumpEnd = __GENERATED_PEG__RULE__jumpStatement__(pos, text);
                          if (jumpEnd < 0)
                            {
                              // try is tried before the checked and unchecked statements, and both
                              // of those require a block body.
                              int tryEnd = __GENERATED_PEG__RULE__tryStatement__(pos, text);
                              if (tryEnd < 0)
                                {
                                  int checkedEnd = __GENERATED_PEG__RULE__checkedStatement__(pos, text);
                                  if (checkedEnd < 0)
                                    {
                                      int uncheckedEnd = __GENERATED_PEG__RULE__uncheckedStatement__(pos, text);
                                      if (uncheckedEnd < 0)
                                        {
                                          // lock comes before using and yield. Each of these
                                          // starts with a different keyword, so at most one of the
                                          // three can match at a given pos.
                                          int lockEnd = __GENERATED_PEG__RULE__lockStatement__(pos, text);
                                          if (lockEnd < 0)
                                            {
                                              int usingEnd = __GENERATED_PEG__RULE__usingStatement__(pos, text);
                                              if (usingEnd < 0)
                                                {
                                                  int yieldEnd = __GENERATED_PEG__RULE__yieldStatement__(pos, text);
                                                  if (yieldEnd < 0)
                                                    {
                                                      // unsafe and fixed are the last two alternatives.
                                                      // The result of fixedStatement is returned as-is,
                                                      // including -1.
                                                      int unsafeEnd = __GENERATED_PEG__RULE__unsafeStatement__(pos, text);
                                                      if (unsafeEnd >= 0)
                                                        return unsafeEnd;
                                                      else
                                                        return __GENERATED_PEG__RULE__fixedStatement__(pos, text);
                                                    }
                                                  else
                                                    return yieldEnd;
                                                }
                                              else
                                                return usingEnd;
                                            }
                                          else
                                            return lockEnd;
                                        }
                                      else
                                        return uncheckedEnd;
                                    }
                                  else
                                    return checkedEnd;
                                }
                              else
                                return tryEnd;
                            }
                          else
                            return jumpEnd;
                        }
                      else
                        return iterationEnd;
                    }
                  else
                    return selectionEnd;
                }
              else
                return expressionEnd;
            }
          else
            return emptyEnd;
        }
      else
        return blockEnd;
    }
    /// <summary>
    /// Ordered choice: labeled statement, then declaration statement, then embedded statement, all
    /// from the same pos. A text that declarationStatement accepts never reaches embeddedStatement.
    /// </summary>
    private int __GENERATED_PEG__RULE__statement__(int pos, string text) {
      int labeledEnd = __GENERATED_PEG__RULE__labeledStatement__(pos, text);
      if (labeledEnd < 0)
        {
          int declarationEnd = __GENERATED_PEG__RULE__declarationStatement__(pos, text);
          if (declarationEnd >= 0)
            return declarationEnd;
          else
            return __GENERATED_PEG__RULE__embeddedStatement__(pos, text);
        }
      else
        return labeledEnd;
    }
    /// <summary>
    /// One or more statements in a row. cnt counts the successes only so that an empty run can be
    /// told apart from a match.
    /// </summary>
    private int __GENERATED_PEG__RULE__statementList__(int pos, string text) {
      int cnt = 0;
      int end = pos;
      while (true)
        {
          // Each statement starts where the previous one ended. The first failure ends the loop
          // and keeps the last good end.
          int statementEnd = __GENERATED_PEG__RULE__statement__(end, text);
          if (statementEnd < 0)
            break;
          else
            {
              int nextCount = cnt + 1;
              end = statementEnd;
              cnt = nextCount;
            }
        }
      // With zero statements the rule fails with -1 rather than returning pos, and block turns
      // that into empty content.
      if (cnt < 1)
        return -1;
      else
        return end;
    }
    /// <summary>
    /// Sequence: '{', s, optional statement list, '}', s. Nesting comes from statementList, which
    /// recurses through statement and embeddedStatement back into block.
    /// </summary>
    private int __GENERATED_PEG__RULE__block__(int pos, string text) {
      int openEnd = (pos < text.Length && text[pos] == '{') ? pos + 1 : -1;
      if (openEnd < 0)
        return -1;
      else
        {
          int listStart = __GENERATED_PEG__RULE__s__(openEnd, text);
          if (listStart < 0)
            return -1;
          else
            {
              int listEnd = __GENERATED_PEG__RULE__statementList__(listStart, text);
              // Empty blocks: a failed statement list leaves content at listStart, so "{ }" still
              // reaches the '}' test.
              int contentEnd = listEnd < 0 ? listStart : listEnd;
              if (contentEnd < 0)
                return -1;
              else
                {
                  // '}' has to be exactly at contentEnd. A statement the list could not recognize
                  // stops the list before the '}', and the block fails.
                  int closeEnd = (contentEnd < text.Length && text[contentEnd] == '}') ? contentEnd + 1 : -1;
                  if (closeEnd < 0)
                    return -1;
                  else
                    return __GENERATED_PEG__RULE__s__(closeEnd, text);
                }
            }
        }
    }

    /// <summary>
    /// Sequence: "delegate", S, optional explicit signature, then a block. Eight characters are
    /// compared, so the bounds test is pos + 7.
    /// </summary>
    private int __GENERATED_PEG__RULE__anonymousMethodExpression__(int pos, string text) {
      int keywordEnd = (pos + 7 < text.Length && text[pos + 0] == 'd' && text[pos + 1] == 'e' && text[pos + 2] == 'l' && text[pos + 3] == 'e' && text[pos + 4] == 'g' && text[pos + 5] == 'a' && text[pos + 6] == 't' && text[pos + 7] == 'e')
        ? pos + 8
        : -1;
      if (keywordEnd >= 0)
        {
          int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
          if (afterSpace < 0)
            return -1;
          else
            {
              // The signature is optional. When it fails, the block is looked for directly at
              // afterSpace.
              int signatureEnd = __GENERATED_PEG__RULE__explicitAnonymousFunctionSignature__(afterSpace, text);
              int bodyStart = signatureEnd < 0 ? afterSpace : signatureEnd;
              if (bodyStart < 0)
                return -1;
              else
                return __GENERATED_PEG__RULE__block__(bodyStart, text);
            }
        }
      else
        return -1;
    }

    /// <summary>
    /// Sequence: "sizeof", S, '(', s, type, ')', s. The operand must be accepted by anyType, not by
    /// expression.
    /// </summary>
    private int __GENERATED_PEG__RULE__sizeofExpression__(int pos, string text) {
      int keywordEnd = (pos + 5 < text.Length && text[pos + 0] == 's' && text[pos + 1] == 'i' && text[pos + 2] == 'z' && text[pos + 3] == 'e' && text[pos + 4] == 'o' && text[pos + 5] == 'f')
        ? pos + 6
        : -1;
      if (keywordEnd >= 0)
        {
          int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
          if (afterSpace < 0)
            return -1;
          else
            {
              int openEnd = (afterSpace < text.Length && text[afterSpace] == '(') ? afterSpace + 1 : -1;
              if (openEnd < 0)
                return -1;
              else
                {
                  int typeStart = __GENERATED_PEG__RULE__s__(openEnd, text);
                  if (typeStart < 0)
                    return -1;
                  else
                    {
                      int typeEnd = __GENERATED_PEG__RULE__anyType__(typeStart, text);
                      if (typeEnd < 0)
                        return -1;
                      else
                        {
                          // ')' must be exactly at typeEnd, and s after it gives the result.
                          int closeEnd = (typeEnd < text.Length && text[typeEnd] == ')') ? typeEnd + 1 : -1;
                          if (closeEnd < 0)
                            return -1;
                          else
                            return __GENERATED_PEG__RULE__s__(closeEnd, text);
                        }
                    }
                }
            }
        }
      else
        return -1;
    }

    /// <summary>
    /// Ordered choice over fourteen primary-expression forms from the same pos. query is tried
    /// first and sizeof last, so a keyword-led form such as "sizeof(...)" is reached only after
    /// every earlier alternative has failed at that pos.
    /// </summary>
    private int __GENERATED_PEG__RULE__otherExpression__(int pos, string text) {
      int queryEnd = __GENERATED_PEG__RULE__queryExpression__(pos, text);
      if (queryEnd < 0)
        {
          // simpleName is tried before literals and every keyword-led form. Its acceptance at pos
          // decides the result, regardless of what the later forms would match.
          int simpleNameEnd = __GENERATED_PEG__RULE__simpleName__(pos, text);
          if (simpleNameEnd < 0)
            {
              int literalEnd = __GENERATED_PEG__RULE__literalExpression__(pos, text);
              if (literalEnd < 0)
                {
                  int parenthesizedEnd = __GENERATED_PEG__RULE__parenthesizedExpression__(pos, text);
                  if (parenthesizedEnd < 0)
                    {
                      int thisEnd = __GENERATED_PEG__RULE__thisAccess__(pos, text);
                      if (thisEnd < 0)
                        {
                          int baseEnd = __GENERATED_PEG__RULE__baseAccess__(pos, text);
                          if (baseEnd < 0)
                            {
                              int predefinedEnd = __GENERATED_PEG__RULE__predefinedAccess__(pos, text);
                              if (predefinedEnd < 0)
                                {
                                  int newEnd = __GENERATED_PEG__RULE__newExpression__(pos, text);
                                  if (newEnd < 0)
                                    {
                                      int typeofEnd = __GENERATED_PEG__RULE__typeofExpression__(pos, text);
                                      if (typeofEnd < 0)
                                        {
                                          int checkedEnd = __GENERATED_PEG__RULE__checkedExpression__(pos, text);
                                          if (checkedEnd < 0)
                                            {
                                              int uncheckedEnd = __GENERATED_PEG__RULE__uncheckedExpression__(pos, text);
                                              if (uncheckedEnd < 0)
                                                {
                                                  int defaultEnd = __GENERATED_PEG__RULE__defaultValueExpression__(pos, text);
                                                  if (defaultEnd < 0)
                                                    {
                                                      // The last two alternatives. sizeofExpression's
                                                      // result is returned as-is, so -1 here means no form
                                                      // matched.
                                                      int anonymousMethodEnd = __GENERATED_PEG__RULE__anonymousMethodExpression__(pos, text);
                                                      if (anonymousMethodEnd >= 0)
                                                        return anonymousMethodEnd;
                                                      else
                                                        return __GENERATED_PEG__RULE__sizeofExpression__(pos, text);
                                                    }
                                                  else
                                                    return defaultEnd;
                                                }
                                              else
                                                return uncheckedEnd;
                                            }
                                          else
                                            return checkedEnd;
                                        }
                                      else
                                        return typeofEnd;
                                    }
                                  else
                                    return newEnd;
                                }
                              else
                                return predefinedEnd;
                            }
                          else
                            return baseEnd;
                        }
                      else
                        return thisEnd;
                    }
                  else
                    return parenthesizedEnd;
                }
              else
                return literalEnd;
            }
          else
            return simpleNameEnd;
        }
      else
        return queryEnd;
    }

    /// <summary>
    /// Sequence: '[', s, optional argument list, ']', s. A failed list leaves content at listStart,
    /// so "[]" and "[ ]" are accepted.
    /// </summary>
    private int __GENERATED_PEG__RULE__indexerArguments__(int pos, string text) {
      int openEnd = (pos < text.Length && text[pos] == '[') ? pos + 1 : -1;
      if (openEnd < 0)
        return -1;
      else
        {
          int listStart = __GENERATED_PEG__RULE__s__(openEnd, text);
          if (listStart < 0)
            return -1;
          else
            {
              int listEnd = __GENERATED_PEG__RULE__argumentList__(listStart, text);
              int contentEnd = listEnd < 0 ? listStart : listEnd;
              if (contentEnd < 0)
                return -1;
              else
                {
                  // ']' must be exactly at contentEnd. For "[a,]" the list stops at the ',',
                  // because argumentList leaves a trailing comma, so no ']' is found there and the
                  // rule returns -1.
                  int closeEnd = (contentEnd < text.Length && text[contentEnd] == ']') ? contentEnd + 1 : -1;
                  if (closeEnd < 0)
                    return -1;
                  else
                    return __GENERATED_PEG__RULE__s__(closeEnd, text);
                }
            }
        }
    }

    /// <summary>
    /// Named-argument prefix: identifier, then a single ':', then s. The result is s's end, or -1
    /// when there is no prefix.
    /// </summary>
    private int __GENERATED_PEG__RULE__argumentName__(int pos, string text) {
      int nameEnd = __GENERATED_PEG__RULE__identifier__(pos, text);
      if (nameEnd < 0)
        return -1;
      else
        {
          // ':' has to be exactly at nameEnd. A missing colon means there is no name prefix.
          int colonEnd = (nameEnd < text.Length && text[nameEnd] == ':') ? nameEnd + 1 : -1;
          int prefixEnd;
          if (colonEnd < 0)
            prefixEnd = -1;
          else
            {
              // A second ':' right after the first means "::", the alias qualifier, not a named
              // argument, so the prefix is rejected. For "a::b" this gives -1, and argument then
              // recognizes the whole text from pos as an expression.
              int secondColonEnd = (colonEnd < text.Length && text[colonEnd] == ':') ? colonEnd + 1 : -1;
              if (secondColonEnd >= 0)
                prefixEnd = -1;
              else
                prefixEnd = colonEnd;
            }
          if (prefixEnd < 0)
            return -1;
          else
            return __GENERATED_PEG__RULE__s__(prefixEnd, text);
        }
    }

    /// <summary>
    /// Matches "out" or "ref" followed by S, and returns S's end or -1.
    /// </summary>
    private int __GENERATED_PEG__RULE__argumentModfier__(int pos, string text) {
      int modifierEnd;
      // The first character picks the candidate keyword. The bounds test pos + 2 covers all three
      // characters before any is read. A word starting with 'o' that is not "out" fails without
      // trying "ref", which cannot match anyway because it starts with 'r'.
      if (pos + 2 < text.Length && text[pos + 0] == 'o')
        modifierEnd = (text[pos + 1] == 'u' && text[pos + 2] == 't') ? pos + 3 : -1;
      else
        if (pos + 2 < text.Length && text[pos + 0] == 'r')
          modifierEnd = (text[pos + 1] == 'e' && text[pos + 2] == 'f') ? pos + 3 : -1;
        else
          modifierEnd = -1;
      if (modifierEnd < 0)
        return -1;
      else
        return __GENERATED_PEG__RULE__S__(modifierEnd, text);
    }
    /// <summary>
    /// Both the name prefix and the modifier are optional. When either fails, matching goes on from
    /// the unchanged position, so modifierStart and exprStart are never negative here, and the
    /// expression alone decides success.
    /// </summary>
    private int __GENERATED_PEG__RULE__argument__(int pos, string text) {
      // A failed name prefix leaves the position at pos, so an unnamed argument continues from the
      // original start.
      int nameEnd = __GENERATED_PEG__RULE__argumentName__(pos, text);
      int modifierStart = nameEnd < 0 ? pos : nameEnd;
      if (modifierStart < 0)
        return -1;
      else
        {
          // The modifier is looked for after the name, so a named argument may carry "out" or
          // "ref" after its colon, but not before the name.
          int modifierEnd = __GENERATED_PEG__RULE__argumentModfier__(modifierStart, text);
          int exprStart = modifierEnd < 0 ? modifierStart : modifierEnd;
          if (exprStart < 0)
            return -1;
          else
            return __GENERATED_PEG__RULE__expression__(exprStart, text);
        }
    }

    /// <summary>
    /// One or more arguments separated by commas. It fails only when the first argument fails, and
    /// otherwise returns the end of the last argument that matched.
    /// </summary>
    private int __GENERATED_PEG__RULE__argumentList__(int pos, string text) {
      int firstEnd = __GENERATED_PEG__RULE__argument__(pos, text);
      if (firstEnd < 0)
        return -1;
      else
        {
          int end = firstEnd;
          while (true)
            {
              // Another argument is tried only when ',' sits exactly at end. The s that follows is
              // what lets whitespace come after the comma.
              int commaEnd = (end < text.Length && text[end] == ',') ? end + 1 : -1;
              int argumentEnd;
              if (commaEnd < 0)
                argumentEnd = -1;
              else
                {
                  int argumentStart = __GENERATED_PEG__RULE__s__(commaEnd, text);
                  if (argumentStart < 0)
                    argumentEnd = -1;
                  else
                    argumentEnd = __GENERATED_PEG__RULE__argument__(argumentStart, text);
                }
              // On a failed comma or argument, end stays at the last good argument and any
              // trailing ',' is left for the caller. indexerArguments then rejects the trailing
              // comma, because it needs ']' at that position.
              if (argumentEnd < 0)
                break;
              else
                end = argumentEnd;
            }
          return end;
        }
    }
  }
}
