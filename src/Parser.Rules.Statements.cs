/*
 * Statement-level rules of a packrat parser: each rule takes a start position and the source text
 * and returns the end of its match or -1. On success it passes the built node out through result,
 * with a Location from its first part to its last. Each rule keeps a one-entry memo of last
 * position, end and result, and on failure raises its MaxRollback field to the highest position it
 * has failed at. Rules call one another and the s and S rules directly: declarationStatement runs
 * a constant or variable declaration and then a semicolon, while ifStatement and labeledStatement
 * recurse into embeddedStatement and statement. SkipRecoveredBlock adds a per-position cache of
 * block ends for use during statement recovery.
 */
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;
using System.Collections.Generic;

namespace CSharpParser
{
  public partial class Parser
  {
    // Except emptyStatement, these rules are re-entered at other positions while they run (an if
    // in an if, a lambda body in an expression), and a nested run leaves its own position in the
    // memo: so each stores pos again with its end and result, or a later call at the nested
    // position would replay this run's end.

    #region emptyStatement: Statement = semicolon;
    private int __GENERATED_PEG__RULE__emptyStatement__(int pos, ref Statement result, string text)
    {
      NToken semicolon = default(NToken);
      // A memo hit returns the stored end. The stored result is copied out only when that end
      // marks a success, because after a failure the Res field can still hold a node built at an
      // older position.
      if (__GENERATED_PEG__Memeoize_Pos__emptyStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__emptyStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__emptyStatement__;
        return __GENERATED_PEG__Memeoize_End__emptyStatement__;
      }

      __GENERATED_PEG__Memeoize_Pos__emptyStatement__ = pos;
      int end = __GENERATED_PEG__RULE__semicolon__(pos, ref semicolon, text);
      __GENERATED_PEG__Memeoize_Pos__emptyStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__emptyStatement__ = end;
      // Only a success builds a node. On failure, result is left as the caller passed it in.
      if (end >= 0)
      {
        result = emptyStatement(semicolon);
        // The location covers exactly the semicolon token.
        result.Location = new Location(_parsingSource, semicolon.StartPos, semicolon.EndPos);
        __GENERATED_PEG__Memeoize_Res__emptyStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___emptyStatement__ < pos)
      {
        // MaxRollback only ever grows: it keeps the highest start position at which this rule has
        // failed, and success never lowers it.
        __GENERATED_PEG__MaxRollback___emptyStatement__ = pos;
      }
      return end;
    }
    #endregion

    #region expressionStatement: Statement = statementExpression semicolon;
    private int __GENERATED_PEG__RULE__expressionStatement__(int pos, ref Statement result, string text)
    {
      Expr expr = null;
      NToken semicolon = default(NToken);
      if (__GENERATED_PEG__Memeoize_Pos__expressionStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__expressionStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__expressionStatement__;
        return __GENERATED_PEG__Memeoize_End__expressionStatement__;
      }

      __GENERATED_PEG__Memeoize_Pos__expressionStatement__ = pos;
      int exprEnd = __GENERATED_PEG__RULE__statementExpression__(pos, ref expr, text);
      // The semicolon rule runs only when the expression matched, so a failed expression gives -1
      // without reading any further text.
      int end = exprEnd < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(exprEnd, ref semicolon, text);
      __GENERATED_PEG__Memeoize_Pos__expressionStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__expressionStatement__ = end;
      if (end >= 0)
      {
        result = expressionStatement(expr, semicolon);
        // The location starts at the expression's StartPos, not at pos, and ends at the
        // semicolon's EndPos.
        result.Location = new Location(_parsingSource, expr.StartPos, semicolon.EndPos);
        __GENERATED_PEG__Memeoize_Res__expressionStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___expressionStatement__ < pos)
      {
        __GENERATED_PEG__MaxRollback___expressionStatement__ = pos;
      }
      return end;
    }
    #endregion

