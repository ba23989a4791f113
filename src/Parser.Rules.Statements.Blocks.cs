/*
 * Recursive-descent PEG rules on the partial Parser class for brace initializers, variable
 * declarators, local declarations, fixed statements, embedded statements, statements with error
 * recovery, statement lists, blocks and anonymous methods. Each rule takes a start position in the
 * source string and returns the position after its match, or -1 on failure. It hands its node back
 * through a ref parameter, so callers chain rules by passing one end position into the next call.
 * Every rule keeps a one-entry memo in shared fields (last start position, end, result) and
 * records the highest start position at which it failed. The rules recurse into each other: block
 * reaches statement through statementList, statement reaches embeddedStatement, and
 * embeddedStatement tries block and fixedStatement, whose body is again an embeddedStatement.
 */
namespace CSharpParser
{
  using Nemerle.Builtins;
  using Nemerle.Core;
  using Nemerle.Peg;

  using System.Collections.Generic;

  public partial class Parser
  {
    // complexInitializer: VariableInitializer = '{' s (variableInitializerList (',' s)?)? '}' s
    private int __GENERATED_PEG__RULE__complexInitializer__(int pos, ref VariableInitializer result, string text)
    {
        // Matches a brace initializer and returns the index just past the s rule after '}', or -1.
        // The locals start at their defaults so that an optional part that never matched leaves a
        // default token in the node. For "{}", items becomes None; when a list and a trailing
        // comma both match, items is Some holding the list and the comma token.
        NToken openBrace = default(NToken);
        option<Tuple<list<VariableInitializer>, NToken>> items = null;
        NToken closeBrace = default(NToken);
        int endPos;
        // Memo hit: the last call of this rule started at the same position, so its stored end is
        // reused. The stored node is copied out only when that end marks success. The slot holds a
        // single position, so calls that alternate between two positions always recompute.
        if (__GENERATED_PEG__Memeoize_Pos__complexInitializer__ == pos)
        {
            if (__GENERATED_PEG__Memeoize_End__complexInitializer__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__complexInitializer__;
            // A negative stored end is returned unchanged, so a remembered failure fails again
            // without reparsing.
            endPos = __GENERATED_PEG__Memeoize_End__complexInitializer__;
        }
        else
        {
            __GENERATED_PEG__Memeoize_Pos__complexInitializer__ = pos;
            // A literal character test. The bounds check comes first, so at the end of the text it
            // yields -1 instead of indexing past the string.
            int afterOpen = pos < text.Length && text[pos] == '{' ? pos + 1 : -1;
            if (afterOpen >= 0)
                openBrace = new NToken(pos, afterOpen);

            int seqEnd;
            if (afterOpen >= 0)
            {
                int afterSpace = __GENERATED_PEG__RULE__s__(afterOpen, text);
                if (afterSpace >= 0)
                {
                    list<VariableInitializer> initializers = null;
                    NToken trailingComma = default(NToken);
                    int afterList = __GENERATED_PEG__RULE__variableInitializerList__(afterSpace, ref initializers, text);
                    int optionalEnd;
                    if (afterList >= 0)
                    {
                        // The comma token is built before the s rule is known to succeed. It is
                        // copied into trailingComma only when both match. A ',' that the s rule
                        // cannot follow is left unconsumed, and the group ends at afterList.
                        NToken comma = default(NToken);
                        int afterComma = afterList < text.Length && text[afterList] == ',' ? afterList + 1 : -1;
                        if (afterComma >= 0)
                            comma = new NToken(afterList, afterComma);
                        int afterCommaSpace = afterComma < 0 ? -1 : __GENERATED_PEG__RULE__s__(afterComma, text);
                        if (afterCommaSpace >= 0)
                        {
                            trailingComma = comma;
                            optionalEnd = afterCommaSpace;
                        }
                        else
                        {
                            optionalEnd = afterList;
                        }
                    }
                    else
                    {
                        // With no list, the whole optional group is absent. The next step turns
                        // that into None and expects '}' right after the s rule that followed '{'.
                        optionalEnd = -1;
                    }

                    int beforeClose;
                    if (optionalEnd >= 0)
                    {
                        // The group matched, so it is wrapped as Some with the list and the
                        // trailing comma token. That token is still default when no comma was
                        // consumed.
                        items = new option<Tuple<list<VariableInitializer>, NToken>>.Some(new Tuple<list<VariableInitializer>, NToken>(initializers, trailingComma));
                        beforeClose = optionalEnd;
                    }
                    else
                    {
                        items = option<Tuple<list<VariableInitializer>, NToken>>.None._N_constant_object;
                        beforeClose = afterSpace;
                    }

                    if (beforeClose >= 0)
                    {
                        int afterClose = beforeClose < text.Length && text[beforeClose] == '}' ? beforeClose + 1 : -1;
                        if (afterClose >= 0)
                            closeBrace = new NToken(beforeClose, afterClose);
                        // The rule's end includes the s rule after '}', while the Location set
                        // below stops at the brace itself.
                        seqEnd = afterClose < 0 ? -1 : __GENERATED_PEG__RULE__s__(afterClose, text);
                    }
                    else
                    {
                        seqEnd = -1;
                    }
                }
                else
                {
                    seqEnd = -1;
                }
            }
            else
            {
                seqEnd = -1;
            }

            // Position and end are stored together after parsing, because a nested call of this
            // same rule at another position would have overwritten the position stored on entry.
            __GENERATED_PEG__Memeoize_Pos__complexInitializer__ = pos;
            __GENERATED_PEG__Memeoize_End__complexInitializer__ = seqEnd;
            if (seqEnd >= 0)
            {
                // The semantic action builds the node only on success. Its span runs from the
                // start of '{' to the end of '}'.
                result = complexInitializer(openBrace, items, closeBrace);
                result.Location = new Nemerle.Peg.Location(_parsingSource, openBrace.StartPos, closeBrace.EndPos);
                __GENERATED_PEG__Memeoize_Res__complexInitializer__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___complexInitializer__ < pos)
            {
                // On failure, the rule keeps the largest start position at which it has ever
                // failed, taking the maximum over all calls.
                __GENERATED_PEG__MaxRollback___complexInitializer__ = pos;
            }
            endPos = seqEnd;
        }
        return endPos;
    }

    // variableDeclarator = identifier ('=' s (stackallocInitializer / expressionInitializer / complexInitializer))?
    private int __GENERATED_PEG__RULE__variableDeclarator__(int pos, ref VToken<Tuple<Identifier, VariableInitializer>> result, string text)
    {
        // Parses a name with an optional '=' initializer. The optional group is all or nothing:
        // when '=' is present but no initializer form matches, the declarator still succeeds, ends
        // right after the name, and leaves '=' for the caller.
        Identifier name = null;
        option<Tuple<NToken, VariableInitializer>> initializer = null;
        int endPos;
        if (__GENERATED_PEG__Memeoize_Pos__variableDeclarator__ == pos)
        {
            if (__GENERATED_PEG__Memeoize_End__variableDeclarator__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__variableDeclarator__;
            endPos = __GENERATED_PEG__Memeoize_End__variableDeclarator__;
        }
        else
        {
            __GENERATED_PEG__Memeoize_Pos__variableDeclarator__ = pos;
            // When the name fails, the whole declarator fails; nothing after it is tried.
            int afterName = __GENERATED_PEG__RULE__identifier__(pos, ref name, text);
            int seqEnd;
            if (afterName >= 0)
            {
                NToken equalsSign = default(NToken);
                VariableInitializer value = null;
                // '=' is tested at exactly the position identifier returned, and no rule runs
                // between the name and the sign.
                int afterEquals = afterName < text.Length && text[afterName] == '=' ? afterName + 1 : -1;
                if (afterEquals >= 0)
                    equalsSign = new NToken(afterName, afterEquals);

                int initializerEnd;
                if (afterEquals >= 0)
                {
                    int afterSpace = __GENERATED_PEG__RULE__s__(afterEquals, text);
                    if (afterSpace >= 0)
                    {
                        // Ordered choice: stackalloc first, then an expression initializer, then a
                        // brace initializer. The first to succeed wins, and the later forms are
                        // never tried at that position, so reordering these calls changes which
                        // node a text that several forms accept produces.
                        int stackallocEnd = __GENERATED_PEG__RULE__stackallocInitializer__(afterSpace, ref value, text);
                        if (stackallocEnd < 0)
                        {
                            int expressionEnd = __GENERATED_PEG__RULE__expressionInitializer__(afterSpace, ref value, text);
                            initializerEnd = expressionEnd >= 0 ? expressionEnd : __GENERATED_PEG__RULE__complexInitializer__(afterSpace, ref value, text);
                        }
                        else
                        {
                            initializerEnd = stackallocEnd;
                        }
                    }
                    else
                    {
                        initializerEnd = -1;
                    }
                }
                else
                {
                    initializerEnd = -1;
                }

                if (initializerEnd >= 0)
                {
                    // Some holds the '=' token and the initializer; value was filled through ref
                    // by whichever alternative matched.
                    initializer = new option<Tuple<NToken, VariableInitializer>>.Some(new Tuple<NToken, VariableInitializer>(equalsSign, value));
                    seqEnd = initializerEnd;
                }
                else
                {
                    initializer = option<Tuple<NToken, VariableInitializer>>.None._N_constant_object;
                    // For input x=5, when expressionInitializer matches 5, seqEnd is the end of
                    // that initializer. For x alone, or x= followed by text no alternative
                    // accepts, seqEnd is afterName and the initializer is None.
                    seqEnd = afterName;
                }
            }
            else
            {
                seqEnd = -1;
            }

            __GENERATED_PEG__Memeoize_Pos__variableDeclarator__ = pos;
            __GENERATED_PEG__Memeoize_End__variableDeclarator__ = seqEnd;
            if (seqEnd >= 0)
            {
                result = variableDeclarator(name, initializer);
                // The span runs from the name start to seqEnd, so it includes the initializer and
                // whatever its last sub-rule consumed.
                result.Location = new Nemerle.Peg.Location(_parsingSource, name.StartPos, seqEnd);
                __GENERATED_PEG__Memeoize_Res__variableDeclarator__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___variableDeclarator__ < pos)
            {
                __GENERATED_PEG__MaxRollback___variableDeclarator__ = pos;
            }
            endPos = seqEnd;
        }
        return endPos;
    }

    // variableDeclarators = variableDeclarator (',' s variableDeclarator)*
    private int __GENERATED_PEG__RULE__variableDeclarators__(int pos, ref list<VToken<Tuple<Identifier, VariableInitializer>>> result, string text)
    {
        // Parses one declarator followed by zero or more comma-separated ones. It fails only when
        // the first declarator fails.
        VToken<Tuple<Identifier, VariableInitializer>> first = null;
        List<Tuple<NToken, VToken<Tuple<Identifier, VariableInitializer>>>> rest = null;
        int endPos;
        if (__GENERATED_PEG__Memeoize_Pos__variableDeclarators__ == pos)
        {
            if (__GENERATED_PEG__Memeoize_End__variableDeclarators__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__variableDeclarators__;
            endPos = __GENERATED_PEG__Memeoize_End__variableDeclarators__;
        }
        else
        {
            __GENERATED_PEG__Memeoize_Pos__variableDeclarators__ = pos;
            // The first declarator is required; the repetition below starts only once it has
            // matched.
            int afterFirst = __GENERATED_PEG__RULE__variableDeclarator__(pos, ref first, text);
            int seqEnd;
            if (afterFirst >= 0)
            {
                // rest is created only after the first declarator matched. comma and declarator
                // are reused in each round, and each matched item is captured into a new tuple.
                rest = new List<Tuple<NToken, VToken<Tuple<Identifier, VariableInitializer>>>>();
                NToken comma = default(NToken);
                VToken<Tuple<Identifier, VariableInitializer>> declarator = null;
                int current = afterFirst;
                while (true)
                {
                    // Each repetition must match ',', the s rule and a declarator in full. If any
                    // part fails, the loop stops and current stays at the end of the last whole
                    // item, so a dangling comma is not consumed. For "a, b, c", two tuples are
                    // added and the rule ends after c.
                    int afterComma = current < text.Length && text[current] == ',' ? current + 1 : -1;
                    if (afterComma >= 0)
                        comma = new NToken(current, afterComma);

                    int itemEnd;
                    if (afterComma >= 0)
                    {
                        int afterSpace = __GENERATED_PEG__RULE__s__(afterComma, text);
                        itemEnd = afterSpace < 0 ? -1 : __GENERATED_PEG__RULE__variableDeclarator__(afterSpace, ref declarator, text);
                    }
                    else
                    {
                        itemEnd = -1;
                    }

                    if (itemEnd < 0)
                        break;
                    rest.Add(new Tuple<NToken, VToken<Tuple<Identifier, VariableInitializer>>>(comma, declarator));
                    current = itemEnd;
                }
                // Zero repetitions are allowed: with no comma, the rule ends at afterFirst and
                // rest is empty.
                seqEnd = current;
            }
            else
            {
                seqEnd = -1;
            }

            __GENERATED_PEG__Memeoize_Pos__variableDeclarators__ = pos;
            __GENERATED_PEG__Memeoize_End__variableDeclarators__ = seqEnd;
            if (seqEnd >= 0)
            {
                // Unlike the single-node rules, this one assigns no Location.
                result = variableDeclarators(first, rest);
                __GENERATED_PEG__Memeoize_Res__variableDeclarators__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___variableDeclarators__ < pos)
            {
                __GENERATED_PEG__MaxRollback___variableDeclarators__ = pos;
            }
            endPos = seqEnd;
        }
        return endPos;
    }

    // localVariableDeclaration: Statement = localVariableType variableDeclarators
    private int __GENERATED_PEG__RULE__localVariableDeclaration__(int pos, ref Statement result, string text)
    {
        // A two-step sequence: the type, then the declarators starting where the type ended. The
        // declarators are not tried when the type fails.
        option<Expr> variableType = null;
        list<VToken<Tuple<Identifier, VariableInitializer>>> declarators = null;
        int endPos;
        if (__GENERATED_PEG__Memeoize_Pos__localVariableDeclaration__ == pos)
        {
            if (__GENERATED_PEG__Memeoize_End__localVariableDeclaration__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__localVariableDeclaration__;
            endPos = __GENERATED_PEG__Memeoize_End__localVariableDeclaration__;
        }
        else
        {
            __GENERATED_PEG__Memeoize_Pos__localVariableDeclaration__ = pos;
            // localVariableType hands back an option, so the builder receives whatever form of
            // type that rule produced.
            int afterType = __GENERATED_PEG__RULE__localVariableType__(pos, ref variableType, text);
            int seqEnd = afterType < 0 ? -1 : __GENERATED_PEG__RULE__variableDeclarators__(afterType, ref declarators, text);
            __GENERATED_PEG__Memeoize_Pos__localVariableDeclaration__ = pos;
            __GENERATED_PEG__Memeoize_End__localVariableDeclaration__ = seqEnd;
            if (seqEnd >= 0)
            {
                result = localVariableDeclaration(variableType, declarators);
                // The span starts at pos, the rule's own start, rather than at a sub-token, and
                // ends at seqEnd.
                result.Location = new Nemerle.Peg.Location(_parsingSource, pos, seqEnd);
                __GENERATED_PEG__Memeoize_Res__localVariableDeclaration__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___localVariableDeclaration__ < pos)
            {
                __GENERATED_PEG__MaxRollback___localVariableDeclaration__ = pos;
            }
            endPos = seqEnd;
        }
        return endPos;
    }

    // fixedStatement: Statement = 'fixed' S '(' s localVariableDeclaration ')' s embeddedStatement
    private int __GENERATED_PEG__RULE__fixedStatement__(int pos, ref Statement result, string text)
    {
        // Parses 'fixed', S, '(', s, a local declaration, ')', s and an embedded statement. seqEnd
        // starts at -1 and is overwritten only in the innermost step, so a failure at any earlier
        // step leaves the rule failed.
        NToken fixedKeyword = default(NToken);
        NToken openParen = default(NToken);
        Statement declaration = null;
        NToken closeParen = default(NToken);
        Statement body = null;
        int endPos;
        if (__GENERATED_PEG__Memeoize_Pos__fixedStatement__ == pos)
        {
            if (__GENERATED_PEG__Memeoize_End__fixedStatement__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__fixedStatement__;
            endPos = __GENERATED_PEG__Memeoize_End__fixedStatement__;
        }
        else
        {
            __GENERATED_PEG__Memeoize_Pos__fixedStatement__ = pos;
            // The keyword is compared character by character. The check pos + 4 < text.Length
            // ensures all five characters exist before any is read; for example, pos 0 needs a
            // length of at least 5.
            int afterKeyword =
                pos + 4 < text.Length && text[pos] == 'f' && text[pos + 1] == 'i' && text[pos + 2] == 'x' && text[pos + 3] == 'e' && text[pos + 4] == 'd'
                    ? pos + 5
                    : -1;
            if (afterKeyword >= 0)
                fixedKeyword = new NToken(pos, afterKeyword);

            int seqEnd = -1;
            if (afterKeyword >= 0)
            {
                // S, not s, follows the keyword; the two are distinct rules.
                int afterKeywordSpace = __GENERATED_PEG__RULE__S__(afterKeyword, text);
                if (afterKeywordSpace >= 0)
                {
                    int afterOpen = afterKeywordSpace < text.Length && text[afterKeywordSpace] == '(' ? afterKeywordSpace + 1 : -1;
                    if (afterOpen >= 0)
                        openParen = new NToken(afterKeywordSpace, afterOpen);
                    if (afterOpen >= 0)
                    {
                        int afterOpenSpace = __GENERATED_PEG__RULE__s__(afterOpen, text);
                        if (afterOpenSpace >= 0)
                        {
                            // The declaration reuses localVariableDeclaration, so it shares that
                            // rule's single memo slot with declarations parsed elsewhere.
                            int afterDeclaration = __GENERATED_PEG__RULE__localVariableDeclaration__(afterOpenSpace, ref declaration, text);
                            if (afterDeclaration >= 0)
                            {
                                int afterClose = afterDeclaration < text.Length && text[afterDeclaration] == ')' ? afterDeclaration + 1 : -1;
                                if (afterClose >= 0)
                                    closeParen = new NToken(afterDeclaration, afterClose);
                                if (afterClose >= 0)
                                {
                                    int afterCloseSpace = __GENERATED_PEG__RULE__s__(afterClose, text);
                                    // The body is an embeddedStatement, which itself lists
                                    // fixedStatement as an alternative, so fixed statements can
                                    // nest directly one inside another.
                                    seqEnd = afterCloseSpace < 0 ? -1 : __GENERATED_PEG__RULE__embeddedStatement__(afterCloseSpace, ref body, text);
                                }
                            }
                        }
                    }
                }
            }

            __GENERATED_PEG__Memeoize_Pos__fixedStatement__ = pos;
            __GENERATED_PEG__Memeoize_End__fixedStatement__ = seqEnd;
            if (seqEnd >= 0)
            {
                result = fixedStatement(fixedKeyword, openParen, declaration, closeParen, body);
                // The span runs from the keyword start to the body's end position.
                result.Location = new Nemerle.Peg.Location(_parsingSource, fixedKeyword.StartPos, body.EndPos);
                __GENERATED_PEG__Memeoize_Res__fixedStatement__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___fixedStatement__ < pos)
            {
                __GENERATED_PEG__MaxRollback___fixedStatement__ = pos;
            }
            endPos = seqEnd;
        }
        return endPos;
    }

    // embeddedStatement: Statement = (block / emptyStatement / expressionStatement / selectionStatement / iterationStatement / jumpStatement / tryStatement / checkedStatement / uncheckedStatement / lockStatement / usingStatement / yieldStatement / unsafeStatement / fixedStatement)
    private int __GENERATED_PEG__RULE__embeddedStatement__(int pos, ref Statement result, string text)
    {
        // Ordered choice over fourteen statement rules, all writing into inner. Each later
        // alternative is tried only while every earlier one has returned a negative end. Because
        // block comes first, it wins over any later rule that could also start at the same
        // position.
        Statement inner = null;
        int endPos;
        if (__GENERATED_PEG__Memeoize_Pos__embeddedStatement__ == pos)
        {
            if (__GENERATED_PEG__Memeoize_End__embeddedStatement__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__embeddedStatement__;
            endPos = __GENERATED_PEG__Memeoize_End__embeddedStatement__;
        }
        else
        {
            __GENERATED_PEG__Memeoize_Pos__embeddedStatement__ = pos;
            // Moving an alternative in this chain changes which statement kind is chosen when more
            // than one matches.
            int choiceEnd = __GENERATED_PEG__RULE__block__(pos, ref inner, text);
            if (choiceEnd < 0)
                choiceEnd = __GENERATED_PEG__RULE__emptyStatement__(pos, ref inner, text);
            if (choiceEnd < 0)
                choiceEnd = __GENERATED_PEG__RULE__expressionStatement__(pos, ref inner, text);
            if (choiceEnd < 0)
                choiceEnd = __GENERATED_PEG__RULE__selectionStatement__(pos, ref inner, text);
            if (choiceEnd < 0)
                choiceEnd = __GENERATED_PEG__RULE__iterationStatement__(pos, ref inner, text);
            if (choiceEnd < 0)
                choiceEnd = __GENERATED_PEG__RULE__jumpStatement__(pos, ref inner, text);
            if (choiceEnd < 0)
                choiceEnd = __GENERATED_PEG__RULE__tryStatement__(pos, ref inner, text);
            if (choiceEnd < 0)
                choiceEnd = __GENERATED_PEG__RULE__checkedStatement__(pos, ref inner, text);
            if (choiceEnd < 0)
                choiceEnd = __GENERATED_PEG__RULE__uncheckedStatement__(pos, ref inner, text);
            if (choiceEnd < 0)
                choiceEnd = __GENERATED_PEG__RULE__lockStatement__(pos, ref inner, text);
            if (choiceEnd < 0)
                choiceEnd = __GENERATED_PEG__RULE__usingStatement__(pos, ref inner, text);
            if (choiceEnd < 0)
                choiceEnd = __GENERATED_PEG__RULE__yieldStatement__(pos, ref inner, text);
            if (choiceEnd < 0)
                choiceEnd = __GENERATED_PEG__RULE__unsafeStatement__(pos, ref inner, text);
            if (choiceEnd < 0)
                choiceEnd = __GENERATED_PEG__RULE__fixedStatement__(pos, ref inner, text);

            __GENERATED_PEG__Memeoize_Pos__embeddedStatement__ = pos;
            __GENERATED_PEG__Memeoize_End__embeddedStatement__ = choiceEnd;
            if (choiceEnd >= 0)
            {
                // The wrapper node takes its span from inner's start and end positions.
                result = embeddedStatement(inner);
                result.Location = new Nemerle.Peg.Location(_parsingSource, inner.StartPos, inner.EndPos);
                __GENERATED_PEG__Memeoize_Res__embeddedStatement__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___embeddedStatement__ < pos)
            {
                __GENERATED_PEG__MaxRollback___embeddedStatement__ = pos;
            }
            endPos = choiceEnd;
        }
        return endPos;
    }

    // statement: Statement = labeledStatement / declarationStatement / embeddedStatement;
    // on failure, skips text up to '}' or the next statement or switch section and reports a recovery statement
    private int __GENERATED_PEG__RULE__statement__(int pos, ref Statement result, string text)
    {
        // First tries the three alternatives, memoized like the other rules. Only if they fail
        // does the recovery below run. Recovery sits outside the memo, so it runs again on every
        // failing call at the same position.
        Statement inner = null;
        int matchEnd;
        if (__GENERATED_PEG__Memeoize_Pos__statement__ == pos)
        {
            if (__GENERATED_PEG__Memeoize_End__statement__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__statement__;
            matchEnd = __GENERATED_PEG__Memeoize_End__statement__;
        }
        else
        {
            __GENERATED_PEG__Memeoize_Pos__statement__ = pos;
            // Labeled statements are tried before declarations, and declarations before embedded
            // statements; the first success decides.
            int choiceEnd = __GENERATED_PEG__RULE__labeledStatement__(pos, ref inner, text);
            if (choiceEnd < 0)
            {
                int declarationEnd = __GENERATED_PEG__RULE__declarationStatement__(pos, ref inner, text);
                choiceEnd = declarationEnd >= 0 ? declarationEnd : __GENERATED_PEG__RULE__embeddedStatement__(pos, ref inner, text);
            }

            __GENERATED_PEG__Memeoize_Pos__statement__ = pos;
            __GENERATED_PEG__Memeoize_End__statement__ = choiceEnd;
            if (choiceEnd >= 0)
            {
                // On success, the node from the chosen alternative is wrapped and its span is
                // copied.
                result = statement(inner);
                result.Location = new Nemerle.Peg.Location(_parsingSource, inner.StartPos, inner.EndPos);
                __GENERATED_PEG__Memeoize_Res__statement__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___statement__ < pos)
            {
                __GENERATED_PEG__MaxRollback___statement__ = pos;
            }
            matchEnd = choiceEnd;
        }

        int endPos;
        // Recovery skips forward from pos over text that cannot start a statement. It stops at a
        // '}', at a position where a statement or switch section parses, or where nothing more can
        // be skipped.
        if (matchEnd < 0)
        {
            int current = pos;
            while (true)
            {
                int stopEnd;
                // A '}' stops the skip so the enclosing block can still match its closing brace.
                // For input "}" at pos, the loop stops at once, current equals pos, and the rule
                // fails with -1.
                if (current < text.Length)
                {
                    char ch = text[current];
                    stopEnd = ch != '}' ? -1 : current + 1;
                }
                else
                {
                    stopEnd = -1;
                }

                if (stopEnd < 0)
                {
                    // These two-argument calls return only an end position. A non-negative one
                    // means ordinary parsing can resume here, so the skip stops before it.
                    int statementEnd = __GENERATED_PEG__RULE__statement__(current, text);
                    stopEnd = statementEnd >= 0 ? statementEnd : __GENERATED_PEG__RULE__switchSection__(current, text);
                }

                // skipStart is set only when no stop condition matched at current; otherwise
                // nothing is skipped and the loop ends.
                int skipStart = stopEnd >= 0 ? -1 : current;
                int skipEnd;
                if (skipStart >= 0)
                {
                    // First choice of skip: one or more matches of the space rule, all consumed
                    // together.
                    int spaceCount = 0;
                    int spacePos = skipStart;
                    while (true)
                    {
                        int next = __GENERATED_PEG__RULE__space__(spacePos, text);
                        if (next < 0)
                            break;
                        spacePos = next;
                        spaceCount++;
                    }
                    skipEnd = spaceCount < 1 ? -1 : spacePos;

                    if (skipEnd < 0)
                    {
                        // Second choice: one or more string literals, each skipped as a whole
                        // unit, so characters such as '}' inside a literal are never examined as
                        // stop points.
                        int literalCount = 0;
                        int literalPos = skipStart;
                        while (true)
                        {
                            int next = __GENERATED_PEG__RULE__stringLiteral__(literalPos, text);
                            if (next < 0)
                                break;
                            literalPos = next;
                            literalCount++;
                        }
                        skipEnd = literalCount < 1 ? -1 : literalPos;

                        if (skipEnd < 0)
                        {
                            // The statement check above already rejected a block here, so it
                            // holds unreadable text: it is read with its own recovery.
                            int blockEnd = SkipRecoveredBlock(skipStart, text);
                            // Last choice: the any rule at skipStart. When it fails too, skipEnd
                            // stays negative and the loop ends.
                            skipEnd = blockEnd >= 0 ? blockEnd : __GENERATED_PEG__RULE__any__(skipStart, text);
                        }
                    }
                }
                else
                {
                    skipEnd = -1;
                }

                // A negative skipEnd means either a stop condition held or nothing could be
                // skipped; current is then the end of the recovered region.
                if (skipEnd < 0)
                    break;
                current = skipEnd;
            }

            // Recovery succeeds only if it consumed at least one character. The recovery node
            // spans pos to current and is returned without being stored in the memo, and
            // ResetMaxRollbackPos runs after each such recovery.
            if (current > pos)
            {
                result = statementRecovery(pos, current, 244);
                ResetMaxRollbackPos();
                endPos = current;
            }
            else
            {
                endPos = -1;
            }
        }
        else
        {
            endPos = matchEnd;
        }
        return endPos;
    }

    // statementList: list[Statement] = statement+
    private int __GENERATED_PEG__RULE__statementList__(int pos, ref list<Statement> result, string text)
    {
        // One or more statements. Because statement recovers by skipping text, the loop stops only
        // where statement returns -1, for example at a '}' or where recovery consumes nothing.
        int endPos;
        if (__GENERATED_PEG__Memeoize_Pos__statementList__ == pos)
        {
            if (__GENERATED_PEG__Memeoize_End__statementList__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__statementList__;
            endPos = __GENERATED_PEG__Memeoize_End__statementList__;
        }
        else
        {
            __GENERATED_PEG__Memeoize_Pos__statementList__ = pos;
            List<Statement> statements = new List<Statement>();
            Statement item = null;
            int count = 0;
            int current = pos;
            while (true)
            {
                // item is reused for each call; its current value is added to the list before the
                // next statement overwrites it.
                int next = __GENERATED_PEG__RULE__statement__(current, ref item, text);
                if (next < 0)
                    break;
                statements.Add(item);
                current = next;
                count++;
            }
            // With zero statements the rule fails, and block treats that as an absent optional
            // list.
            int seqEnd = count < 1 ? -1 : current;

            __GENERATED_PEG__Memeoize_Pos__statementList__ = pos;
            __GENERATED_PEG__Memeoize_End__statementList__ = seqEnd;
            if (seqEnd >= 0)
            {
                // The collected List is passed to statementList, which builds the result value.
                result = statementList(statements);
                __GENERATED_PEG__Memeoize_Res__statementList__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___statementList__ < pos)
            {
                __GENERATED_PEG__MaxRollback___statementList__ = pos;
            }
            endPos = seqEnd;
        }
        return endPos;
    }

    // block: Statement = '{' s statementList? '}' s
    private int __GENERATED_PEG__RULE__block__(int pos, ref Statement result, string text)
    {
        // Parses '{', s, an optional statement list, '}' and s. For "{}", statements is None and
        // the rule ends after the s rule following '}'.
        NToken openBrace = default(NToken);
        option<list<Statement>> statements = null;
        NToken closeBrace = default(NToken);
        int endPos;
        if (__GENERATED_PEG__Memeoize_Pos__block__ == pos)
        {
            if (__GENERATED_PEG__Memeoize_End__block__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__block__;
            endPos = __GENERATED_PEG__Memeoize_End__block__;
        }
        else
        {
            __GENERATED_PEG__Memeoize_Pos__block__ = pos;
            int afterOpen = pos < text.Length && text[pos] == '{' ? pos + 1 : -1;
            if (afterOpen >= 0)
                openBrace = new NToken(pos, afterOpen);

            int seqEnd;
            if (afterOpen >= 0)
            {
                int afterSpace = __GENERATED_PEG__RULE__s__(afterOpen, text);
                if (afterSpace >= 0)
                {
                    list<Statement> statementItems = null;
                    // The list starts after the s rule that follows '{'. Its recovery lets it
                    // consume stray text up to the closing brace.
                    int afterList = __GENERATED_PEG__RULE__statementList__(afterSpace, ref statementItems, text);
                    int beforeClose;
                    // A failed list is not an error: the optional part becomes None, and '}' is
                    // expected right after the s rule that followed '{'.
                    if (afterList >= 0)
                    {
                        statements = new option<list<Statement>>.Some(statementItems);
                        beforeClose = afterList;
                    }
                    else
                    {
                        statements = option<list<Statement>>.None._N_constant_object;
                        beforeClose = afterSpace;
                    }

                    if (beforeClose >= 0)
                    {
                        int afterClose = beforeClose < text.Length && text[beforeClose] == '}' ? beforeClose + 1 : -1;
                        if (afterClose >= 0)
                            closeBrace = new NToken(beforeClose, afterClose);
                        seqEnd = afterClose < 0 ? -1 : __GENERATED_PEG__RULE__s__(afterClose, text);
                    }
                    else
                    {
                        seqEnd = -1;
                    }
                }
                else
                {
                    seqEnd = -1;
                }
            }
            else
            {
                seqEnd = -1;
            }

            __GENERATED_PEG__Memeoize_Pos__block__ = pos;
            __GENERATED_PEG__Memeoize_End__block__ = seqEnd;
            if (seqEnd >= 0)
            {
                result = block(openBrace, statements, closeBrace);
                // Location covers the braces only, not the text the final s rule consumed.
                result.Location = new Nemerle.Peg.Location(_parsingSource, openBrace.StartPos, closeBrace.EndPos);
                __GENERATED_PEG__Memeoize_Res__block__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___block__ < pos)
            {
                __GENERATED_PEG__MaxRollback___block__ = pos;
            }
            endPos = seqEnd;
        }
        return endPos;
    }

    // anonymousMethodExpression: Expr = 'delegate' S explicitAnonymousFunctionSignature? block
    private int __GENERATED_PEG__RULE__anonymousMethodExpression__(int pos, ref Expr result, string text)
    {
        // Parses 'delegate', the S rule, an optional parameter signature and a block body.
        NToken delegateKeyword = default(NToken);
        option<list<FormalParameter>> signature = null;
        Statement body = null;
        int endPos;
        if (__GENERATED_PEG__Memeoize_Pos__anonymousMethodExpression__ == pos)
        {
            if (__GENERATED_PEG__Memeoize_End__anonymousMethodExpression__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__anonymousMethodExpression__;
            endPos = __GENERATED_PEG__Memeoize_End__anonymousMethodExpression__;
        }
        else
        {
            __GENERATED_PEG__Memeoize_Pos__anonymousMethodExpression__ = pos;
            // The check pos + 7 < text.Length ensures all eight keyword characters are in range
            // before they are compared.
            int afterKeyword =
                pos + 7 < text.Length && text[pos] == 'd' && text[pos + 1] == 'e' && text[pos + 2] == 'l' && text[pos + 3] == 'e' && text[pos + 4] == 'g' && text[pos + 5] == 'a' && text[pos + 6] == 't' && text[pos + 7] == 'e'
                    ? pos + 8
                    : -1;
            if (afterKeyword >= 0)
                delegateKeyword = new NToken(pos, afterKeyword);

            int seqEnd;
            if (afterKeyword >= 0)
            {
                int afterSpace = __GENERATED_PEG__RULE__S__(afterKeyword, text);
                if (afterSpace >= 0)
                {
                    list<FormalParameter> parameters = null;
                    // If the signature fails, the block is tried directly after S, so the form
                    // without a parameter list still reaches the block.
                    int afterSignature = __GENERATED_PEG__RULE__explicitAnonymousFunctionSignature__(afterSpace, ref parameters, text);
                    int beforeBlock;
                    if (afterSignature >= 0)
                    {
                        signature = new option<list<FormalParameter>>.Some(parameters);
                        beforeBlock = afterSignature;
                    }
                    else
                    {
                        signature = option<list<FormalParameter>>.None._N_constant_object;
                        beforeBlock = afterSpace;
                    }
                    // The block is the last required part, and its end becomes the rule's end.
                    seqEnd = beforeBlock < 0 ? -1 : __GENERATED_PEG__RULE__block__(beforeBlock, ref body, text);
                }
                else
                {
                    seqEnd = -1;
                }
            }
            else
            {
                seqEnd = -1;
            }

            __GENERATED_PEG__Memeoize_Pos__anonymousMethodExpression__ = pos;
            __GENERATED_PEG__Memeoize_End__anonymousMethodExpression__ = seqEnd;
            if (seqEnd >= 0)
            {
                result = anonymousMethodExpression(delegateKeyword, signature, body);
                // The span runs from the keyword's start to the block's end position.
                result.Location = new Nemerle.Peg.Location(_parsingSource, delegateKeyword.StartPos, body.EndPos);
                __GENERATED_PEG__Memeoize_Res__anonymousMethodExpression__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___anonymousMethodExpression__ < pos)
            {
                __GENERATED_PEG__MaxRollback___anonymousMethodExpression__ = pos;
            }
            endPos = seqEnd;
        }
        return endPos;
    }
  }
}
