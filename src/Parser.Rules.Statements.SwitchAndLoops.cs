using Nemerle.Core;
using Nemerle.Peg;

using SCG = global::System.Collections.Generic;

namespace CSharpParser
{
  public partial class Parser
  {
    /// <summary>
    /// switchLabel_case(_case : NToken, expr : Expr, _colone : NToken) : option[Expr]
    /// </summary>
    private int __GENERATED_PEG__RULE__switchLabel_case__(int pos, ref option<Expr> result, string text)
    {
      NToken _case = default(NToken);
      Expr expr = null;
      NToken _colone = default(NToken);
      if (__GENERATED_PEG__Memeoize_Pos__switchLabel_case__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__switchLabel_case__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__switchLabel_case__;
        return __GENERATED_PEG__Memeoize_End__switchLabel_case__;
      }
      __GENERATED_PEG__Memeoize_Pos__switchLabel_case__ = pos;
      int _tmp_n = pos + 3 < text.Length && text[pos] == 'c' && text[pos + 1] == 'a' && text[pos + 2] == 's' && text[pos + 3] == 'e' ? pos + 4 : -1;
      if (_tmp_n >= 0)
        _case = new NToken(pos, _tmp_n);
      int _tmp = _tmp_n;
      if (_tmp >= 0)
        _tmp = __GENERATED_PEG__RULE__S__(_tmp, text);
      if (_tmp >= 0)
        _tmp = __GENERATED_PEG__RULE__constantExpression__(_tmp, ref expr, text);
      if (_tmp >= 0)
      {
        _tmp_n = _tmp < text.Length && text[_tmp] == ':' ? _tmp + 1 : -1;
        if (_tmp_n >= 0)
          _colone = new NToken(_tmp, _tmp_n);
        _tmp = _tmp_n;
      }
      if (_tmp >= 0)
        _tmp = __GENERATED_PEG__RULE__s__(_tmp, text);
      __GENERATED_PEG__Memeoize_Pos__switchLabel_case__ = pos;
      __GENERATED_PEG__Memeoize_End__switchLabel_case__ = _tmp;
      if (_tmp >= 0)
      {
        result = switchLabel_case(_case, expr, _colone);
        __GENERATED_PEG__Memeoize_Res__switchLabel_case__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___switchLabel_case__ < pos)
        __GENERATED_PEG__MaxRollback___switchLabel_case__ = pos;

      return _tmp;
    }

    /// <summary>
    /// switchLabel_default(_case : NToken, _colone : NToken) : option[Expr]
    /// </summary>
    private int __GENERATED_PEG__RULE__switchLabel_default__(int pos, ref option<Expr> result, string text)
    {
      NToken _case = default(NToken);
      NToken _colone = default(NToken);
      if (__GENERATED_PEG__Memeoize_Pos__switchLabel_default__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__switchLabel_default__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__switchLabel_default__;
        return __GENERATED_PEG__Memeoize_End__switchLabel_default__;
      }
      __GENERATED_PEG__Memeoize_Pos__switchLabel_default__ = pos;
      int _tmp_n = pos + 6 < text.Length && text[pos] == 'd' && text[pos + 1] == 'e' && text[pos + 2] == 'f' && text[pos + 3] == 'a' && text[pos + 4] == 'u' && text[pos + 5] == 'l' && text[pos + 6] == 't' ? pos + 7 : -1;
      if (_tmp_n >= 0)
        _case = new NToken(pos, _tmp_n);
      int _tmp = _tmp_n;
      if (_tmp >= 0)
        _tmp = __GENERATED_PEG__RULE__S__(_tmp, text);
      if (_tmp >= 0)
      {
        _tmp_n = _tmp < text.Length && text[_tmp] == ':' ? _tmp + 1 : -1;
        if (_tmp_n >= 0)
          _colone = new NToken(_tmp, _tmp_n);
        _tmp = _tmp_n;
      }
      if (_tmp >= 0)
        _tmp = __GENERATED_PEG__RULE__s__(_tmp, text);
      __GENERATED_PEG__Memeoize_Pos__switchLabel_default__ = pos;
      __GENERATED_PEG__Memeoize_End__switchLabel_default__ = _tmp;
      if (_tmp >= 0)
      {
        result = switchLabel_default(_case, _colone);
        __GENERATED_PEG__Memeoize_Res__switchLabel_default__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___switchLabel_default__ < pos)
        __GENERATED_PEG__MaxRollback___switchLabel_default__ = pos;

      return _tmp;
    }