    #region declarationStatement: Statement = (localConstantDeclaration / localVariableDeclaration) semicolon;
    /// <summary>
    /// Ordered choice, then the semicolon: a constant declaration that is not followed by ";" fails
    /// the rule without the variable form being tried, as in the recognizer form.
    /// </summary>
    private int __GENERATED_PEG__RULE__declarationStatement__(int pos, ref Statement result, string text)
    {
      Statement declaration = null;
      NToken semicolon = default(NToken);
      if (__GENERATED_PEG__Memeoize_Pos__declarationStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__declarationStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__declarationStatement__;
        return __GENERATED_PEG__Memeoize_End__declarationStatement__;
      }

      __GENERATED_PEG__Memeoize_Pos__declarationStatement__ = pos;
      // Both alternatives write into the same declaration variable, and the variable form runs
      // only when the constant form returned a negative end.
      int declarationEnd = __GENERATED_PEG__RULE__localConstantDeclaration__(pos, ref declaration, text);
      if (declarationEnd < 0)
        declarationEnd = __GENERATED_PEG__RULE__localVariableDeclaration__(pos, ref declaration, text);
      // The semicolon rule is called at declarationEnd exactly. Any whitespace before ';' has to
      // be consumed by the declaration rule or by the semicolon rule.
      int end = declarationEnd < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(declarationEnd, ref semicolon, text);
      __GENERATED_PEG__Memeoize_Pos__declarationStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__declarationStatement__ = end;
      if (end >= 0)
      {
        result = declarationStatement(declaration, semicolon);
        // The start comes from the inner declaration node, whose Location its own rule has already
        // set.
        result.Location = new Location(_parsingSource, declaration.StartPos, semicolon.EndPos);
        __GENERATED_PEG__Memeoize_Res__declarationStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___declarationStatement__ < pos)
      {
        __GENERATED_PEG__MaxRollback___declarationStatement__ = pos;
      }
      return end;
    }
    #endregion

