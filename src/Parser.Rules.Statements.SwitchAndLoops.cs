/*
 * Parses C# switch statements, while and do loops, for-loop initializers and conditions, and
 * boolean and statement expressions, as rule methods on the partial Parser. Each rule method takes
 * a start position and the source text. It returns the end of its match or -1 on failure, and
 * passes the built node out through a ref parameter. Rules chain by feeding one call's end into
 * the next, stop at the first negative value, and then hand the captured tokens and subnodes to a
 * builder method of the same name. Per-rule fields keep the last start position with its end and
 * result, and a MaxRollback field keeps the furthest start at which that rule failed.
 */
using Nemerle.Core;
using Nemerle.Peg;

using SCG = global::System.Collections.Generic;

namespace CSharpParser
{
  public partial class Parser
  {
    /// <summary>
    /// switchLabel_case(_case : NToken, expr : Expr, colon : NToken) : option[Expr]
    /// </summary>
    private int __GENERATED_PEG__RULE__switchLabel_case__(int pos, ref option<Expr> result, string text)
    {
      // Captures start as empty tokens or null; the builder reads them only after every step has
      // succeeded.
      NToken _case = default(NToken);
      Expr expr = null;
      NToken colon = default(NToken);
      // If the last call of this rule began at the same position, its stored end is returned at
      // once. The stored result is copied out only when that end marks a success, so a cached
      // failure leaves result untouched.
      if (__GENERATED_PEG__Memeoize_Pos__switchLabel_case__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__switchLabel_case__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__switchLabel_case__;
        return __GENERATED_PEG__Memeoize_End__switchLabel_case__;
      }
      // The start is recorded before parsing and written again after parsing together with the
      // end; the cache entry is complete only at that second write.
      __GENERATED_PEG__Memeoize_Pos__switchLabel_case__ = pos;
      // Literal keyword match: the check pos + 3 < text.Length makes sure all four characters
      // exist before indexing. For text "case 1:" at pos 0 (length 7), 3 < 7 holds and the letters
      // match, so next is 4; at pos 4 the check 7 < 7 fails and next is -1.
      int next = pos + 3 < text.Length && text[pos] == 'c' && text[pos + 1] == 'a' && text[pos + 2] == 's' && text[pos + 3] == 'e' ? pos + 4 : -1;
      if (next >= 0)
        _case = new NToken(pos, next);
      int end = next;
      // Every later step is guarded by end >= 0, so the first failure carries -1 through to the
      // return without running further rules.
      if (end >= 0)
        end = __GENERATED_PEG__RULE__S__(end, text);
      // Only a constantExpression is accepted as the label value.
      if (end >= 0)
        end = __GENERATED_PEG__RULE__constantExpression__(end, ref expr, text);
      if (end >= 0)
      {
        // The colon must come directly after the expression, with no rule called between them.
        next = end < text.Length && text[end] == ':' ? end + 1 : -1;
        if (next >= 0)
          colon = new NToken(end, next);
        end = next;
      }
      if (end >= 0)
        end = __GENERATED_PEG__RULE__s__(end, text);
      // Start and end are stored together, and a failure is stored as -1 too, so a retry of this
      // rule at the same position fails at once.
      __GENERATED_PEG__Memeoize_Pos__switchLabel_case__ = pos;
      __GENERATED_PEG__Memeoize_End__switchLabel_case__ = end;
      if (end >= 0)
      {
        // The builder runs only on success, and its value is cached for later calls at this
        // position.
        result = switchLabel_case(_case, expr, colon);
        __GENERATED_PEG__Memeoize_Res__switchLabel_case__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___switchLabel_case__ < pos)
        __GENERATED_PEG__MaxRollback___switchLabel_case__ = pos;

      // On failure the MaxRollback field above has been raised to pos if pos was larger, so it
      // holds the furthest start at which this rule failed.
      return end;
    }

