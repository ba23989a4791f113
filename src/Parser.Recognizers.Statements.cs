/*
 * Recognizes C# statement forms in a string, returning only positions: every rule takes a start
 * index and returns the index just past what it matched, or -1 when it fails. Sequences feed each
 * result into the next part and stop at the first -1. Choices try alternatives in a fixed order
 * and keep the first success. Optional parts keep the old position when their rule fails, and
 * repeated parts loop until a rule fails, some requiring at least one match. Keywords and single
 * characters are matched by the two static helpers, and every other part is delegated to another
 * rule.
 */
namespace CSharpParser
{
 public partial class Parser
 {
  /// <summary>
  /// Compares keyword with the text at pos using an ordinal, case-sensitive comparison, and returns
  /// the index just after it or -1. Only the keyword's own characters are checked, so the caller's
  /// next rule decides what may follow. Example: pos 0 in "while(x)" with "while" gives 5.
  /// </summary>
  private static int MatchKeyword(int pos, string text, string keyword)
  {
    // A keyword that would run past the end of text fails here before any comparison. For example,
    // "while" at pos 0 of "whi" fails because 0 + 5 > 3.
    if (pos + keyword.Length > text.Length)
      return -1;
    return string.CompareOrdinal(text, pos, keyword, 0, keyword.Length) == 0 ? pos + keyword.Length : -1;
  }

  /// <summary>
  /// Returns pos + 1 when the character at pos is ch, and -1 at or past the end of text without
  /// indexing. Expects a non-negative pos; within this file every call site passes a position
  /// already checked against -1.
  /// </summary>
  private static int MatchChar(int pos, string text, char ch)
  {
    return pos < text.Length && text[pos] == ch ? pos + 1 : -1;
  }

  /// <summary>
  /// A local constant declaration is tried before a local variable declaration. Whichever succeeds
  /// first must be followed by the semicolon rule, and if both fail the result is -1.
  /// </summary>
  private int __GENERATED_PEG__RULE__declarationStatement__(int pos, string text)
  {
    int b = __GENERATED_PEG__RULE__localConstantDeclaration__(pos, text);
    if (b < 0) b = __GENERATED_PEG__RULE__localVariableDeclaration__(pos, text);
    return b < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(b, text);
  }

  /// <summary>
  /// Applies only the semicolon rule, so it accepts exactly what that rule accepts at pos.
  /// </summary>
  private int __GENERATED_PEG__RULE__emptyStatement__(int pos, string text)
  {
    return __GENERATED_PEG__RULE__semicolon__(pos, text);
  }

  /// <summary>
  /// The semicolon rule is tried only after the statement expression has matched.
  /// </summary>
  private int __GENERATED_PEG__RULE__expressionStatement__(int pos, string text)
  {
    int p = __GENERATED_PEG__RULE__statementExpression__(pos, text);
    return p < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(p, text);
  }

  /// <summary>
  /// Matches "if", the S rule, a parenthesized boolean expression and an embedded statement,
  /// failing with -1 at the first part that does not match; the else branch is optional and
  /// backtracks as a whole.
  /// </summary>
  private int __GENERATED_PEG__RULE__ifStatement__(int pos, string text)
  {
    int p = MatchKeyword(pos, text, "if");
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__S__(p, text);
    if (p < 0) return -1;
    p = MatchChar(p, text, '(');
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__s__(p, text);
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__booleanExpression__(p, text);
    if (p < 0) return -1;
    p = MatchChar(p, text, ')');
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__s__(p, text);
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__embeddedStatement__(p, text);
    if (p < 0) return -1;

    // "else" is tried exactly at p, the end of the then-branch, with nothing skipped before it. If
    // "else", S or the else-branch fails, elsePos becomes -1 and the statement ends at p, leaving
    // the text from "else" onward for the caller.
    int elsePos = MatchKeyword(p, text, "else");
    if (elsePos >= 0) elsePos = __GENERATED_PEG__RULE__S__(elsePos, text);
    if (elsePos >= 0) elsePos = __GENERATED_PEG__RULE__embeddedStatement__(elsePos, text);
    return elsePos < 0 ? p : elsePos;
  }

  /// <summary>
  /// Matches "case", S, a constant expression and a colon, then runs the s rule; the result is the
  /// position after that rule.
  /// </summary>
  private int __GENERATED_PEG__RULE__switchLabel_case__(int pos, string text)
  {
    int p = MatchKeyword(pos, text, "case");
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__S__(p, text);
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__constantExpression__(p, text);
    if (p < 0) return -1;
    p = MatchChar(p, text, ':');
    return p < 0 ? -1 : __GENERATED_PEG__RULE__s__(p, text);
  }

