namespace CSharpParser {
  public partial class Parser {

    private int __GENERATED_PEG__RULE__checkedStatement__(int pos, string text) {
      // The keyword test checks bounds up to the last letter (pos + 6 for the 7 letters) before it
      // reads any character. It matches only a prefix; separating it from the following text is
      // left to S.
      int t1 = (pos + 6 < text.Length && text[pos + 0] == 'c' && text[pos + 1] == 'h' && text[pos + 2] == 'e' && text[pos + 3] == 'c' && text[pos + 4] == 'k' && text[pos + 5] == 'e' && text[pos + 6] == 'd')
        ? pos + 7
        : -1;
      if (t1 >= 0)
        {
          // The keyword must be followed by whatever S accepts before the block.
          int t2 = __GENERATED_PEG__RULE__S__(t1, text);
          if (t2 < 0)
            return -1;
          else
            return __GENERATED_PEG__RULE__block__(t2, text);
        }
      else
        return -1;
    }

    private int __GENERATED_PEG__RULE__uncheckedStatement__(int pos, string text) {
      int t1 = (pos + 8 < text.Length && text[pos + 0] == 'u' && text[pos + 1] == 'n' && text[pos + 2] == 'c' && text[pos + 3] == 'h' && text[pos + 4] == 'e' && text[pos + 5] == 'c' && text[pos + 6] == 'k' && text[pos + 7] == 'e' && text[pos + 8] == 'd')
        ? pos + 9
        : -1;
      if (t1 >= 0)
        {
          int t2 = __GENERATED_PEG__RULE__S__(t1, text);
          if (t2 < 0)
            return -1;
          else
            return __GENERATED_PEG__RULE__block__(t2, text);
        }
      else
        return -1;
    }