    /// <summary>
    /// switchLabel_default(_case : NToken, colon : NToken) : option[Expr]
    /// </summary>
    private int __GENERATED_PEG__RULE__switchLabel_default__(int pos, ref option<Expr> result, string text)
    {
      // Same steps as the case label without an expression: keyword, S, colon, s. The keyword
      // capture is named _case here as well.
      NToken _case = default(NToken);
      NToken colon = default(NToken);
      if (__GENERATED_PEG__Memeoize_Pos__switchLabel_default__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__switchLabel_default__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__switchLabel_default__;
        return __GENERATED_PEG__Memeoize_End__switchLabel_default__;
      }
      __GENERATED_PEG__Memeoize_Pos__switchLabel_default__ = pos;
      // Seven characters are compared, so the bound is pos + 6 < text.Length; text "default:"
      // (length 8) at pos 0 gives 6 < 8 and next = 7.
      int next = pos + 6 < text.Length && text[pos] == 'd' && text[pos + 1] == 'e' && text[pos + 2] == 'f' && text[pos + 3] == 'a' && text[pos + 4] == 'u' && text[pos + 5] == 'l' && text[pos + 6] == 't' ? pos + 7 : -1;
      if (next >= 0)
        _case = new NToken(pos, next);
      int end = next;
      if (end >= 0)
        end = __GENERATED_PEG__RULE__S__(end, text);
      if (end >= 0)
      {
        next = end < text.Length && text[end] == ':' ? end + 1 : -1;
        if (next >= 0)
          colon = new NToken(end, next);
        end = next;
      }
      if (end >= 0)
        end = __GENERATED_PEG__RULE__s__(end, text);
      __GENERATED_PEG__Memeoize_Pos__switchLabel_default__ = pos;
      // A failure is cached as -1 for this start position, as in the case label rule.
      __GENERATED_PEG__Memeoize_End__switchLabel_default__ = end;
      if (end >= 0)
      {
        result = switchLabel_default(_case, colon);
        __GENERATED_PEG__Memeoize_Res__switchLabel_default__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___switchLabel_default__ < pos)
        __GENERATED_PEG__MaxRollback___switchLabel_default__ = pos;

      return end;
    }