  /// <summary>
  /// Same shape as the case label, but with "default" and no expression between S and the colon.
  /// </summary>
  private int __GENERATED_PEG__RULE__switchLabel_default__(int pos, string text)
  {
    int p = MatchKeyword(pos, text, "default");
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__S__(p, text);
    if (p < 0) return -1;
    p = MatchChar(p, text, ':');
    return p < 0 ? -1 : __GENERATED_PEG__RULE__s__(p, text);
  }

  /// <summary>
  /// A section is a single label, with case tried before default, followed by an optional statement
  /// list. If the list fails, the section still succeeds and ends right after the label, so a label
  /// with no statements is accepted.
  /// </summary>
  private int __GENERATED_PEG__RULE__switchSection__(int pos, string text)
  {
    int p = __GENERATED_PEG__RULE__switchLabel_case__(pos, text);
    if (p < 0) p = __GENERATED_PEG__RULE__switchLabel_default__(pos, text);
    if (p < 0) return -1;
    int list = __GENERATED_PEG__RULE__statementList__(p, text);
    return list < 0 ? p : list;
  }

  /// <summary>
  /// Collects switch sections until one fails and returns the end of the last one; with zero
  /// sections it yields -1.
  /// </summary>
  private int __GENERATED_PEG__RULE__switchSections__(int pos, string text)
  {
    int num = 0;
    int p = pos;
    while (true)
    {
      int next = __GENERATED_PEG__RULE__switchSection__(p, text);
      if (next < 0) break;
      p = next;
      num++;
    }
    return num < 1 ? -1 : p;
  }

  private int __GENERATED_PEG__RULE__switchStatement__(int pos, string text)
  {
    int p = MatchKeyword(pos, text, "switch");
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__S__(p, text);
    if (p < 0) return -1;
    p = MatchChar(p, text, '(');
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__s__(p, text);
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__expression__(p, text);
    if (p < 0) return -1;
    p = MatchChar(p, text, ')');
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__s__(p, text);
    if (p < 0) return -1;
    p = MatchChar(p, text, '{');
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__s__(p, text);
    if (p < 0) return -1;
    // The body's sections are optional here even though the sections rule needs at least one. When
    // that rule returns -1, p stays where the s rule after '{' ended, and the closing brace is
    // matched from there.
    int sections = __GENERATED_PEG__RULE__switchSections__(p, text);
    if (sections >= 0) p = sections;
    p = MatchChar(p, text, '}');
    return p < 0 ? -1 : __GENERATED_PEG__RULE__s__(p, text);
  }

  /// <summary>
  /// The if form is tried first, and the switch form only when it fails.
  /// </summary>
  private int __GENERATED_PEG__RULE__selectionStatement__(int pos, string text)
  {
    int b = __GENERATED_PEG__RULE__ifStatement__(pos, text);
    if (b >= 0) return b;
    return __GENERATED_PEG__RULE__switchStatement__(pos, text);
  }

  private int __GENERATED_PEG__RULE__whileStatement__(int pos, string text)
  {
    int p = MatchKeyword(pos, text, "while");
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__S__(p, text);
    if (p < 0) return -1;
    p = MatchChar(p, text, '(');
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__s__(p, text);
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__booleanExpression__(p, text);
    if (p < 0) return -1;
    p = MatchChar(p, text, ')');
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__s__(p, text);
    return p < 0 ? -1 : __GENERATED_PEG__RULE__embeddedStatement__(p, text);
  }

  /// <summary>
  /// Matches "do", S, an embedded statement, then "while", S, a parenthesized boolean expression
  /// and the semicolon rule, returning -1 at the first missing part.
  /// </summary>
  private int __GENERATED_PEG__RULE__doStatement__(int pos, string text)
  {
    int p = MatchKeyword(pos, text, "do");
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__S__(p, text);
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__embeddedStatement__(p, text);
    if (p < 0) return -1;
    // "while" must start exactly where the embedded statement's match ended, since no rule runs
    // between them.
    p = MatchKeyword(p, text, "while");
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__S__(p, text);
    if (p < 0) return -1;
    p = MatchChar(p, text, '(');
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__s__(p, text);
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__booleanExpression__(p, text);
    if (p < 0) return -1;
    p = MatchChar(p, text, ')');
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__s__(p, text);
    return p < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(p, text);
  }