    private int __GENERATED_PEG__RULE__lockStatement__(int pos, string text) {
      int t1 = (pos + 3 < text.Length && text[pos + 0] == 'l' && text[pos + 1] == 'o' && text[pos + 2] == 'c' && text[pos + 3] == 'k')
        ? pos + 4
        : -1;
      if (t1 >= 0)
        {
          int t2 = __GENERATED_PEG__RULE__S__(t1, text);
          if (t2 < 0)
            return -1;
          else
            {
              // The "(" must follow S directly. Whitespace before the expression and after ")" is
              // consumed by s.
              int t3 = (t2 < text.Length && text[t2] == '(') ? t2 + 1 : -1;
              if (t3 < 0)
                return -1;
              else
                {
                  int t4 = __GENERATED_PEG__RULE__s__(t3, text);
                  if (t4 < 0)
                    return -1;
                  else
                    {
                      int t5 = __GENERATED_PEG__RULE__expression__(t4, text);
                      if (t5 < 0)
                        return -1;
                      else
                        {
                          int t6 = (t5 < text.Length && text[t5] == ')') ? t5 + 1 : -1;
                          if (t6 < 0)
                            return -1;
                          else
                            {
                              int t7 = __GENERATED_PEG__RULE__s__(t6, text);
                              if (t7 < 0)
                                return -1;
                              else
                                return __GENERATED_PEG__RULE__embeddedStatement__(t7, text);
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
    /// This alternative accepts a declaration only when a ')' comes right after it. It returns t1,
    /// the position before that ')', so the ')' acts as a lookahead and is not consumed.
    /// usingStatement consumes the same ')' itself. Returning t2 instead would make usingStatement
    /// look for a second ')'.
    /// </summary>
    private int __GENERATED_PEG__RULE__resourceAcquisition_var__(int pos, string text) {
      int t1 = __GENERATED_PEG__RULE__localVariableDeclaration__(pos, text);
      if (t1 < 0)
        return -1;
      else
        {
          // Lookahead only. t2 is tested but never returned.
          int t2 = (t1 < text.Length && text[t1] == ')') ? t1 + 1 : -1;
          if (t2 < 0)
            return -1;
          else
            return t1;
        }
    }

    private int __GENERATED_PEG__RULE__resourceAcquisition_expr__(int pos, string text) {
      return __GENERATED_PEG__RULE__expression__(pos, text);
    }
    /// <summary>
    /// Ordered choice: the declaration form is tried first and the plain expression only if it
    /// fails. Both are tried from the same pos, so a failed declaration leaves no partial progress
    /// behind.
    /// </summary>
    private int __GENERATED_PEG__RULE__resourceAcquisition__(int pos, string text) {
      int t1 = __GENERATED_PEG__RULE__resourceAcquisition_var__(pos, text);
      if (t1 >= 0)
        return t1;
      else
        return __GENERATED_PEG__RULE__resourceAcquisition_expr__(pos, text);
    }

    private int __GENERATED_PEG__RULE__usingStatement__(int pos, string text) {
      int t1 = (pos + 4 < text.Length && text[pos + 0] == 'u' && text[pos + 1] == 's' && text[pos + 2] == 'i' && text[pos + 3] == 'n' && text[pos + 4] == 'g')
        ? pos + 5
        : -1;
      if (t1 >= 0)
        {
          int t2 = __GENERATED_PEG__RULE__S__(t1, text);
          if (t2 < 0)
            return -1;
          else
            {
              int t3 = (t2 < text.Length && text[t2] == '(') ? t2 + 1 : -1;
              if (t3 < 0)
                return -1;
              else
                {
                  int t4 = __GENERATED_PEG__RULE__s__(t3, text);
                  if (t4 < 0)
                    return -1;
                  else
                    {
                      int t5 = __GENERATED_PEG__RULE__resourceAcquisition__(t4, text);
                      if (t5 < 0)
                        return -1;
                      else
                        {
                          int t6 = (t5 < text.Length && text[t5] == ')') ? t5 + 1 : -1;
                          if (t6 < 0)
                            return -1;
                          else
                            {
                              int t7 = __GENERATED_PEG__RULE__s__(t6, text);
                              if (t7 < 0)
                                return -1;
                              else
                                return __GENERATED_PEG__RULE__embeddedStatement__(t7, text);
                            }
                        }
                    }
                }
            }
        }
      else
        return -1;
    }

    private int __GENERATED_PEG__RULE__yieldStatement_return__(int pos, string text) {
      int t1 = (pos + 4 < text.Length && text[pos + 0] == 'y' && text[pos + 1] == 'i' && text[pos + 2] == 'e' && text[pos + 3] == 'l' && text[pos + 4] == 'd')
        ? pos + 5
        : -1;
      if (t1 >= 0)
        {
          int t2 = __GENERATED_PEG__RULE__S__(t1, text);
          if (t2 < 0)
            return -1;
          else
            {
              int t3 = (t2 + 5 < text.Length && text[t2 + 0] == 'r' && text[t2 + 1] == 'e' && text[t2 + 2] == 't' && text[t2 + 3] == 'u' && text[t2 + 4] == 'r' && text[t2 + 5] == 'n')
                ? t2 + 6
                : -1;
              if (t3 < 0)
                return -1;
              else
                {
                  int t4 = __GENERATED_PEG__RULE__S__(t3, text);
                  if (t4 < 0)
                    return -1;
                  else
                    {
                      int t5 = __GENERATED_PEG__RULE__expression__(t4, text);
                      if (t5 < 0)
                        return -1;
                      else
                        return __GENERATED_PEG__RULE__semicolon__(t5, text);
                    }
                }
            }
        }
      else
        return -1;
    }
    /// <summary>
    /// Consumes ';' and then any whitespace matched by s.
    /// </summary>
    private int __GENERATED_PEG__RULE__semicolon__(int pos, string text) {
      int t6 = (pos < text.Length && text[pos] == ';') ? pos + 1 : -1;
      if (t6 < 0)
        return -1;
      else
        return __GENERATED_PEG__RULE__s__(t6, text);
    }

    private int __GENERATED_PEG__RULE__yieldStatement_break__(int pos, string text) {
      int t1 = (pos + 4 < text.Length && text[pos + 0] == 'y' && text[pos + 1] == 'i' && text[pos + 2] == 'e' && text[pos + 3] == 'l' && text[pos + 4] == 'd')
        ? pos + 5
        : -1;
      if (t1 >= 0)
        {
          int t2 = __GENERATED_PEG__RULE__S__(t1, text);
          if (t2 < 0)
            return -1;
          else
            {
              int t3 = (t2 + 4 < text.Length && text[t2 + 0] == 'b' && text[t2 + 1] == 'r' && text[t2 + 2] == 'e' && text[t2 + 3] == 'a' && text[t2 + 4] == 'k')
                ? t2 + 5
                : -1;
              if (t3 < 0)
                return -1;
              else
                {
                  int t4 = __GENERATED_PEG__RULE__S__(t3, text);
                  if (t4 < 0)
                    return -1;
                  else
                    return __GENERATED_PEG__RULE__semicolon__(t4, text);
                }
            }
        }
      else
        return -1;
    }
    /// <summary>
    /// Both alternatives start again from pos. "yield return expr;" is tried first, and "yield
    /// break;" only when it fails.
    /// </summary>
    private int __GENERATED_PEG__RULE__yieldStatement__(int pos, string text) {
      int t1 = __GENERATED_PEG__RULE__yieldStatement_return__(pos, text);
      if (t1 >= 0)
        return t1;
      else
        return __GENERATED_PEG__RULE__yieldStatement_break__(pos, text);
    }

    private int __GENERATED_PEG__RULE__unsafeStatement__(int pos, string text) {
      int t1 = (pos + 5 < text.Length && text[pos + 0] == 'u' && text[pos + 1] == 'n' && text[pos + 2] == 's' && text[pos + 3] == 'a' && text[pos + 4] == 'f' && text[pos + 5] == 'e')
        ? pos + 6
        : -1;
      if (t1 >= 0)
        {
          int t2 = __GENERATED_PEG__RULE__S__(t1, text);
          if (t2 < 0)
            return -1;
          else
            return __GENERATED_PEG__RULE__block__(t2, text);
        }
      else
        return -1;
    }

    /// <summary>
    /// "var" needs S after it, so an identifier that merely starts with "var" does not match here
    /// and falls through to anyType.
    /// </summary>
    private int __GENERATED_PEG__RULE__localVariableType_var__(int pos, string text) {
      int t1 = (pos + 2 < text.Length && text[pos + 0] == 'v' && text[pos + 1] == 'a' && text[pos + 2] == 'r')
        ? pos + 3
        : -1;
      if (t1 < 0)
        return -1;
      else
        return __GENERATED_PEG__RULE__S__(t1, text);
    }
    private int __GENERATED_PEG__RULE__localVariableType_any__(int pos, string text) {
      return __GENERATED_PEG__RULE__anyType__(pos, text);
    }
    /// <summary>
    /// "var" is tried before a general type, so it is never parsed as a type name.
    /// </summary>
    private int __GENERATED_PEG__RULE__localVariableType__(int pos, string text) {
      int t1 = __GENERATED_PEG__RULE__localVariableType_var__(pos, text);
      if (t1 >= 0)
        return t1;
      else
        return __GENERATED_PEG__RULE__localVariableType_any__(pos, text);
    }

    /// <summary>
    /// Matches "stackalloc Type[expr]". The type comes right before "[" with no whitespace rule
    /// between them, so any spacing has to be consumed by anyType.
    /// </summary>
    private int __GENERATED_PEG__RULE__stackallocInitializer__(int pos, string text) {
      int t1 = (pos + 9 < text.Length && text[pos + 0] == 's' && text[pos + 1] == 't' && text[pos + 2] == 'a' && text[pos + 3] == 'c' && text[pos + 4] == 'k' && text[pos + 5] == 'a' && text[pos + 6] == 'l' && text[pos + 7] == 'l' && text[pos + 8] == 'o' && text[pos + 9] == 'c')
        ? pos + 10
        : -1;
      if (t1 >= 0)
        {
          int t2 = __GENERATED_PEG__RULE__S__(t1, text);
          if (t2 < 0)
            return -1;
          else
            {
              int t3 = __GENERATED_PEG__RULE__anyType__(t2, text);
              if (t3 < 0)
                return -1;
              else
                {
                  int t4 = (t3 < text.Length && text[t3] == '[') ? t3 + 1 : -1;
                  if (t4 < 0)
                    return -1;
                  else
                    {
                      int t5 = __GENERATED_PEG__RULE__s__(t4, text);
                      if (t5 < 0)
                        return -1;
                      else
                        {
                          int t6 = __GENERATED_PEG__RULE__expression__(t5, text);
                          if (t6 < 0)
                            return -1;
                          else
                            {
                              int t7 = (t6 < text.Length && text[t6] == ']') ? t6 + 1 : -1;
                              if (t7 < 0)
                                return -1;
                              else
                                return __GENERATED_PEG__RULE__s__(t7, text);
                            }
                        }
                    }
                }
            }
        }
      else
        return -1;
    }
    private int __GENERATED_PEG__RULE__expressionInitializer__(int pos, string text) {
      return __GENERATED_PEG__RULE__expression__(pos, text);
    }

    private int __GENERATED_PEG__RULE__propertyInitializer__(int pos, string text) {
      int t1 = __GENERATED_PEG__RULE__identifier__(pos, text);
      if (t1 < 0)
        return -1;
      else
        {
          int t2 = (t1 < text.Length && text[t1] == '=') ? t1 + 1 : -1;
          if (t2 < 0)
            return -1;
          else
            {
              int t3 = __GENERATED_PEG__RULE__s__(t2, text);
              if (t3 < 0)
                return -1;
              else
                {
                  // The value after '=' may be a nested brace initializer or an expression, tried
                  // in that order.
                  int t4 = __GENERATED_PEG__RULE__complexInitializer__(t3, text);
                  if (t4 >= 0)
                    return t4;
                  else
                    return __GENERATED_PEG__RULE__expressionInitializer__(t3, text);
                }
            }
        }
    }
    /// <summary>
    /// Ordered choice among initializer forms, all tried from the same pos. The brace form comes
    /// first, and "name = value" is tried before the plain expression so that the expression rule
    /// does not claim the name by itself.
    /// </summary>
    private int __GENERATED_PEG__RULE__variableInitializer__(int pos, string text) {
      int t1 = __GENERATED_PEG__RULE__complexInitializer__(pos, text);
      if (t1 < 0)
        {
          int t2 = __GENERATED_PEG__RULE__stackallocInitializer__(pos, text);
          if (t2 < 0)
            {
              int t3 = __GENERATED_PEG__RULE__propertyInitializer__(pos, text);
              if (t3 >= 0)
                return t3;
              else
                return __GENERATED_PEG__RULE__expressionInitializer__(pos, text);
            }
          else
            return t2;
        }
      else
        return t1;
    }

    /// <summary>
    /// One or more initializers separated by commas. The loop stops at the first comma that is not
    /// followed by a valid initializer and returns the position before that comma.
    /// complexInitializer relies on this to accept a trailing comma.
    /// </summary>
    private int __GENERATED_PEG__RULE__variableInitializerList__(int pos, string text) {
      int t1 = __GENERATED_PEG__RULE__variableInitializer__(pos, text);
      if (t1 < 0)
        return -1;
      else
        {
          int tmp_a = t1;
          while (true)
            {
              int t2 = (tmp_a < text.Length && text[tmp_a] == ',') ? tmp_a + 1 : -1;
              int t3;
              if (t2 < 0)
                t3 = -1;
              else
                {
                  int t4 = __GENERATED_PEG__RULE__s__(t2, text);
                  if (t4 < 0)
                    t3 = -1;
                  else
                    t3 = __GENERATED_PEG__RULE__variableInitializer__(t4, text);
                }
              if (t3 < 0)
                break;
              else
                tmp_a = t3;
            }
          return tmp_a;
        }
    }

    /// <summary>
    /// Matches "{", an optional initializer list with an optional trailing comma, then "}". For
    /// example, "{ 1, 2, }" and "{}" both succeed.
    /// </summary>
    private int __GENERATED_PEG__RULE__complexInitializer__(int pos, string text) {
      int t1 = (pos < text.Length && text[pos] == '{') ? pos + 1 : -1;
      if (t1 < 0)
        return -1;
      else
        {
          int t2 = __GENERATED_PEG__RULE__s__(t1, text);
          if (t2 < 0)
            return -1;
          else
            {
              int t3 = __GENERATED_PEG__RULE__variableInitializerList__(t2, text);
              int t4;
              if (t3 >= 0)
                {
                  // The trailing comma after the last initializer is optional. If ',' or the
                  // whitespace after it fails, the position stays at the end of the list (t3).
                  int t7 = (t3 < text.Length && text[t3] == ',') ? t3 + 1 : -1;
                  int t8;
                  if (t7 < 0)
                    t8 = -1;
                  else
                    t8 = __GENERATED_PEG__RULE__s__(t7, text);
                  if (t8 < 0)
                    t4 = t3;
                  else
                    t4 = t8;
                }
              else
                t4 = -1;
              // An empty or failed list falls back to the position just after "{" and its
              // whitespace, so an empty initializer "{ }" still matches.
              int t5 = t4 < 0 ? t2 : t4;
              if (t5 < 0)
                return -1;
              else
                {
                  int t6 = (t5 < text.Length && text[t5] == '}') ? t5 + 1 : -1;
                  if (t6 < 0)
                    return -1;
                  else
                    return __GENERATED_PEG__RULE__s__(t6, text);
                }
            }
        }
    }

    /// <summary>
    /// Matches an identifier with an optional "= initializer". If the '=' or every initializer
    /// fails, the declarator still succeeds and ends right after the identifier, so a trailing "="
    /// that cannot be parsed is left unconsumed.
    /// </summary>
    private int __GENERATED_PEG__RULE__variableDeclarator__(int pos, string text) {
      int t1 = __GENERATED_PEG__RULE__identifier__(pos, text);
      if (t1 < 0)
        return -1;
      else
        {
          int t2 = (t1 < text.Length && text[t1] == '=') ? t1 + 1 : -1;
          int t3;
          if (t2 < 0)
            t3 = -1;
          else
            {
              int t5 = __GENERATED_PEG__RULE__s__(t2, text);
              if (t5 < 0)
                t3 = -1;
              else
                {
                  // Ordered choice: stackalloc first, then an expression, then a brace
                  // initializer. The first alternative that succeeds wins, so moving them changes
                  // which one claims the input.
                  int t6 = __GENERATED_PEG__RULE__stackallocInitializer__(t5, text);
                  if (t6 < 0)
                    {
                      int t7 = __GENERATED_PEG__RULE__expressionInitializer__(t5, text);
                      if (t7 >= 0)
                        t3 = t7;
                      else
                        t3 = __GENERATED_PEG__RULE__complexInitializer__(t5, text);
                    }
                  else
                    t3 = t6;
                }
            }
          int t4 = t3 < 0 ? t1 : t3;
          return t4;
        }
    }

    /// <summary>
    /// Same comma-separated loop as variableInitializerList, over declarators. It needs at least
    /// one declarator, and a dangling comma is left unconsumed.
    /// </summary>
    private int __GENERATED_PEG__RULE__variableDeclarators__(int pos, string text) {
      int t1 = __GENERATED_PEG__RULE__variableDeclarator__(pos, text);
      if (t1 < 0)
        return -1;
      else
        {
          int tmp_a = t1;
          while (true)
            {
              int t2 = (tmp_a < text.Length && text[tmp_a] == ',') ? tmp_a + 1 : -1;
              int t3;
              if (t2 < 0)
                t3 = -1;
              else
                {
                  int t4 = __GENERATED_PEG__RULE__s__(t2, text);
                  if (t4 < 0)
                    t3 = -1;
                  else
                    t3 = __GENERATED_PEG__RULE__variableDeclarator__(t4, text);
                }
              if (t3 < 0)
                break;
              else
                tmp_a = t3;
            }
          return tmp_a;
        }
    }

    /// <summary>
    /// A type followed by one or more declarators. The same rule serves fixed and using statements.
    /// </summary>
    private int __GENERATED_PEG__RULE__localVariableDeclaration__(int pos, string text) {
      int t1 = __GENERATED_PEG__RULE__localVariableType__(pos, text);
      if (t1 < 0)
        return -1;
      else
        return __GENERATED_PEG__RULE__variableDeclarators__(t1, text);
    }

    private int __GENERATED_PEG__RULE__fixedStatement__(int pos, string text) {
      int t1 = (pos + 4 < text.Length && text[pos + 0] == 'f' && text[pos + 1] == 'i' && text[pos + 2] == 'x' && text[pos + 3] == 'e' && text[pos + 4] == 'd')
        ? pos + 5
        : -1;
      if (t1 >= 0)
        {
          int t2 = __GENERATED_PEG__RULE__S__(t1, text);
          if (t2 < 0)
            return -1;
          else
            {
              int t3 = (t2 < text.Length && text[t2] == '(') ? t2 + 1 : -1;
              if (t3 < 0)
                return -1;
              else
                {
                  int t4 = __GENERATED_PEG__RULE__s__(t3, text);
                  if (t4 < 0)
                    return -1;
                  else
                    {
                      int t5 = __GENERATED_PEG__RULE__localVariableDeclaration__(t4, text);
                      if (t5 < 0)
                        return -1;
                      else
                        {
                          int t6 = (t5 < text.Length && text[t5] == ')') ? t5 + 1 : -1;
                          if (t6 < 0)
                            return -1;
                          else
                            {
                              int t7 = __GENERATED_PEG__RULE__s__(t6, text);
                              if (t7 < 0)
                                return -1;
                              else
                                return __GENERATED_PEG__RULE__embeddedStatement__(t7, text);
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
    /// Ordered choice: alternatives are tried in this order from the same pos, and the first
    /// success is returned. Putting an alternative earlier lets it claim any input that a later one
    /// would also match.
    /// </summary>
    private int __GENERATED_PEG__RULE__embeddedStatement__(int pos, string text) {
      int t1 = __GENERATED_PEG__RULE__block__(pos, text);
      if (t1 < 0)
        {
          int t2 = __GENERATED_PEG__RULE__emptyStatement__(pos, text);
          if (t2 < 0)
            {
              int t3 = __GENERATED_PEG__RULE__expressionStatement__(pos, text);
              if (t3 < 0)
                {
                  int t4 = __GENERATED_PEG__RULE__selectionStatement__(pos, text);
                  if (t4 < 0)
                    {
                      int t5 = __GENERATED_PEG__RULE__iterationStatement__(pos, text);
                      if (t5 < 0)
                        {
                          int t6 = __GENERATED_PEG__RULE__jumpStatement__(pos, text);
                          if (t6 < 0)
                            {
                              int t7 = __GENERATED_PEG__RULE__tryStatement__(pos, text);
                              if (t7 < 0)
                                {
                                  int t8 = __GENERATED_PEG__RULE__checkedStatement__(pos, text);
                                  if (t8 < 0)
                                    {
                                      int t9 = __GENERATED_PEG__RULE__uncheckedStatement__(pos, text);
                                      if (t9 < 0)
                                        {
                                          int t10 = __GENERATED_PEG__RULE__lockStatement__(pos, text);
                                          if (t10 < 0)
                                            {
                                              int t11 = __GENERATED_PEG__RULE__usingStatement__(pos, text);
                                              if (t11 < 0)
                                                {
                                                  int t12 = __GENERATED_PEG__RULE__yieldStatement__(pos, text);
                                                  if (t12 < 0)
                                                    {
                                                      int t13 = __GENERATED_PEG__RULE__unsafeStatement__(pos, text);
                                                      if (t13 >= 0)
                                                        return t13;
                                                      else
                                                        return __GENERATED_PEG__RULE__fixedStatement__(pos, text);
                                                    }
                                                  else
                                                    return t12;
                                                }
                                              else
                                                return t11;
                                            }
                                          else
                                            return t10;
                                        }
                                      else
                                        return t9;
                                    }
                                  else
                                    return t8;
                                }
                              else
                                return t7;
                            }
                          else
                            return t6;
                        }
                      else
                        return t5;
                    }
                  else
                    return t4;
                }
              else
                return t3;
            }
          else
            return t2;
        }
      else
        return t1;
    }
    /// <summary>
    /// A labeled statement is tried first, then a declaration, then an embedded statement.
    /// </summary>
    private int __GENERATED_PEG__RULE__statement__(int pos, string text) {
      int t1 = __GENERATED_PEG__RULE__labeledStatement__(pos, text);
      if (t1 < 0)
        {
          int t2 = __GENERATED_PEG__RULE__declarationStatement__(pos, text);
          if (t2 >= 0)
            return t2;
          else
            return __GENERATED_PEG__RULE__embeddedStatement__(pos, text);
        }
      else
        return t1;
    }
    /// <summary>
    /// Counts matched statements and fails when there are none. block makes the whole list
    /// optional, so an empty block still parses. The loop ends on the first statement that fails,
    /// so position progress depends on statement consuming input on success.
    /// </summary>
    private int __GENERATED_PEG__RULE__statementList__(int pos, string text) {
      int cnt = 0;
      int tmp_a = pos;
      while (true)
        {
          int t1 = __GENERATED_PEG__RULE__statement__(tmp_a, text);
          if (t1 < 0)
            break;
          else
            {
              int t2 = cnt + 1;
              tmp_a = t1;
              cnt = t2;
            }
        }
      if (cnt < 1)
        return -1;
      else
        return tmp_a;
    }
    /// <summary>
    /// Matches "{", optional statements, then "}", followed by whitespace from s. Every rule here
    /// that ends a construct calls s, so callers start at the next significant character.
    /// </summary>
    private int __GENERATED_PEG__RULE__block__(int pos, string text) {
      int t1 = (pos < text.Length && text[pos] == '{') ? pos + 1 : -1;
      if (t1 < 0)
        return -1;
      else
        {
          int t2 = __GENERATED_PEG__RULE__s__(t1, text);
          if (t2 < 0)
            return -1;
          else
            {
              int t3 = __GENERATED_PEG__RULE__statementList__(t2, text);
              // An empty or failed statement list leaves the position after "{" and its
              // whitespace, so "{}" is a valid block.
              int t4 = t3 < 0 ? t2 : t3;
              if (t4 < 0)
                return -1;
              else
                {
                  int t5 = (t4 < text.Length && text[t4] == '}') ? t4 + 1 : -1;
                  if (t5 < 0)
                    return -1;
                  else
                    return __GENERATED_PEG__RULE__s__(t5, text);
                }
            }
        }
    }

    /// <summary>
    /// The signature after "delegate" is optional. If it fails, the block is matched right after
    /// the keyword and its whitespace.
    /// </summary>
    private int __GENERATED_PEG__RULE__anonymousMethodExpression__(int pos, string text) {
      int t1 = (pos + 7 < text.Length && text[pos + 0] == 'd' && text[pos + 1] == 'e' && text[pos + 2] == 'l' && text[pos + 3] == 'e' && text[pos + 4] == 'g' && text[pos + 5] == 'a' && text[pos + 6] == 't' && text[pos + 7] == 'e')
        ? pos + 8
        : -1;
      if (t1 >= 0)
        {
          int t2 = __GENERATED_PEG__RULE__S__(t1, text);
          if (t2 < 0)
            return -1;
          else
            {
              int t3 = __GENERATED_PEG__RULE__explicitAnonymousFunctionSignature__(t2, text);
              int t4 = t3 < 0 ? t2 : t3;
              if (t4 < 0)
                return -1;
              else
                return __GENERATED_PEG__RULE__block__(t4, text);
            }
        }
      else
        return -1;
    }

    private int __GENERATED_PEG__RULE__sizeofExpression__(int pos, string text) {
      int t1 = (pos + 5 < text.Length && text[pos + 0] == 's' && text[pos + 1] == 'i' && text[pos + 2] == 'z' && text[pos + 3] == 'e' && text[pos + 4] == 'o' && text[pos + 5] == 'f')
        ? pos + 6
        : -1;
      if (t1 >= 0)
        {
          int t2 = __GENERATED_PEG__RULE__S__(t1, text);
          if (t2 < 0)
            return -1;
          else
            {
              int t3 = (t2 < text.Length && text[t2] == '(') ? t2 + 1 : -1;
              if (t3 < 0)
                return -1;
              else
                {
                  int t4 = __GENERATED_PEG__RULE__s__(t3, text);
                  if (t4 < 0)
                    return -1;
                  else
                    {
                      int t5 = __GENERATED_PEG__RULE__anyType__(t4, text);
                      if (t5 < 0)
                        return -1;
                      else
                        {
                          int t6 = (t5 < text.Length && text[t5] == ')') ? t5 + 1 : -1;
                          if (t6 < 0)
                            return -1;
                          else
                            return __GENERATED_PEG__RULE__s__(t6, text);
                        }
                    }
                }
            }
        }
      else
        return -1;
    }

    /// <summary>
    /// Ordered choice over primary forms, tried from the same pos. queryExpression and simpleName
    /// come before the keyword-led forms such as newExpression and typeofExpression, so whether a
    /// keyword-led form is reached depends on the earlier rules failing at that position.
    /// </summary>
    private int __GENERATED_PEG__RULE__otherExpression__(int pos, string text) {
      int t1 = __GENERATED_PEG__RULE__queryExpression__(pos, text);
      if (t1 < 0)
        {
          int t2 = __GENERATED_PEG__RULE__simpleName__(pos, text);
          if (t2 < 0)
            {
              int t3 = __GENERATED_PEG__RULE__literalExpression__(pos, text);
              if (t3 < 0)
                {
                  int t4 = __GENERATED_PEG__RULE__parenthesizedExpression__(pos, text);
                  if (t4 < 0)
                    {
                      int t5 = __GENERATED_PEG__RULE__thisAccess__(pos, text);
                      if (t5 < 0)
                        {
                          int t6 = __GENERATED_PEG__RULE__baseAccess__(pos, text);
                          if (t6 < 0)
                            {
                              int t7 = __GENERATED_PEG__RULE__predefinedAccess__(pos, text);
                              if (t7 < 0)
                                {
                                  int t8 = __GENERATED_PEG__RULE__newExpression__(pos, text);
                                  if (t8 < 0)
                                    {
                                      int t9 = __GENERATED_PEG__RULE__typeofExpression__(pos, text);
                                      if (t9 < 0)
                                        {
                                          int t10 = __GENERATED_PEG__RULE__checkedExpression__(pos, text);
                                          if (t10 < 0)
                                            {
                                              int t11 = __GENERATED_PEG__RULE__uncheckedExpression__(pos, text);
                                              if (t11 < 0)
                                                {
                                                  int t12 = __GENERATED_PEG__RULE__defaultValueExpression__(pos, text);
                                                  if (t12 < 0)
                                                    {
                                                      int t13 = __GENERATED_PEG__RULE__anonymousMethodExpression__(pos, text);
                                                      if (t13 >= 0)
                                                        return t13;
                                                      else
                                                        return __GENERATED_PEG__RULE__sizeofExpression__(pos, text);
                                                    }
                                                  else
                                                    return t12;
                                                }
                                              else
                                                return t11;
                                            }
                                          else
                                            return t10;
                                        }
                                      else
                                        return t9;
                                    }
                                  else
                                    return t8;
                                }
                              else
                                return t7;
                            }
                          else
                            return t6;
                        }
                      else
                        return t5;
                    }
                  else
                    return t4;
                }
              else
                return t3;
            }
          else
            return t2;
        }
      else
        return t1;
    }

    /// <summary>
    /// The argument list inside "[ ]" is optional, so "[]" matches. An unmatched list falls back to
    /// the position after "[" and its whitespace.
    /// </summary>
    private int __GENERATED_PEG__RULE__indexerArguments__(int pos, string text) {
      int t1 = (pos < text.Length && text[pos] == '[') ? pos + 1 : -1;
      if (t1 < 0)
        return -1;
      else
        {
          int t2 = __GENERATED_PEG__RULE__s__(t1, text);
          if (t2 < 0)
            return -1;
          else
            {
              int t3 = __GENERATED_PEG__RULE__argumentList__(t2, text);
              int t4 = t3 < 0 ? t2 : t3;
              if (t4 < 0)
                return -1;
              else
                {
                  int t5 = (t4 < text.Length && text[t4] == ']') ? t4 + 1 : -1;
                  if (t5 < 0)
                    return -1;
                  else
                    return __GENERATED_PEG__RULE__s__(t5, text);
                }
            }
        }
    }

    /// <summary>
    /// Matches a named-argument prefix such as "name:". It fails when the colon is followed by a
    /// second colon, so "a::b" is not taken as a name followed by an argument.
    /// </summary>
    private int __GENERATED_PEG__RULE__argumentName__(int pos, string text) {
      int t1 = __GENERATED_PEG__RULE__identifier__(pos, text);
      if (t1 < 0)
        return -1;
      else
        {
          int t2 = (t1 < text.Length && text[t1] == ':') ? t1 + 1 : -1;
          int t3;
          if (t2 < 0)
            t3 = -1;
          else
            {
              // Negative lookahead. If a second ':' follows, the whole prefix is rejected;
              // otherwise only the first ':' is consumed.
              int t4 = (t2 < text.Length && text[t2] == ':') ? t2 + 1 : -1;
              if (t4 >= 0)
                t3 = -1;
              else
                t3 = t2;
            }
          if (t3 < 0)
            return -1;
          else
            return __GENERATED_PEG__RULE__s__(t3, text);
        }
    }

    /// <summary>
    /// Matches the modifier "out" or "ref". Only the first letter picks which word to test, so
    /// there is no backtracking between the two. Each branch checks bounds up to pos + 2 before it
    /// reads the second and third letters. The modifier must be followed by whatever S accepts,
    /// otherwise the argument has no modifier.
    /// </summary>
    private int __GENERATED_PEG__RULE__argumentModfier__(int pos, string text) {
      int c;
      if (pos + 2 < text.Length && text[pos + 0] == 'o')
        c = (text[pos + 1] == 'u' && text[pos + 2] == 't') ? pos + 3 : -1;
      else
        if (pos + 2 < text.Length && text[pos + 0] == 'r')
          c = (text[pos + 1] == 'e' && text[pos + 2] == 'f') ? pos + 3 : -1;
        else
          c = -1;
      if (c < 0)
        return -1;
      else
        return __GENERATED_PEG__RULE__S__(c, text);
    }
    /// <summary>
    /// Both the name prefix and the modifier are optional. When either fails, matching goes on from
    /// the unchanged position, so t2 and t4 are never negative here, and the expression alone
    /// decides success.
    /// </summary>
    private int __GENERATED_PEG__RULE__argument__(int pos, string text) {
      int t1 = __GENERATED_PEG__RULE__argumentName__(pos, text);
      int t2 = t1 < 0 ? pos : t1;
      if (t2 < 0)
        return -1;
      else
        {
          int t3 = __GENERATED_PEG__RULE__argumentModfier__(t2, text);
          int t4 = t3 < 0 ? t2 : t3;
          if (t4 < 0)
            return -1;
          else
            return __GENERATED_PEG__RULE__expression__(t4, text);
        }
    }

    /// <summary>
    /// One or more arguments separated by commas. A comma with no valid argument after it ends the
    /// list before that comma, which then makes the caller's closing-bracket check fail.
    /// </summary>
    private int __GENERATED_PEG__RULE__argumentList__(int pos, string text) {
      int t1 = __GENERATED_PEG__RULE__argument__(pos, text);
      if (t1 < 0)
        return -1;
      else
        {
          int tmp_a = t1;
          while (true)
            {
              int t2 = (tmp_a < text.Length && text[tmp_a] == ',') ? tmp_a + 1 : -1;
              int t3;
              if (t2 < 0)
                t3 = -1;
              else
                {
                  int t4 = __GENERATED_PEG__RULE__s__(t2, text);
                  if (t4 < 0)
                    t3 = -1;
                  else
                    t3 = __GENERATED_PEG__RULE__argument__(t4, text);
                }
              if (t3 < 0)
                break;
              else
                tmp_a = t3;
            }
          return tmp_a;
        }
    }
  }
}