    /// <summary>
    /// switchSection(label : option[Expr], statements : option[list[Statement]]) : SwitchCaseEntry
    /// </summary>
    private int __GENERATED_PEG__RULE__switchSection__(int pos, ref SwitchCaseEntry result, string text)
    {
      option<Expr> label = null;
      option<list<Statement>> statements = null;
      if (__GENERATED_PEG__Memeoize_Pos__switchSection__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__switchSection__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__switchSection__;
        return __GENERATED_PEG__Memeoize_End__switchSection__;
      }
      __GENERATED_PEG__Memeoize_Pos__switchSection__ = pos;
      int _tmp = __GENERATED_PEG__RULE__switchLabel_case__(pos, ref label, text);
      if (_tmp < 0)
        _tmp = __GENERATED_PEG__RULE__switchLabel_default__(pos, ref label, text);
      if (_tmp >= 0)
      {
        list<Statement> _tmp_lst = null;
        int _tmp_n = __GENERATED_PEG__RULE__statementList__(_tmp, ref _tmp_lst, text);
        if (_tmp_n >= 0)
        {
          statements = new option<list<Statement>>.Some(_tmp_lst);
          _tmp = _tmp_n;
        }
        else
        {
          statements = option<list<Statement>>.None._N_constant_object;
        }
      }
      __GENERATED_PEG__Memeoize_Pos__switchSection__ = pos;
      __GENERATED_PEG__Memeoize_End__switchSection__ = _tmp;
      if (_tmp >= 0)
      {
        result = switchSection(label, statements);
        result.Location = new Nemerle.Peg.Location(_parsingSource, pos, _tmp);
        __GENERATED_PEG__Memeoize_Res__switchSection__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___switchSection__ < pos)
        __GENERATED_PEG__MaxRollback___switchSection__ = pos;

      return _tmp;
    }