  private int __GENERATED_PEG__RULE__forInitializer_var__(int pos, string text)
  {
    return __GENERATED_PEG__RULE__localVariableDeclaration__(pos, text);
  }

  private int __GENERATED_PEG__RULE__forInitializer_expr__(int pos, string text)
  {
    return __GENERATED_PEG__RULE__statementExpressionList__(pos, text);
  }

  /// <summary>
  /// A local variable declaration is tried before a statement expression list, so text that matches
  /// as a declaration is never read as expressions.
  /// </summary>
  private int __GENERATED_PEG__RULE__forInitializer__(int pos, string text)
  {
    int b = __GENERATED_PEG__RULE__forInitializer_var__(pos, text);
    if (b >= 0) return b;
    return __GENERATED_PEG__RULE__forInitializer_expr__(pos, text);
  }

  /// <summary>
  /// Accepts exactly what the expression rule accepts; nothing here checks that the value is
  /// boolean.
  /// </summary>
  private int __GENERATED_PEG__RULE__booleanExpression__(int pos, string text)
  {
    return __GENERATED_PEG__RULE__expression__(pos, text);
  }

  private int __GENERATED_PEG__RULE__forCondition__(int pos, string text)
  {
    return __GENERATED_PEG__RULE__booleanExpression__(pos, text);
  }

  private int __GENERATED_PEG__RULE__statementExpression__(int pos, string text)
  {
    return __GENERATED_PEG__RULE__expression__(pos, text);
  }

  /// <summary>
  /// Matches one statement expression, then repeatedly a comma, the s rule and another expression.
  /// A trailing comma with no expression after it is not consumed: next becomes -1 and p stays
  /// before the comma.
  /// </summary>
  private int __GENERATED_PEG__RULE__statementExpressionList__(int pos, string text)
  {
    int p = __GENERATED_PEG__RULE__statementExpression__(pos, text);
    if (p < 0) return -1;
    while (true)
    {
      int next = MatchChar(p, text, ',');
      if (next >= 0) next = __GENERATED_PEG__RULE__s__(next, text);
      if (next >= 0) next = __GENERATED_PEG__RULE__statementExpression__(next, text);
      if (next < 0) break;
      p = next;
    }
    return p;
  }

  private int __GENERATED_PEG__RULE__forIterator__(int pos, string text)
  {
    return __GENERATED_PEG__RULE__statementExpressionList__(pos, text);
  }

  /// <summary>
  /// Matches "for", S, "(", an optional initializer, the semicolon rule, an optional condition, the
  /// semicolon rule, an optional iterator, ")" and the embedded statement. Each optional part keeps
  /// p when its rule fails, so inside the parentheses only the two semicolon matches are required.
  /// </summary>
  private int __GENERATED_PEG__RULE__forStatement__(int pos, string text)
  {
    int p = MatchKeyword(pos, text, "for");
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__S__(p, text);
    if (p < 0) return -1;
    p = MatchChar(p, text, '(');
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__s__(p, text);
    if (p < 0) return -1;
    int initializer = __GENERATED_PEG__RULE__forInitializer__(p, text);
    if (initializer >= 0) p = initializer;
    p = __GENERATED_PEG__RULE__semicolon__(p, text);
    if (p < 0) return -1;
    int condition = __GENERATED_PEG__RULE__forCondition__(p, text);
    if (condition >= 0) p = condition;
    p = __GENERATED_PEG__RULE__semicolon__(p, text);
    if (p < 0) return -1;
    int iterator = __GENERATED_PEG__RULE__forIterator__(p, text);
    if (iterator >= 0) p = iterator;
    p = MatchChar(p, text, ')');
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__s__(p, text);
    return p < 0 ? -1 : __GENERATED_PEG__RULE__embeddedStatement__(p, text);
  }

  /// <summary>
  /// Matches "foreach", S, "(", s, a variable type, an identifier, "in", S, an expression, ")", s
  /// and the embedded statement; any part that fails gives -1.
  /// </summary>
  private int __GENERATED_PEG__RULE__foreachStatement__(int pos, string text)
  {
    int p = MatchKeyword(pos, text, "foreach");
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__S__(p, text);
    if (p < 0) return -1;
    p = MatchChar(p, text, '(');
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__s__(p, text);
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__localVariableType__(p, text);
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__identifier__(p, text);
    if (p < 0) return -1;
    // Like the type, the identifier is expected to leave the position at "in"; "in" must end a
    // word, and the whitespace after it is skipped here.
    p = MatchKeyword(p, text, "in");
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__S__(p, text);
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__expression__(p, text);
    if (p < 0) return -1;
    p = MatchChar(p, text, ')');
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__s__(p, text);
    return p < 0 ? -1 : __GENERATED_PEG__RULE__embeddedStatement__(p, text);
  }