    #region ifStatement: Statement = "if"S "("s booleanExpression ")"s embeddedStatement ("else"S embeddedStatement)?;
    /// <summary>
    /// The else part is optional: if "else", its S or its statement fails, the if statement ends
    /// after its first statement and the rest is left to the caller.
    /// </summary>
    private int __GENERATED_PEG__RULE__ifStatement__(int pos, ref Statement result, string text)
    {
      NToken ifToken = default(NToken);
      NToken lparen = default(NToken);
      Expr condition = null;
      NToken rparen = default(NToken);
      Statement then = null;
      option<Tuple<NToken, Statement>> elsePart = null;
      if (__GENERATED_PEG__Memeoize_Pos__ifStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__ifStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__ifStatement__;
        return __GENERATED_PEG__Memeoize_End__ifStatement__;
      }

      __GENERATED_PEG__Memeoize_Pos__ifStatement__ = pos;
      int end = -1;
      // The keyword is compared one character at a time, and the pos + 1 < text.Length test keeps
      // both reads in range. For example, "if (a) x;" at pos 0 gives keywordEnd 2, while a text of
      // length 1 gives -1 without reading anything.
      int keywordEnd = pos + 1 < text.Length && text[pos] == 'i' && text[pos + 1] == 'f' ? pos + 2 : -1;
      if (keywordEnd >= 0)
      {
        ifToken = new NToken(pos, keywordEnd);
        // S follows the keyword, and s follows '(' and ')'. Both return -1 on failure, and each
        // next step tests for that before it indexes text.
        int lparenStart = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        int lparenEnd = lparenStart >= 0 && lparenStart < text.Length && text[lparenStart] == '(' ? lparenStart + 1 : -1;
        if (lparenEnd >= 0)
        {
          lparen = new NToken(lparenStart, lparenEnd);
          int conditionStart = __GENERATED_PEG__RULE__s__(lparenEnd, text);
          int conditionEnd = conditionStart < 0 ? -1 : __GENERATED_PEG__RULE__booleanExpression__(conditionStart, ref condition, text);
          // ')' is read at conditionEnd directly. The conditionEnd >= 0 check comes first, so a
          // failed condition never indexes text with -1.
          int rparenEnd = conditionEnd >= 0 && conditionEnd < text.Length && text[conditionEnd] == ')' ? conditionEnd + 1 : -1;
          if (rparenEnd >= 0)
          {
            rparen = new NToken(conditionEnd, rparenEnd);
            int thenStart = __GENERATED_PEG__RULE__s__(rparenEnd, text);
            // end stays -1 unless the then-statement matched. The tokens captured before that
            // point are used only when end >= 0.
            end = thenStart < 0 ? -1 : __GENERATED_PEG__RULE__embeddedStatement__(thenStart, ref then, text);
          }
        }
      }

      // The else part is tried only after a complete if head. If it fails, the rule does not fail:
      // elsePart becomes None instead.
      if (end >= 0)
      {
        NToken elseToken = default(NToken);
        Statement elseStatement = null;
        // "else" is read at end itself, with nothing skipped before it. If the then-statement ends
        // at 10 and text[10..13] is "else", elseKeywordEnd is 14, and S and the else statement are
        // read from there.
        int elseKeywordEnd = end + 3 < text.Length && text[end] == 'e' && text[end + 1] == 'l' && text[end + 2] == 's' && text[end + 3] == 'e' ? end + 4 : -1;
        int elseEnd = -1;
        if (elseKeywordEnd >= 0)
        {
          elseToken = new NToken(end, elseKeywordEnd);
          int elseStart = __GENERATED_PEG__RULE__S__(elseKeywordEnd, text);
          elseEnd = elseStart < 0 ? -1 : __GENERATED_PEG__RULE__embeddedStatement__(elseStart, ref elseStatement, text);
        }
        if (elseEnd >= 0)
        {
          elsePart = new option<Tuple<NToken, Statement>>.Some(new Tuple<NToken, Statement>(elseToken, elseStatement));
          // end moves past the else statement only when that statement matched. Otherwise it stays
          // at the end of the then-statement.
          end = elseEnd;
        }
        else
        {
          // None is the single shared constant object, so no new option is allocated for an if
          // statement without an else.
          elsePart = option<Tuple<NToken, Statement>>.None._N_constant_object;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__ifStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__ifStatement__ = end;
      if (end >= 0)
      {
        result = ifStatement(ifToken, lparen, condition, rparen, then, elsePart);
        // Field1 is the Statement half of the else pair. The location therefore ends at the else
        // statement when one exists, and at the then-statement otherwise.
        Statement last = elsePart is option<Tuple<NToken, Statement>>.Some some ? some.Value.Field1 : then;
        result.Location = new Location(_parsingSource, ifToken.StartPos, last.EndPos);
        __GENERATED_PEG__Memeoize_Res__ifStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___ifStatement__ < pos)
      {
        __GENERATED_PEG__MaxRollback___ifStatement__ = pos;
      }
      return end;
    }
    #endregion

    #region labeledStatement: Statement = identifier ":" !":" s statement;
    /// <summary>
    /// The look-ahead after the colon keeps "alias::Name" from being read as a label.
    /// </summary>
    private int __GENERATED_PEG__RULE__labeledStatement__(int pos, ref Statement result, string text)
    {
      Identifier label = null;
      NToken colon = default(NToken);
      Statement body = null;
      if (__GENERATED_PEG__Memeoize_Pos__labeledStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__labeledStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__labeledStatement__;
        return __GENERATED_PEG__Memeoize_End__labeledStatement__;
      }

      __GENERATED_PEG__Memeoize_Pos__labeledStatement__ = pos;
      int end = -1;
      int labelEnd = __GENERATED_PEG__RULE__identifier__(pos, ref label, text);
      int colonEnd = labelEnd >= 0 && labelEnd < text.Length && text[labelEnd] == ':' ? labelEnd + 1 : -1;
      // For "a::B", identifier stops at the first ':', so colonEnd is one past it. The look-ahead
      // then sees the second ':', end stays -1, and no node is built.
      if (colonEnd >= 0 && !(colonEnd < text.Length && text[colonEnd] == ':'))
      {
        colon = new NToken(labelEnd, colonEnd);
        int bodyStart = __GENERATED_PEG__RULE__s__(colonEnd, text);
        // The body is parsed with the full statement rule, not embeddedStatement, and is read
        // after optional whitespace. For "x: y = 1;" the label is x and the body starts at y.
        end = bodyStart < 0 ? -1 : __GENERATED_PEG__RULE__statement__(bodyStart, ref body, text);
      }

      __GENERATED_PEG__Memeoize_Pos__labeledStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__labeledStatement__ = end;
      if (end >= 0)
      {
        result = labeledStatement(label, colon, body);
        // The span runs from the label to the end of the body, so it includes the colon and any
        // whitespace between them.
        result.Location = new Location(_parsingSource, label.StartPos, body.EndPos);
        __GENERATED_PEG__Memeoize_Res__labeledStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___labeledStatement__ < pos)
      {
        __GENERATED_PEG__MaxRollback___labeledStatement__ = pos;
      }
      return end;
    }
    #endregion

    #region localConstantDeclaration: Statement = "const"S anyType constantDeclarators;
    /// <summary>
    /// The declaration without its semicolon, which declarationStatement matches.
    /// </summary>
    private int __GENERATED_PEG__RULE__localConstantDeclaration__(int pos, ref Statement result, string text)
    {
      NToken constToken = default(NToken);
      Expr type = null;
      list<VToken<Tuple<Identifier, Expr>>> constants = null;
      if (__GENERATED_PEG__Memeoize_Pos__localConstantDeclaration__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__localConstantDeclaration__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__localConstantDeclaration__;
        return __GENERATED_PEG__Memeoize_End__localConstantDeclaration__;
      }

      __GENERATED_PEG__Memeoize_Pos__localConstantDeclaration__ = pos;
      int end = -1;
      // The pos + 4 < text.Length test makes sure all five characters exist before they are
      // compared. "const int x = 1;" at pos 0 gives keywordEnd 5.
      int keywordEnd = pos + 4 < text.Length && text[pos] == 'c' && text[pos + 1] == 'o' && text[pos + 2] == 'n' && text[pos + 3] == 's' && text[pos + 4] == 't' ? pos + 5 : -1;
      if (keywordEnd >= 0)
      {
        constToken = new NToken(pos, keywordEnd);
        int typeStart = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        int typeEnd = typeStart < 0 ? -1 : __GENERATED_PEG__RULE__anyType__(typeStart, ref type, text);
        // The rule's end is the end of the declarator list. The semicolon is left for
        // declarationStatement, which expects it at exactly this position.
        end = typeEnd < 0 ? -1 : __GENERATED_PEG__RULE__constantDeclarators__(typeEnd, ref constants, text);
      }

      __GENERATED_PEG__Memeoize_Pos__localConstantDeclaration__ = pos;
      __GENERATED_PEG__Memeoize_End__localConstantDeclaration__ = end;
      if (end >= 0)
      {
        result = localConstantDeclaration(constToken, type, constants);
        // The location ends at the last item of the list that constantDeclarators built, read by
        // its index Count - 1.
        result.Location = new Location(_parsingSource, constToken.StartPos, constants[constants.Count - 1].EndPos);
        __GENERATED_PEG__Memeoize_Res__localConstantDeclaration__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___localConstantDeclaration__ < pos)
      {
        __GENERATED_PEG__MaxRollback___localConstantDeclaration__ = pos;
      }
      return end;
    }
    #endregion

    #region constantDeclarator: VToken[Identifier * Expr] = identifier "="s constantExpression;
    private int __GENERATED_PEG__RULE__constantDeclarator__(int pos, ref VToken<Tuple<Identifier, Expr>> result, string text)
    {
      Identifier name = null;
      NToken equalsToken = default(NToken);
      Expr value = null;
      if (__GENERATED_PEG__Memeoize_Pos__constantDeclarator__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__constantDeclarator__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__constantDeclarator__;
        return __GENERATED_PEG__Memeoize_End__constantDeclarator__;
      }

      __GENERATED_PEG__Memeoize_Pos__constantDeclarator__ = pos;
      int end = -1;
      int nameEnd = __GENERATED_PEG__RULE__identifier__(pos, ref name, text);
      // '=' is expected right at nameEnd. Nothing is skipped before it, and only the s call skips
      // whitespace after it.
      int equalsEnd = nameEnd >= 0 && nameEnd < text.Length && text[nameEnd] == '=' ? nameEnd + 1 : -1;
      if (equalsEnd >= 0)
      {
        equalsToken = new NToken(nameEnd, equalsEnd);
        int valueStart = __GENERATED_PEG__RULE__s__(equalsEnd, text);
        end = valueStart < 0 ? -1 : __GENERATED_PEG__RULE__constantExpression__(valueStart, ref value, text);
      }

      __GENERATED_PEG__Memeoize_Pos__constantDeclarator__ = pos;
      __GENERATED_PEG__Memeoize_End__constantDeclarator__ = end;
      if (end >= 0)
      {
        result = constantDeclarator(name, equalsToken, value);
        // The span runs from the name to the end of the constant expression.
        result.Location = new Location(_parsingSource, name.StartPos, value.EndPos);
        __GENERATED_PEG__Memeoize_Res__constantDeclarator__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___constantDeclarator__ < pos)
      {
        __GENERATED_PEG__MaxRollback___constantDeclarator__ = pos;
      }
      return end;
    }
    #endregion

    #region constantDeclarators: list[VToken[Identifier * Expr]] = constantDeclarator (","s constantDeclarator)*;
    /// <summary>
    /// A comma that no declarator follows is left unconsumed, and the list ends before it.
    /// </summary>
    private int __GENERATED_PEG__RULE__constantDeclarators__(int pos, ref list<VToken<Tuple<Identifier, Expr>>> result, string text)
    {
      VToken<Tuple<Identifier, Expr>> first = null;
      List<Tuple<NToken, VToken<Tuple<Identifier, Expr>>>> rest = null;
      if (__GENERATED_PEG__Memeoize_Pos__constantDeclarators__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__constantDeclarators__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__constantDeclarators__;
        return __GENERATED_PEG__Memeoize_End__constantDeclarators__;
      }

      __GENERATED_PEG__Memeoize_Pos__constantDeclarators__ = pos;
      int end = __GENERATED_PEG__RULE__constantDeclarator__(pos, ref first, text);
      if (end >= 0)
      {
        // rest is created only after the first declarator matched. It stays empty when no comma
        // follows.
        rest = new List<Tuple<NToken, VToken<Tuple<Identifier, Expr>>>>();
        while (true)
        {
          NToken comma = default(NToken);
          VToken<Tuple<Identifier, Expr>> next = null;
          // Each round looks for ',' exactly at the current end. For "a = 1, b = 2", with the
          // first declarator ending at the comma, one pair (',', b = 2) is added and end moves
          // past "2".
          int commaEnd = end < text.Length && text[end] == ',' ? end + 1 : -1;
          int itemEnd = -1;
          if (commaEnd >= 0)
          {
            comma = new NToken(end, commaEnd);
            int itemStart = __GENERATED_PEG__RULE__s__(commaEnd, text);
            itemEnd = itemStart < 0 ? -1 : __GENERATED_PEG__RULE__constantDeclarator__(itemStart, ref next, text);
          }
          // A comma whose declarator fails ends the loop without advancing end, so the rule still
          // succeeds with the items already read.
          if (itemEnd < 0)
            break;
          rest.Add(new Tuple<NToken, VToken<Tuple<Identifier, Expr>>>(comma, next));
          end = itemEnd;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__constantDeclarators__ = pos;
      __GENERATED_PEG__Memeoize_End__constantDeclarators__ = end;
      if (end >= 0)
      {
        // No Location is set here. The list node comes from constantDeclarators, which combines
        // first with the comma pairs in rest.
        result = constantDeclarators(first, rest);
        __GENERATED_PEG__Memeoize_Res__constantDeclarators__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___constantDeclarators__ < pos)
      {
        __GENERATED_PEG__MaxRollback___constantDeclarators__ = pos;
      }
      return end;
    }
    #endregion

    /// <summary>
    /// End of the block at pos read with statement recovery, or -1: statement recovery skips such a
    /// block as one unit. Its end is kept by position until the next Parse, since every enclosing
    /// recovery meets an inner block again, and reading it anew each time (the block memo holds only
    /// the last position) takes exponential time on nested blocks whose '}' is missing.
    /// </summary>
    private int SkipRecoveredBlock(int pos, string text)
    {
      // Failed reads are cached as well. Because -1 is stored, a block that cannot be read at pos
      // is never tried again while the entry remains.
      if (!_recoveredBlockEnds.TryGetValue(pos, out int end))
      {
        Statement block = null;
        // The block rule still keeps its own one-entry memo. This dictionary lives beside that
        // memo and is keyed by start position, so many block starts can stay cached at once.
        end = __GENERATED_PEG__RULE__block__(pos, ref block, text);
        _recoveredBlockEnds[pos] = end;
      }
      return end;
    }

    /// <summary>
    /// Maps a block start position to its recovered end, or to -1. It is shared by every recovery
    /// call made on this parser instance.
    /// </summary>
    private readonly Dictionary<int, int> _recoveredBlockEnds = new Dictionary<int, int>();
  }
}