    /// <summary>
    /// switchSections(sections : list[SwitchCaseEntry]) : list[SwitchCaseEntry]
    /// </summary>
    private int __GENERATED_PEG__RULE__switchSections__(int pos, ref list<SwitchCaseEntry> result, string text)
    {
      SCG.List<SwitchCaseEntry> sections = null;
      if (__GENERATED_PEG__Memeoize_Pos__switchSections__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__switchSections__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__switchSections__;
        return __GENERATED_PEG__Memeoize_End__switchSections__;
      }
      __GENERATED_PEG__Memeoize_Pos__switchSections__ = pos;
      sections = new SCG.List<SwitchCaseEntry>();
      SwitchCaseEntry sections_item = null;
      int _tmp_rep_cur_pos = pos;
      int _tmp_rep_count = 0;
      while (true)
      {
        int _tmp_n = __GENERATED_PEG__RULE__switchSection__(_tmp_rep_cur_pos, ref sections_item, text);
        if (_tmp_n < 0)
          break;
        sections.Add(sections_item);
        _tmp_rep_cur_pos = _tmp_n;
        _tmp_rep_count = _tmp_rep_count + 1;
      }
      int _tmp = _tmp_rep_count >= 1 ? _tmp_rep_cur_pos : -1;
      __GENERATED_PEG__Memeoize_Pos__switchSections__ = pos;
      __GENERATED_PEG__Memeoize_End__switchSections__ = _tmp;
      if (_tmp >= 0)
      {
        result = switchSections(sections);
        __GENERATED_PEG__Memeoize_Res__switchSections__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___switchSections__ < pos)
        __GENERATED_PEG__MaxRollback___switchSections__ = pos;

      return _tmp;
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
      int _tmp_n = pos + 5 < text.Length && text[pos] == 's' && text[pos + 1] == 'w' && text[pos + 2] == 'i' && text[pos + 3] == 't' && text[pos + 4] == 'c' && text[pos + 5] == 'h' ? pos + 6 : -1;
      if (_tmp_n >= 0)
        _switch = new NToken(pos, _tmp_n);
      int _tmp = _tmp_n;
      if (_tmp >= 0)
        _tmp = __GENERATED_PEG__RULE__S__(_tmp, text);
      if (_tmp >= 0)
      {
        _tmp_n = _tmp < text.Length && text[_tmp] == '(' ? _tmp + 1 : -1;
        if (_tmp_n >= 0)
          lparen = new NToken(_tmp, _tmp_n);
        _tmp = _tmp_n;
      }
      if (_tmp >= 0)
        _tmp = __GENERATED_PEG__RULE__s__(_tmp, text);
      if (_tmp >= 0)
        _tmp = __GENERATED_PEG__RULE__expression__(_tmp, ref expr, text);
      if (_tmp >= 0)
      {
        _tmp_n = _tmp < text.Length && text[_tmp] == ')' ? _tmp + 1 : -1;
        if (_tmp_n >= 0)
          rparen = new NToken(_tmp, _tmp_n);
        _tmp = _tmp_n;
      }
      if (_tmp >= 0)
        _tmp = __GENERATED_PEG__RULE__s__(_tmp, text);
      if (_tmp >= 0)
      {
        _tmp_n = _tmp < text.Length && text[_tmp] == '{' ? _tmp + 1 : -1;
        if (_tmp_n >= 0)
          lbrace = new NToken(_tmp, _tmp_n);
        _tmp = _tmp_n;
      }
      if (_tmp >= 0)
        _tmp = __GENERATED_PEG__RULE__s__(_tmp, text);
      if (_tmp >= 0)
      {
        list<SwitchCaseEntry> _tmp_lst = null;
        _tmp_n = __GENERATED_PEG__RULE__switchSections__(_tmp, ref _tmp_lst, text);
        if (_tmp_n >= 0)
        {
          sections = new option<list<SwitchCaseEntry>>.Some(_tmp_lst);
          _tmp = _tmp_n;
        }
        else
        {
          sections = option<list<SwitchCaseEntry>>.None._N_constant_object;
        }
      }
      if (_tmp >= 0)
      {
        _tmp_n = _tmp < text.Length && text[_tmp] == '}' ? _tmp + 1 : -1;
        if (_tmp_n >= 0)
          rbrace = new NToken(_tmp, _tmp_n);
        _tmp = _tmp_n;
      }
      if (_tmp >= 0)
        _tmp = __GENERATED_PEG__RULE__s__(_tmp, text);
      __GENERATED_PEG__Memeoize_Pos__switchStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__switchStatement__ = _tmp;
      if (_tmp >= 0)
      {
        result = switchStatement(_switch, lparen, expr, rparen, lbrace, sections, rbrace);
        result.Location = new Nemerle.Peg.Location(_parsingSource, _switch.StartPos, rbrace.EndPos);
        __GENERATED_PEG__Memeoize_Res__switchStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___switchStatement__ < pos)
        __GENERATED_PEG__MaxRollback___switchStatement__ = pos;

      return _tmp;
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
      int _tmp = __GENERATED_PEG__RULE__ifStatement__(pos, ref st, text);
      if (_tmp < 0)
        _tmp = __GENERATED_PEG__RULE__switchStatement__(pos, ref st, text);
      __GENERATED_PEG__Memeoize_Pos__selectionStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__selectionStatement__ = _tmp;
      if (_tmp >= 0)
      {
        result = selectionStatement(st);
        result.Location = new Nemerle.Peg.Location(_parsingSource, st.StartPos, st.EndPos);
        __GENERATED_PEG__Memeoize_Res__selectionStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___selectionStatement__ < pos)
        __GENERATED_PEG__MaxRollback___selectionStatement__ = pos;

      return _tmp;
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
      int _tmp_n = pos + 4 < text.Length && text[pos] == 'w' && text[pos + 1] == 'h' && text[pos + 2] == 'i' && text[pos + 3] == 'l' && text[pos + 4] == 'e' ? pos + 5 : -1;
      if (_tmp_n >= 0)
        _while = new NToken(pos, _tmp_n);
      int _tmp = _tmp_n;
      if (_tmp >= 0)
        _tmp = __GENERATED_PEG__RULE__S__(_tmp, text);
      if (_tmp >= 0)
      {
        _tmp_n = _tmp < text.Length && text[_tmp] == '(' ? _tmp + 1 : -1;
        if (_tmp_n >= 0)
          lparen = new NToken(_tmp, _tmp_n);
        _tmp = _tmp_n;
      }
      if (_tmp >= 0)
        _tmp = __GENERATED_PEG__RULE__s__(_tmp, text);
      if (_tmp >= 0)
        _tmp = __GENERATED_PEG__RULE__booleanExpression__(_tmp, ref expr, text);
      if (_tmp >= 0)
      {
        _tmp_n = _tmp < text.Length && text[_tmp] == ')' ? _tmp + 1 : -1;
        if (_tmp_n >= 0)
          rparen = new NToken(_tmp, _tmp_n);
        _tmp = _tmp_n;
      }
      if (_tmp >= 0)
        _tmp = __GENERATED_PEG__RULE__s__(_tmp, text);
      if (_tmp >= 0)
        _tmp = __GENERATED_PEG__RULE__embeddedStatement__(_tmp, ref st, text);
      __GENERATED_PEG__Memeoize_Pos__whileStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__whileStatement__ = _tmp;
      if (_tmp >= 0)
      {
        result = whileStatement(_while, lparen, expr, rparen, st);
        result.Location = new Nemerle.Peg.Location(_parsingSource, _while.StartPos, st.EndPos);
        __GENERATED_PEG__Memeoize_Res__whileStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___whileStatement__ < pos)
        __GENERATED_PEG__MaxRollback___whileStatement__ = pos;

      return _tmp;
    }