    /// <summary>
    /// switchSection(label : option[Expr], statements : option[list[Statement]]) : SwitchCaseEntry
    /// </summary>
    private int __GENERATED_PEG__RULE__switchSection__(int pos, ref SwitchCaseEntry result, string text)
    {
      // Both label alternatives yield option[Expr], so they share label. statements stays null
      // unless a label has matched.
      option<Expr> label = null;
      option<list<Statement>> statements = null;
      if (__GENERATED_PEG__Memeoize_Pos__switchSection__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__switchSection__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__switchSection__;
        return __GENERATED_PEG__Memeoize_End__switchSection__;
      }
      __GENERATED_PEG__Memeoize_Pos__switchSection__ = pos;
      // Ordered choice: the case label is tried first, and default is tried at the same position
      // only if case returned -1.
      int end = __GENERATED_PEG__RULE__switchLabel_case__(pos, ref label, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__switchLabel_default__(pos, ref label, text);
      if (end >= 0)
      {
        list<Statement> sectionStatements = null;
        // The statement list is optional. If it fails, end stays just after the label and
        // statements becomes None, so a label with no statements still parses.
        int next = __GENERATED_PEG__RULE__statementList__(end, ref sectionStatements, text);
        if (next >= 0)
        {
          statements = new option<list<Statement>>.Some(sectionStatements);
          end = next;
        }
        else
        {
          statements = option<list<Statement>>.None._N_constant_object;
        }
      }
      __GENERATED_PEG__Memeoize_Pos__switchSection__ = pos;
      __GENERATED_PEG__Memeoize_End__switchSection__ = end;
      if (end >= 0)
      {
        result = switchSection(label, statements);
        // The location runs from the label start to the final end, so it includes whatever the
        // last matched rule consumed.
        result.Location = new Nemerle.Peg.Location(_parsingSource, pos, end);
        __GENERATED_PEG__Memeoize_Res__switchSection__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___switchSection__ < pos)
        __GENERATED_PEG__MaxRollback___switchSection__ = pos;

      return end;
    }

    /// <summary>
    /// switchSections(sections : list[SwitchCaseEntry]) : list[SwitchCaseEntry]
    /// </summary>
    private int __GENERATED_PEG__RULE__switchSections__(int pos, ref list<SwitchCaseEntry> result, string text)
    {
      // Sections are gathered in a mutable list that the switchSections builder turns into the
      // result list.
      SCG.List<SwitchCaseEntry> sections = null;
      if (__GENERATED_PEG__Memeoize_Pos__switchSections__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__switchSections__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__switchSections__;
        return __GENERATED_PEG__Memeoize_End__switchSections__;
      }
      __GENERATED_PEG__Memeoize_Pos__switchSections__ = pos;
      // A fresh list is made on each call that misses the cache; a cache hit returns before this
      // line.
      sections = new SCG.List<SwitchCaseEntry>();
      SwitchCaseEntry section = null;
      int current = pos;
      int count = 0;
      // switchSection is called repeatedly from the end of the previous match until it fails. The
      // failed attempt leaves current unchanged, so current ends after the last good section.
      while (true)
      {
        // section is reused: each successful match overwrites it before it is added to the list.
        int next = __GENERATED_PEG__RULE__switchSection__(current, ref section, text);
        if (next < 0)
          break;
        sections.Add(section);
        current = next;
        count = count + 1;
      }
      // One or more is required. With count 0 the rule returns -1, which switchStatement reads as
      // "no sections".
      int end = count >= 1 ? current : -1;
      __GENERATED_PEG__Memeoize_Pos__switchSections__ = pos;
      __GENERATED_PEG__Memeoize_End__switchSections__ = end;
      if (end >= 0)
      {
        result = switchSections(sections);
        __GENERATED_PEG__Memeoize_Res__switchSections__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___switchSections__ < pos)
        __GENERATED_PEG__MaxRollback___switchSections__ = pos;

      return end;
    }

    /// <summary>
    /// switchStatement(switch : NToken, lparen : NToken, expr : Expr, rparen : NToken, lbrace : NToken, sections : option[list[SwitchCaseEntry]], rbrace : NToken) : Statement
    /// </summary>
    private int __GENERATED_PEG__RULE__switchStatement__(int pos, ref Statement result, string text)
    {
      NToken _switch = default(NToken);
      NToken lparen = default(NToken);
      Expr expr = null;
      NToken rparen = default(NToken);
      NToken lbrace = default(NToken);
      option<list<SwitchCaseEntry>> sections = null;
      NToken rbrace = default(NToken);
      if (__GENERATED_PEG__Memeoize_Pos__switchStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__switchStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__switchStatement__;
        return __GENERATED_PEG__Memeoize_End__switchStatement__;
      }
      __GENERATED_PEG__Memeoize_Pos__switchStatement__ = pos;
      // Six-character keyword, with pos + 5 < text.Length guarding the indexing.
      int next = pos + 5 < text.Length && text[pos] == 's' && text[pos + 1] == 'w' && text[pos + 2] == 'i' && text[pos + 3] == 't' && text[pos + 4] == 'c' && text[pos + 5] == 'h' ? pos + 6 : -1;
      if (next >= 0)
        _switch = new NToken(pos, next);
      int end = next;
      if (end >= 0)
        end = __GENERATED_PEG__RULE__S__(end, text);
      // After the keyword the sequence is '(', s, expression, ')', s, '{', s, optional sections,
      // '}', s, each step gated on the previous end.
      if (end >= 0)
      {
        next = end < text.Length && text[end] == '(' ? end + 1 : -1;
        if (next >= 0)
          lparen = new NToken(end, next);
        end = next;
      }
      if (end >= 0)
        end = __GENERATED_PEG__RULE__s__(end, text);
      if (end >= 0)
        end = __GENERATED_PEG__RULE__expression__(end, ref expr, text);
      if (end >= 0)
      {
        next = end < text.Length && text[end] == ')' ? end + 1 : -1;
        if (next >= 0)
          rparen = new NToken(end, next);
        end = next;
      }
      if (end >= 0)
        end = __GENERATED_PEG__RULE__s__(end, text);
      if (end >= 0)
      {
        next = end < text.Length && text[end] == '{' ? end + 1 : -1;
        if (next >= 0)
          lbrace = new NToken(end, next);
        end = next;
      }
      if (end >= 0)
        end = __GENERATED_PEG__RULE__s__(end, text);
      if (end >= 0)
      {
        list<SwitchCaseEntry> sectionList = null;
        // Sections are optional. If switchSections fails, end stays after '{' and its s, and
        // sections is None, so a body of bare braces parses.
        next = __GENERATED_PEG__RULE__switchSections__(end, ref sectionList, text);
        if (next >= 0)
        {
          sections = new option<list<SwitchCaseEntry>>.Some(sectionList);
          end = next;
        }
        else
        {
          sections = option<list<SwitchCaseEntry>>.None._N_constant_object;
        }
      }
      if (end >= 0)
      {
        // The closing brace must appear where the sections, or the s after '{', stopped; otherwise
        // the whole statement fails.
        next = end < text.Length && text[end] == '}' ? end + 1 : -1;
        if (next >= 0)
          rbrace = new NToken(end, next);
        end = next;
      }
      if (end >= 0)
        end = __GENERATED_PEG__RULE__s__(end, text);
      __GENERATED_PEG__Memeoize_Pos__switchStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__switchStatement__ = end;
      if (end >= 0)
      {
        result = switchStatement(_switch, lparen, expr, rparen, lbrace, sections, rbrace);
        // The location runs from the switch keyword to the closing brace and leaves out what the
        // final s consumed, although the returned end includes it.
        result.Location = new Nemerle.Peg.Location(_parsingSource, _switch.StartPos, rbrace.EndPos);
        __GENERATED_PEG__Memeoize_Res__switchStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___switchStatement__ < pos)
        __GENERATED_PEG__MaxRollback___switchStatement__ = pos;

      return end;
    }

    /// <summary>
    /// selectionStatement(st : Statement) : Statement
    /// </summary>
    private int __GENERATED_PEG__RULE__selectionStatement__(int pos, ref Statement result, string text)
    {
      Statement st = null;
      if (__GENERATED_PEG__Memeoize_Pos__selectionStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__selectionStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__selectionStatement__;
        return __GENERATED_PEG__Memeoize_End__selectionStatement__;
      }
      __GENERATED_PEG__Memeoize_Pos__selectionStatement__ = pos;
      // ifStatement is tried first; switchStatement is tried at the same start only when
      // ifStatement fails.
      int end = __GENERATED_PEG__RULE__ifStatement__(pos, ref st, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__switchStatement__(pos, ref st, text);
      __GENERATED_PEG__Memeoize_Pos__selectionStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__selectionStatement__ = end;
      if (end >= 0)
      {
        result = selectionStatement(st);
        // The location copies the inner statement's StartPos and EndPos, so the wrapper covers the
        // same span.
        result.Location = new Nemerle.Peg.Location(_parsingSource, st.StartPos, st.EndPos);
        __GENERATED_PEG__Memeoize_Res__selectionStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___selectionStatement__ < pos)
        __GENERATED_PEG__MaxRollback___selectionStatement__ = pos;

      return end;
    }

    /// <summary>
    /// whileStatement(_while : NToken, lparen : NToken, expr : Expr, rparen : NToken, st : Statement) : Statement
    /// </summary>
    private int __GENERATED_PEG__RULE__whileStatement__(int pos, ref Statement result, string text)
    {
      NToken _while = default(NToken);
      NToken lparen = default(NToken);
      Expr expr = null;
      NToken rparen = default(NToken);
      Statement st = null;
      if (__GENERATED_PEG__Memeoize_Pos__whileStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__whileStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__whileStatement__;
        return __GENERATED_PEG__Memeoize_End__whileStatement__;
      }
      __GENERATED_PEG__Memeoize_Pos__whileStatement__ = pos;
      // Five-character keyword, guarded by pos + 4 < text.Length.
      int next = pos + 4 < text.Length && text[pos] == 'w' && text[pos + 1] == 'h' && text[pos + 2] == 'i' && text[pos + 3] == 'l' && text[pos + 4] == 'e' ? pos + 5 : -1;
      if (next >= 0)
        _while = new NToken(pos, next);
      int end = next;
      if (end >= 0)
        end = __GENERATED_PEG__RULE__S__(end, text);
      if (end >= 0)
      {
        next = end < text.Length && text[end] == '(' ? end + 1 : -1;
        if (next >= 0)
          lparen = new NToken(end, next);
        end = next;
      }
      if (end >= 0)
        end = __GENERATED_PEG__RULE__s__(end, text);
      // The condition is parsed through booleanExpression, which wraps an expression.
      if (end >= 0)
        end = __GENERATED_PEG__RULE__booleanExpression__(end, ref expr, text);
      if (end >= 0)
      {
        next = end < text.Length && text[end] == ')' ? end + 1 : -1;
        if (next >= 0)
          rparen = new NToken(end, next);
        end = next;
      }
      if (end >= 0)
        end = __GENERATED_PEG__RULE__s__(end, text);
      // The body is an embeddedStatement, and the match ends where it ends; no s call follows.
      if (end >= 0)
        end = __GENERATED_PEG__RULE__embeddedStatement__(end, ref st, text);
      __GENERATED_PEG__Memeoize_Pos__whileStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__whileStatement__ = end;
      if (end >= 0)
      {
        result = whileStatement(_while, lparen, expr, rparen, st);
        // The location runs from the while keyword to the body's EndPos.
        result.Location = new Nemerle.Peg.Location(_parsingSource, _while.StartPos, st.EndPos);
        __GENERATED_PEG__Memeoize_Res__whileStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___whileStatement__ < pos)
        __GENERATED_PEG__MaxRollback___whileStatement__ = pos;

      return end;
    }

    /// <summary>
    /// doStatement(_do : NToken, st : Statement, _while : NToken, lparen : NToken, condition : Expr, rparen : NToken, semicolon : NToken) : Statement
    /// </summary>
    private int __GENERATED_PEG__RULE__doStatement__(int pos, ref Statement result, string text)
    {
      NToken _do = default(NToken);
      Statement st = null;
      NToken _while = default(NToken);
      NToken lparen = default(NToken);
      Expr condition = null;
      NToken rparen = default(NToken);
      NToken semicolon = default(NToken);
      if (__GENERATED_PEG__Memeoize_Pos__doStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__doStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__doStatement__;
        return __GENERATED_PEG__Memeoize_End__doStatement__;
      }
      __GENERATED_PEG__Memeoize_Pos__doStatement__ = pos;
      // Two-character keyword with bound pos + 1 < text.Length; for text of length 10 and pos 9,
      // the check 10 < 10 fails and next is -1.
      int next = pos + 1 < text.Length && text[pos] == 'd' && text[pos + 1] == 'o' ? pos + 2 : -1;
      if (next >= 0)
        _do = new NToken(pos, next);
      int end = next;
      if (end >= 0)
        end = __GENERATED_PEG__RULE__S__(end, text);
      // The loop body is parsed before the condition, following the order do, body, while.
      if (end >= 0)
        end = __GENERATED_PEG__RULE__embeddedStatement__(end, ref st, text);
      if (end >= 0)
      {
        // The while keyword is compared right where embeddedStatement ended; no rule runs between
        // them.
        next = end + 4 < text.Length && text[end] == 'w' && text[end + 1] == 'h' && text[end + 2] == 'i' && text[end + 3] == 'l' && text[end + 4] == 'e' ? end + 5 : -1;
        if (next >= 0)
          _while = new NToken(end, next);
        end = next;
      }
      if (end >= 0)
        end = __GENERATED_PEG__RULE__S__(end, text);
      if (end >= 0)
      {
        next = end < text.Length && text[end] == '(' ? end + 1 : -1;
        if (next >= 0)
          lparen = new NToken(end, next);
        end = next;
      }
      if (end >= 0)
        end = __GENERATED_PEG__RULE__s__(end, text);
      if (end >= 0)
        end = __GENERATED_PEG__RULE__booleanExpression__(end, ref condition, text);
      if (end >= 0)
      {
        next = end < text.Length && text[end] == ')' ? end + 1 : -1;
        if (next >= 0)
          rparen = new NToken(end, next);
        end = next;
      }
      if (end >= 0)
        end = __GENERATED_PEG__RULE__s__(end, text);
      // The closing semicolon comes from the semicolon rule, which fills its token through the ref
      // parameter.
      if (end >= 0)
        end = __GENERATED_PEG__RULE__semicolon__(end, ref semicolon, text);
      __GENERATED_PEG__Memeoize_Pos__doStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__doStatement__ = end;
      if (end >= 0)
      {
        result = doStatement(_do, st, _while, lparen, condition, rparen, semicolon);
        // The location runs from the do keyword to the end of the semicolon token.
        result.Location = new Nemerle.Peg.Location(_parsingSource, _do.StartPos, semicolon.EndPos);
        __GENERATED_PEG__Memeoize_Res__doStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___doStatement__ < pos)
        __GENERATED_PEG__MaxRollback___doStatement__ = pos;

      return end;
    }

    /// <summary>
    /// forInitializer_var(variables : Statement) : object
    /// </summary>
    private int __GENERATED_PEG__RULE__forInitializer_var__(int pos, ref object result, string text)
    {
      // Wraps localVariableDeclaration. The result type is object, so both initializer forms can
      // share one ref parameter in forInitializer.
      Statement variables = null;
      if (__GENERATED_PEG__Memeoize_Pos__forInitializer_var__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__forInitializer_var__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__forInitializer_var__;
        return __GENERATED_PEG__Memeoize_End__forInitializer_var__;
      }
      __GENERATED_PEG__Memeoize_Pos__forInitializer_var__ = pos;
      int end = __GENERATED_PEG__RULE__localVariableDeclaration__(pos, ref variables, text);
      __GENERATED_PEG__Memeoize_Pos__forInitializer_var__ = pos;
      __GENERATED_PEG__Memeoize_End__forInitializer_var__ = end;
      if (end >= 0)
      {
        result = forInitializer_var(variables);
        __GENERATED_PEG__Memeoize_Res__forInitializer_var__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___forInitializer_var__ < pos)
        __GENERATED_PEG__MaxRollback___forInitializer_var__ = pos;

      return end;
    }

    /// <summary>
    /// forInitializer_expr(exprs : list[Expr]) : object
    /// </summary>
    private int __GENERATED_PEG__RULE__forInitializer_expr__(int pos, ref object result, string text)
    {
      // Wraps statementExpressionList and passes the expression list to forInitializer_expr, which
      // returns it as object.
      list<Expr> exprs = null;
      if (__GENERATED_PEG__Memeoize_Pos__forInitializer_expr__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__forInitializer_expr__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__forInitializer_expr__;
        return __GENERATED_PEG__Memeoize_End__forInitializer_expr__;
      }
      __GENERATED_PEG__Memeoize_Pos__forInitializer_expr__ = pos;
      int end = __GENERATED_PEG__RULE__statementExpressionList__(pos, ref exprs, text);
      __GENERATED_PEG__Memeoize_Pos__forInitializer_expr__ = pos;
      __GENERATED_PEG__Memeoize_End__forInitializer_expr__ = end;
      if (end >= 0)
      {
        result = forInitializer_expr(exprs);
        __GENERATED_PEG__Memeoize_Res__forInitializer_expr__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___forInitializer_expr__ < pos)
        __GENERATED_PEG__MaxRollback___forInitializer_expr__ = pos;

      return end;
    }

    /// <summary>
    /// forInitializer(init : object) : object
    /// </summary>
    private int __GENERATED_PEG__RULE__forInitializer__(int pos, ref object result, string text)
    {
      object init = null;
      if (__GENERATED_PEG__Memeoize_Pos__forInitializer__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__forInitializer__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__forInitializer__;
        return __GENERATED_PEG__Memeoize_End__forInitializer__;
      }
      __GENERATED_PEG__Memeoize_Pos__forInitializer__ = pos;
      // A variable declaration is tried first, and the expression list is tried at the same start
      // only if that fails. No Location is set on this rule's object result.
      int end = __GENERATED_PEG__RULE__forInitializer_var__(pos, ref init, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__forInitializer_expr__(pos, ref init, text);
      __GENERATED_PEG__Memeoize_Pos__forInitializer__ = pos;
      __GENERATED_PEG__Memeoize_End__forInitializer__ = end;
      if (end >= 0)
      {
        result = forInitializer(init);
        __GENERATED_PEG__Memeoize_Res__forInitializer__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___forInitializer__ < pos)
        __GENERATED_PEG__MaxRollback___forInitializer__ = pos;

      return end;
    }

    /// <summary>
    /// booleanExpression(expression : Expr) : Expr
    /// </summary>
    private int __GENERATED_PEG__RULE__booleanExpression__(int pos, ref Expr result, string text)
    {
      Expr expression = null;
      if (__GENERATED_PEG__Memeoize_Pos__booleanExpression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__booleanExpression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__booleanExpression__;
        return __GENERATED_PEG__Memeoize_End__booleanExpression__;
      }
      __GENERATED_PEG__Memeoize_Pos__booleanExpression__ = pos;
      // Delegates to expression and passes the parsed node to the booleanExpression builder.
      int end = __GENERATED_PEG__RULE__expression__(pos, ref expression, text);
      __GENERATED_PEG__Memeoize_Pos__booleanExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__booleanExpression__ = end;
      if (end >= 0)
      {
        result = booleanExpression(expression);
        // The location reuses the inner expression's start and end.
        result.Location = new Nemerle.Peg.Location(_parsingSource, expression.StartPos, expression.EndPos);
        __GENERATED_PEG__Memeoize_Res__booleanExpression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___booleanExpression__ < pos)
        __GENERATED_PEG__MaxRollback___booleanExpression__ = pos;

      return end;
    }

    /// <summary>
    /// forCondition(expression : Expr) : Expr
    /// </summary>
    private int __GENERATED_PEG__RULE__forCondition__(int pos, ref Expr result, string text)
    {
      Expr expression = null;
      if (__GENERATED_PEG__Memeoize_Pos__forCondition__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__forCondition__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__forCondition__;
        return __GENERATED_PEG__Memeoize_End__forCondition__;
      }
      __GENERATED_PEG__Memeoize_Pos__forCondition__ = pos;
      // Built on booleanExpression, which in turn calls expression. The location again copies the
      // inner expression's span.
      int end = __GENERATED_PEG__RULE__booleanExpression__(pos, ref expression, text);
      __GENERATED_PEG__Memeoize_Pos__forCondition__ = pos;
      __GENERATED_PEG__Memeoize_End__forCondition__ = end;
      if (end >= 0)
      {
        result = forCondition(expression);
        result.Location = new Nemerle.Peg.Location(_parsingSource, expression.StartPos, expression.EndPos);
        __GENERATED_PEG__Memeoize_Res__forCondition__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___forCondition__ < pos)
        __GENERATED_PEG__MaxRollback___forCondition__ = pos;

      return end;
    }

    /// <summary>
    /// statementExpression(expression : Expr) : Expr
    /// </summary>
    private int __GENERATED_PEG__RULE__statementExpression__(int pos, ref Expr result, string text)
    {
      Expr expression = null;
      if (__GENERATED_PEG__Memeoize_Pos__statementExpression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__statementExpression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__statementExpression__;
        return __GENERATED_PEG__Memeoize_End__statementExpression__;
      }
      __GENERATED_PEG__Memeoize_Pos__statementExpression__ = pos;
      // Calls expression directly and wraps the node through statementExpression. Cache hits and
      // failures follow the same steps as every other rule here.
      int end = __GENERATED_PEG__RULE__expression__(pos, ref expression, text);
      __GENERATED_PEG__Memeoize_Pos__statementExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__statementExpression__ = end;
      if (end >= 0)
      {
        result = statementExpression(expression);
        result.Location = new Nemerle.Peg.Location(_parsingSource, expression.StartPos, expression.EndPos);
        __GENERATED_PEG__Memeoize_Res__statementExpression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___statementExpression__ < pos)
        __GENERATED_PEG__MaxRollback___statementExpression__ = pos;

      return end;
    }

  }
}