  /// <summary>
  /// The first of while, do, for and foreach that succeeds decides the result, and later rules are
  /// not tried.
  /// </summary>
  private int __GENERATED_PEG__RULE__iterationStatement__(int pos, string text)
  {
    int b = __GENERATED_PEG__RULE__whileStatement__(pos, text);
    if (b >= 0) return b;
    b = __GENERATED_PEG__RULE__doStatement__(pos, text);
    if (b >= 0) return b;
    b = __GENERATED_PEG__RULE__forStatement__(pos, text);
    if (b >= 0) return b;
    return __GENERATED_PEG__RULE__foreachStatement__(pos, text);
  }

  /// <summary>
  /// The keyword, then S, then the semicolon rule.
  /// </summary>
  private int __GENERATED_PEG__RULE__breakStatement__(int pos, string text)
  {
    int p = MatchKeyword(pos, text, "break");
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__S__(p, text);
    return p < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(p, text);
  }

  /// <summary>
  /// Same shape as break, with the keyword "continue".
  /// </summary>
  private int __GENERATED_PEG__RULE__continueStatement__(int pos, string text)
  {
    int p = MatchKeyword(pos, text, "continue");
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__S__(p, text);
    return p < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(p, text);
  }

  /// <summary>
  /// Accepts exactly what the expression rule accepts; nothing here checks that the value is
  /// constant.
  /// </summary>
  private int __GENERATED_PEG__RULE__constantExpression__(int pos, string text)
  {
    return __GENERATED_PEG__RULE__expression__(pos, text);
  }

  /// <summary>
  /// Matches "goto", S, "case", S, a constant expression and the semicolon rule.
  /// </summary>
  private int __GENERATED_PEG__RULE__gotoStatement_case__(int pos, string text)
  {
    int p = MatchKeyword(pos, text, "goto");
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__S__(p, text);
    if (p < 0) return -1;
    p = MatchKeyword(p, text, "case");
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__S__(p, text);
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__constantExpression__(p, text);
    return p < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(p, text);
  }

  /// <summary>
  /// Like the case form, but with "default" and no expression before the semicolon rule.
  /// </summary>
  private int __GENERATED_PEG__RULE__gotoStatement_default__(int pos, string text)
  {
    int p = MatchKeyword(pos, text, "goto");
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__S__(p, text);
    if (p < 0) return -1;
    p = MatchKeyword(p, text, "default");
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__S__(p, text);
    return p < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(p, text);
  }

  /// <summary>
  /// Matches "goto", S, an identifier and the semicolon rule.
  /// </summary>
  private int __GENERATED_PEG__RULE__gotoStatement_id__(int pos, string text)
  {
    int p = MatchKeyword(pos, text, "goto");
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__S__(p, text);
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__identifier__(p, text);
    return p < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(p, text);
  }

  /// <summary>
  /// Tries the case form, then the default form, then the identifier form. Each one re-matches
  /// "goto" from pos, so a failed branch leaves no state behind.
  /// </summary>
  private int __GENERATED_PEG__RULE__gotoStatement__(int pos, string text)
  {
    int b = __GENERATED_PEG__RULE__gotoStatement_case__(pos, text);
    if (b >= 0) return b;
    b = __GENERATED_PEG__RULE__gotoStatement_default__(pos, text);
    if (b >= 0) return b;
    return __GENERATED_PEG__RULE__gotoStatement_id__(pos, text);
  }

  /// <summary>
  /// The value is optional: if the expression fails, the semicolon rule runs from just after S, so
  /// a return with no value is matched.
  /// </summary>
  private int __GENERATED_PEG__RULE__returnStatement__(int pos, string text)
  {
    int p = MatchKeyword(pos, text, "return");
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__S__(p, text);
    if (p < 0) return -1;
    int value = __GENERATED_PEG__RULE__expression__(p, text);
    if (value >= 0) p = value;
    return __GENERATED_PEG__RULE__semicolon__(p, text);
  }

  /// <summary>
  /// As with return, the operand is optional, so a throw without one goes straight to the semicolon
  /// rule.
  /// </summary>
  private int __GENERATED_PEG__RULE__throwStatement__(int pos, string text)
  {
    int p = MatchKeyword(pos, text, "throw");
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__S__(p, text);
    if (p < 0) return -1;
    int value = __GENERATED_PEG__RULE__expression__(p, text);
    if (value >= 0) p = value;
    return __GENERATED_PEG__RULE__semicolon__(p, text);
  }