    /// <summary>
    /// doStatement(_do : NToken, st : Statement, _while : NToken, lparen : NToken, condition : Expr, rparen : NToken, _tok : NToken) : Statement
    /// </summary>
    private int __GENERATED_PEG__RULE__doStatement__(int pos, ref Statement result, string text)
    {
      NToken _do = default(NToken);
      Statement st = null;
      NToken _while = default(NToken);
      NToken lparen = default(NToken);
      Expr condition = null;
      NToken rparen = default(NToken);
      NToken _tok = default(NToken);
      if (__GENERATED_PEG__Memeoize_Pos__doStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__doStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__doStatement__;
        return __GENERATED_PEG__Memeoize_End__doStatement__;
      }
      __GENERATED_PEG__Memeoize_Pos__doStatement__ = pos;
      int _tmp_n = pos + 1 < text.Length && text[pos] == 'd' && text[pos + 1] == 'o' ? pos + 2 : -1;
      if (_tmp_n >= 0)
        _do = new NToken(pos, _tmp_n);
      int _tmp = _tmp_n;
      if (_tmp >= 0)
        _tmp = __GENERATED_PEG__RULE__S__(_tmp, text);
      if (_tmp >= 0)
        _tmp = __GENERATED_PEG__RULE__embeddedStatement__(_tmp, ref st, text);
      if (_tmp >= 0)
      {
        _tmp_n = _tmp + 4 < text.Length && text[_tmp] == 'w' && text[_tmp + 1] == 'h' && text[_tmp + 2] == 'i' && text[_tmp + 3] == 'l' && text[_tmp + 4] == 'e' ? _tmp + 5 : -1;
        if (_tmp_n >= 0)
          _while = new NToken(_tmp, _tmp_n);
        _tmp = _tmp_n;
      }
      if (_tmp >= 0)
        _tmp = __GENERATED_PEG__RULE__S__(_tmp, text);
      if (_tmp >= 0)
      {
        _tmp_n = _tmp < text.Length && text[_tmp] == '(' ? _tmp + 1 : -1;
        if (_tmp_n >= 0)
          lparen = new NToken(_tmp, _tmp_n);
        _tmp = _tmp_n;
      }
      if (_tmp >= 0)
        _tmp = __GENERATED_PEG__RULE__s__(_tmp, text);
      if (_tmp >= 0)
        _tmp = __GENERATED_PEG__RULE__booleanExpression__(_tmp, ref condition, text);
      if (_tmp >= 0)
      {
        _tmp_n = _tmp < text.Length && text[_tmp] == ')' ? _tmp + 1 : -1;
        if (_tmp_n >= 0)
          rparen = new NToken(_tmp, _tmp_n);
        _tmp = _tmp_n;
      }
      if (_tmp >= 0)
        _tmp = __GENERATED_PEG__RULE__s__(_tmp, text);
      if (_tmp >= 0)
        _tmp = __GENERATED_PEG__RULE__semicolon__(_tmp, ref _tok, text);
      __GENERATED_PEG__Memeoize_Pos__doStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__doStatement__ = _tmp;
      if (_tmp >= 0)
      {
        result = doStatement(_do, st, _while, lparen, condition, rparen, _tok);
        result.Location = new Nemerle.Peg.Location(_parsingSource, _do.StartPos, _tok.EndPos);
        __GENERATED_PEG__Memeoize_Res__doStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___doStatement__ < pos)
        __GENERATED_PEG__MaxRollback___doStatement__ = pos;

      return _tmp;
    }

    /// <summary>
    /// forInitializer_var(variables : Statement) : object
    /// </summary>
    private int __GENERATED_PEG__RULE__forInitializer_var__(int pos, ref object result, string text)
    {
      Statement variables = null;
      if (__GENERATED_PEG__Memeoize_Pos__forInitializer_var__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__forInitializer_var__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__forInitializer_var__;
        return __GENERATED_PEG__Memeoize_End__forInitializer_var__;
      }
      __GENERATED_PEG__Memeoize_Pos__forInitializer_var__ = pos;
      int _tmp = __GENERATED_PEG__RULE__localVariableDeclaration__(pos, ref variables, text);
      __GENERATED_PEG__Memeoize_Pos__forInitializer_var__ = pos;
      __GENERATED_PEG__Memeoize_End__forInitializer_var__ = _tmp;
      if (_tmp >= 0)
      {
        result = forInitializer_var(variables);
        __GENERATED_PEG__Memeoize_Res__forInitializer_var__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___forInitializer_var__ < pos)
        __GENERATED_PEG__MaxRollback___forInitializer_var__ = pos;

      return _tmp;
    }

    /// <summary>
    /// forInitializer_expr(exprs : list[Expr]) : object
    /// </summary>
    private int __GENERATED_PEG__RULE__forInitializer_expr__(int pos, ref object result, string text)
    {
      list<Expr> exprs = null;
      if (__GENERATED_PEG__Memeoize_Pos__forInitializer_expr__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__forInitializer_expr__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__forInitializer_expr__;
        return __GENERATED_PEG__Memeoize_End__forInitializer_expr__;
      }
      __GENERATED_PEG__Memeoize_Pos__forInitializer_expr__ = pos;
      int _tmp = __GENERATED_PEG__RULE__statementExpressionList__(pos, ref exprs, text);
      __GENERATED_PEG__Memeoize_Pos__forInitializer_expr__ = pos;
      __GENERATED_PEG__Memeoize_End__forInitializer_expr__ = _tmp;
      if (_tmp >= 0)
      {
        result = forInitializer_expr(exprs);
        __GENERATED_PEG__Memeoize_Res__forInitializer_expr__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___forInitializer_expr__ < pos)
        __GENERATED_PEG__MaxRollback___forInitializer_expr__ = pos;

      return _tmp;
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
      int _tmp = __GENERATED_PEG__RULE__forInitializer_var__(pos, ref init, text);
      if (_tmp < 0)
        _tmp = __GENERATED_PEG__RULE__forInitializer_expr__(pos, ref init, text);
      __GENERATED_PEG__Memeoize_Pos__forInitializer__ = pos;
      __GENERATED_PEG__Memeoize_End__forInitializer__ = _tmp;
      if (_tmp >= 0)
      {
        result = forInitializer(init);
        __GENERATED_PEG__Memeoize_Res__forInitializer__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___forInitializer__ < pos)
        __GENERATED_PEG__MaxRollback___forInitializer__ = pos;

      return _tmp;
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
      int _tmp = __GENERATED_PEG__RULE__expression__(pos, ref expression, text);
      __GENERATED_PEG__Memeoize_Pos__booleanExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__booleanExpression__ = _tmp;
      if (_tmp >= 0)
      {
        result = booleanExpression(expression);
        result.Location = new Nemerle.Peg.Location(_parsingSource, expression.StartPos, expression.EndPos);
        __GENERATED_PEG__Memeoize_Res__booleanExpression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___booleanExpression__ < pos)
        __GENERATED_PEG__MaxRollback___booleanExpression__ = pos;

      return _tmp;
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
      int _tmp = __GENERATED_PEG__RULE__booleanExpression__(pos, ref expression, text);
      __GENERATED_PEG__Memeoize_Pos__forCondition__ = pos;
      __GENERATED_PEG__Memeoize_End__forCondition__ = _tmp;
      if (_tmp >= 0)
      {
        result = forCondition(expression);
        result.Location = new Nemerle.Peg.Location(_parsingSource, expression.StartPos, expression.EndPos);
        __GENERATED_PEG__Memeoize_Res__forCondition__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___forCondition__ < pos)
        __GENERATED_PEG__MaxRollback___forCondition__ = pos;

      return _tmp;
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
      int _tmp = __GENERATED_PEG__RULE__expression__(pos, ref expression, text);
      __GENERATED_PEG__Memeoize_Pos__statementExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__statementExpression__ = _tmp;
      if (_tmp >= 0)
      {
        result = statementExpression(expression);
        result.Location = new Nemerle.Peg.Location(_parsingSource, expression.StartPos, expression.EndPos);
        __GENERATED_PEG__Memeoize_Res__statementExpression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___statementExpression__ < pos)
        __GENERATED_PEG__MaxRollback___statementExpression__ = pos;

      return _tmp;
    }

  }
}