  /// <summary>
  /// Tries break, continue, goto, return and throw in that order. It returns the first success or
  /// else the throw rule's result, which is -1 when none match.
  /// </summary>
  private int __GENERATED_PEG__RULE__jumpStatement__(int pos, string text)
  {
    int b = __GENERATED_PEG__RULE__breakStatement__(pos, text);
    if (b >= 0) return b;
    b = __GENERATED_PEG__RULE__continueStatement__(pos, text);
    if (b >= 0) return b;
    b = __GENERATED_PEG__RULE__gotoStatement__(pos, text);
    if (b >= 0) return b;
    b = __GENERATED_PEG__RULE__returnStatement__(pos, text);
    if (b >= 0) return b;
    return __GENERATED_PEG__RULE__throwStatement__(pos, text);
  }

  /// <summary>
  /// Matches "catch" and S, then an optional exception specification, then a block.
  /// </summary>
  private int __GENERATED_PEG__RULE__catchClause__(int pos, string text)
  {
    int p = MatchKeyword(pos, text, "catch");
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__S__(p, text);
    if (p < 0) return -1;

    // The specification "(", s, type, optional identifier, ")", s is all or nothing: spec becomes
    // -1 at the first failure, and p then stays right after S so the block is tried from there.
    // Only the identifier may be left out on its own, so both "(Exception e)" and "(Exception)" go
    // on to the ")" match.
    int spec = MatchChar(p, text, '(');
    if (spec >= 0) spec = __GENERATED_PEG__RULE__s__(spec, text);
    if (spec >= 0) spec = __GENERATED_PEG__RULE__anyType__(spec, text);
    if (spec >= 0)
    {
      int name = __GENERATED_PEG__RULE__identifier__(spec, text);
      if (name >= 0) spec = name;
      spec = MatchChar(spec, text, ')');
      if (spec >= 0) spec = __GENERATED_PEG__RULE__s__(spec, text);
    }
    if (spec >= 0) p = spec;

    return __GENERATED_PEG__RULE__block__(p, text);
  }

  /// <summary>
  /// Matches one or more catch clauses; the loop stops at the first clause that fails, and no
  /// clause at all gives -1.
  /// </summary>
  private int __GENERATED_PEG__RULE__catchClauses__(int pos, string text)
  {
    int num = 0;
    int p = pos;
    while (true)
    {
      int next = __GENERATED_PEG__RULE__catchClause__(p, text);
      if (next < 0) break;
      p = next;
      num++;
    }
    return num < 1 ? -1 : p;
  }

  /// <summary>
  /// Requires at least one catch clause. A finally clause after them is optional, and when it fails
  /// the result is the end of the last catch clause.
  /// </summary>
  private int __GENERATED_PEG__RULE__tryStatement_catch__(int pos, string text)
  {
    int b = __GENERATED_PEG__RULE__catchClauses__(pos, text);
    if (b < 0) return -1;
    int f = __GENERATED_PEG__RULE__finallyClause__(b, text);
    return f < 0 ? b : f;
  }

  /// <summary>
  /// Matches "finally", S and a block.
  /// </summary>
  private int __GENERATED_PEG__RULE__finallyClause__(int pos, string text)
  {
    int p = MatchKeyword(pos, text, "finally");
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__S__(p, text);
    return p < 0 ? -1 : __GENERATED_PEG__RULE__block__(p, text);
  }

  private int __GENERATED_PEG__RULE__tryStatement_finally__(int pos, string text)
  {
    return __GENERATED_PEG__RULE__finallyClause__(pos, text);
  }

  /// <summary>
  /// After "try", S and a block, the catch form is tried first and the finally-only form second,
  /// both starting at the end of the try block. If neither matches, the whole statement fails, so a
  /// try block with no catch or finally gives -1.
  /// </summary>
  private int __GENERATED_PEG__RULE__tryStatement__(int pos, string text)
  {
    int p = MatchKeyword(pos, text, "try");
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__S__(p, text);
    if (p < 0) return -1;
    p = __GENERATED_PEG__RULE__block__(p, text);
    if (p < 0) return -1;
    int b = __GENERATED_PEG__RULE__tryStatement_catch__(p, text);
    if (b >= 0) return b;
    return __GENERATED_PEG__RULE__tryStatement_finally__(p, text);
  }
 }
}
