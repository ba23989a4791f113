/*
 * Parses C# for, foreach, break, continue and goto statements by hand-written descent over a
 * string, where each rule takes a start position and returns the end of its match or a negative
 * value on failure. A rule threads the end of each matched piece into the next sub-rule, builds
 * its node only after the whole sequence matched, and hands it back through the ref parameter.
 * Every rule keeps a single-slot cache in three fields: the last start position tried
 * (Memeoize_Pos), the end it reached (Memeoize_End) and the node built on success (Memeoize_Res).
 * A second call at the same position returns the cached end without parsing again. A MaxRollback
 * field per rule records the furthest start position at which that rule failed.
 */
using Nemerle.Peg;
using System.Collections.Generic;



namespace CSharpParser
{
    public partial class Parser
    {
        /// <summary>
        /// Matches one or more statement expressions separated by commas and returns the end of the
        /// last expression that matched. For "i++, j--" the first expression ends at 3, the comma
        /// spans 3..4, the s rule runs from 4, and the second expression's end becomes the list
        /// end. The first expression and the (comma, expression) pairs are passed to the
        /// statementExpressionList builder, which produces the Nemerle list.
        /// </summary>
        private int __GENERATED_PEG__RULE__statementExpressionList__(int pos, ref Nemerle.Core.list<Expr> result, string text)
        {
            // These receive sub-rule output and are read only when the whole match succeeds, so
            // their defaults never reach the builder.
            Expr  firstExpr = default(Expr);
            List<Nemerle.Builtins.Tuple<NToken, Expr>>  otherExprs = default(List<Nemerle.Builtins.Tuple<NToken, Expr>>);

            // A cache hit copies the stored node only if the cached attempt succeeded. On a cached
            // failure the ref result is left as the caller passed it, and the negative end is
            // returned.
            if (__GENERATED_PEG__Memeoize_Pos__statementExpressionList__ == pos)
            {
                if (0 <= __GENERATED_PEG__Memeoize_End__statementExpressionList__)
                    result = __GENERATED_PEG__Memeoize_Res__statementExpressionList__;
            }
            else
            {
                // Claims the cache slot for this position before the sub-rules run, so a re-entry
                // at the same position finds this slot instead of starting over.
                __GENERATED_PEG__Memeoize_Pos__statementExpressionList__ = pos;
                // The first expression is required. If it fails, end stays -1 and the whole list
                // fails.
                int firstEnd = __GENERATED_PEG__RULE__statementExpression__(pos, ref firstExpr, text);
                int end = -1;
                if (0 <= firstEnd)
                {
                    // The list is created only after the first expression matches, so the builder
                    // never receives a null list on success.
                    otherExprs = new List<Nemerle.Builtins.Tuple<NToken, Expr>>();
                    NToken  comma = default(NToken);
                    Expr  expr = default(Expr);
                    // listEnd is the end of the last complete item. It advances only after a comma
                    // and a following expression have both matched.
                    int listEnd = firstEnd;
                    while (true)
                    {
                        // A single literal comma at listEnd. The length check keeps the index in
                        // range when the first expression ends at the end of the text.
                        int commaEnd = (listEnd < text.Length && text[listEnd] == ',') ? listEnd + 1 : -1;
                        if (!(commaEnd < 0))
                            comma = new NToken(listEnd, commaEnd);
                        int exprEnd = -1;
                        if (!(commaEnd < 0))
                        {
                            // The s rule runs after the comma and before the next expression. A
                            // failure of either step counts as no further item.
                            int afterComma = __GENERATED_PEG__RULE__s__(commaEnd, text);
                            exprEnd = afterComma < 0 ? -1 : __GENERATED_PEG__RULE__statementExpression__(afterComma, ref expr, text);
                        }
                        // If no expression follows, the loop stops with listEnd still before the
                        // comma. For "a," the list ends at 1 and the trailing comma stays
                        // unconsumed for the caller.
                        if ((0 > exprEnd))
                            break;
                        // Each pair keeps the comma token along with its expression, so the
                        // builder has the separator positions.
                        otherExprs.Add(new Nemerle.Builtins.Tuple<NToken, Expr>(comma, expr));
                        listEnd = exprEnd;
                    }
                    // On this path end is always a non-negative end, because the first expression
                    // matched.
                    end = listEnd;
                }

                // Pos is written again together with End, so the three cache fields describe one
                // attempt even if a nested call changed Pos in between.
                __GENERATED_PEG__Memeoize_Pos__statementExpressionList__ = pos;
                __GENERATED_PEG__Memeoize_End__statementExpressionList__ = end;
                // On success the built list is cached with the end. On failure Res keeps an older
                // value, but the negative End stops it from being used, and MaxRollback rises to
                // pos if pos is further than any earlier failure.
                if (!(end < 0))
                {
                    result = statementExpressionList(firstExpr, otherExprs);
                    __GENERATED_PEG__Memeoize_Res__statementExpressionList__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___statementExpressionList__ < pos)
                    __GENERATED_PEG__MaxRollback___statementExpressionList__ = pos;
            }

            return __GENERATED_PEG__Memeoize_End__statementExpressionList__;
        }

        /// <summary>
        /// Wraps statementExpressionList as the iterator part of a for header. It passes the list
        /// through the forIterator builder and uses the same single-slot cache as the other rules.
        /// </summary>
        private int __GENERATED_PEG__RULE__forIterator__(int pos, ref Nemerle.Core.list<Expr> result, string text)
        {
            Nemerle.Core.list<Expr>  loopStatements = default(Nemerle.Core.list<Expr>);

            if (__GENERATED_PEG__Memeoize_Pos__forIterator__ == pos)
            {
                if (0 <= __GENERATED_PEG__Memeoize_End__forIterator__)
                    result = __GENERATED_PEG__Memeoize_Res__forIterator__;
            }
            else
            {
                __GENERATED_PEG__Memeoize_Pos__forIterator__ = pos;
                // The end of the iterator is exactly the end of the expression list. No extra text
                // is consumed here.
                int end = __GENERATED_PEG__RULE__statementExpressionList__(pos, ref loopStatements, text);
                __GENERATED_PEG__Memeoize_Pos__forIterator__ = pos;
                __GENERATED_PEG__Memeoize_End__forIterator__ = end;
                if (!(end < 0))
                {
                    // The builder gets the list only on success. A failed match leaves result
                    // untouched.
                    result = forIterator(loopStatements);
                    __GENERATED_PEG__Memeoize_Res__forIterator__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___forIterator__ < pos)
                    __GENERATED_PEG__MaxRollback___forIterator__ = pos;
            }

            return __GENERATED_PEG__Memeoize_End__forIterator__;
        }

        /// <summary>
        /// Parses "for", the S rule, "(", an optional initializer, ";", an optional condition, ";",
        /// an optional iterator, ")" and an embedded statement. The result's location runs from the
        /// keyword start to the body end. Each required step is nested inside the success of the
        /// previous one, so the first failure leaves end at -1 and skips everything after it.
        /// </summary>
        private int __GENERATED_PEG__RULE__forStatement__(int pos, ref Statement result, string text)
        {
            NToken   kwd = default(NToken);
            NToken   Lp = default(NToken);
            Nemerle.Core.option<object>  forInit = default(Nemerle.Core.option<object>);
            NToken   firstSemicolon = default(NToken);
            Nemerle.Core.option<Expr>    forCondition = default(Nemerle.Core.option<Expr>);
            NToken   secondSemicolon = default(NToken);
            Nemerle.Core.option<Nemerle.Core.list<Expr>>  forIterator = default(Nemerle.Core.option<Nemerle.Core.list<Expr>>);
            NToken   Rp = default(NToken);
            Statement    body = default(Statement);

            // Same cache check as the other rules: a stored success restores the node, and a
            // stored failure returns its negative end without touching result.
            if (__GENERATED_PEG__Memeoize_Pos__forStatement__ == pos)
            {
                if (0 <= __GENERATED_PEG__Memeoize_End__forStatement__)
                    result = __GENERATED_PEG__Memeoize_Res__forStatement__;
            }
            else
            {
                __GENERATED_PEG__Memeoize_Pos__forStatement__ = pos;
                // Compares three characters at pos with 'f','o','r'. The check pos + 2 <
                // text.Length guards all three indices. The next character is not checked here, so
                // the same test also passes at the start of "foreach".
                int keywordEnd = (pos + 2 < text.Length && text[pos] == 'f') && text[pos + 1] == 'o' && text[pos + 2] == 'r' ? pos + 3 : -1;
                int end = -1;
                if (!(keywordEnd < 0))
                {
                    kwd = new NToken(pos, keywordEnd);
                    // The S rule runs right after the keyword. A negative return aborts the whole
                    // statement.
                    int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
                    if (!(afterSpace < 0))
                    {
                        // The open parenthesis must sit exactly where the S rule stopped.
                        int openEnd = (afterSpace < text.Length && text[afterSpace] == '(') ? afterSpace + 1 : -1;
                        if (!(openEnd < 0))
                        {
                            Lp = new NToken(afterSpace, openEnd);
                            // The s rule runs after "(". Its end is where the optional initializer
                            // is tried.
                            int initStart = __GENERATED_PEG__RULE__s__(openEnd, text);
                            if (!(initStart < 0))
                            {
                                object initializer = null;
                                int afterInit;
                                // The initializer is optional. When it does not match, parsing
                                // resumes at initStart with None, so "for (;;)" still proceeds.
                                int initEnd = __GENERATED_PEG__RULE__forInitializer__(initStart, ref initializer, text);
                                if (!(initEnd < 0))
                                {
                                    forInit = new Nemerle.Core.option<object>.Some(initializer);
                                    afterInit = initEnd;
                                }
                                else
                                {
                                    forInit = Nemerle.Core.option<object>.None._N_constant_object;
                                    afterInit = initStart;
                                }

                                // The first semicolon is required. It is tried at initStart when
                                // no initializer matched, so "for (;" reaches it directly.
                                int firstSemicolonEnd = __GENERATED_PEG__RULE__semicolon__(afterInit, ref firstSemicolon, text);
                                if (!(firstSemicolonEnd < 0))
                                {
                                    Expr  condition = null;
                                    int afterCondition;
                                    // The condition is optional like the initializer. On failure
                                    // parsing resumes at the end of the first semicolon with None.
                                    // For "for (;;)" both the condition and the iterator become
                                    // None.
                                    int conditionEnd = __GENERATED_PEG__RULE__forCondition__(firstSemicolonEnd, ref condition, text);
                                    if (!(conditionEnd < 0))
                                    {
                                        forCondition = new Nemerle.Core.option<Expr>.Some(condition);
                                        afterCondition = conditionEnd;
                                    }
                                    else
                                    {
                                        forCondition = Nemerle.Core.option<Expr>.None._N_constant_object;
                                        afterCondition = firstSemicolonEnd;
                                    }

                                    // The second semicolon is required and is matched right after
                                    // the condition, or right after the first semicolon when there
                                    // is no condition.
                                    int secondSemicolonEnd = __GENERATED_PEG__RULE__semicolon__(afterCondition, ref secondSemicolon, text);
                                    if (!(secondSemicolonEnd < 0))
                                    {
                                        Nemerle.Core.list<Expr>  iterator = null;
                                        int afterIterator;
                                        // The iterator uses forIterator, which needs at least one
                                        // statement expression. Otherwise it yields None and the
                                        // close parenthesis is looked for at the second
                                        // semicolon's end.
                                        int iteratorEnd = __GENERATED_PEG__RULE__forIterator__(secondSemicolonEnd, ref iterator, text);
                                        if (!(iteratorEnd < 0))
                                        {
                                            forIterator = new Nemerle.Core.option<Nemerle.Core.list<Expr>>.Some(iterator);
                                            afterIterator = iteratorEnd;
                                        }
                                        else
                                        {
                                            forIterator = Nemerle.Core.option<Nemerle.Core.list<Expr>>.None._N_constant_object;
                                            afterIterator = secondSemicolonEnd;
                                        }

                                        // The close parenthesis must follow the iterator directly.
                                        // No whitespace rule runs between them.
                                        int closeEnd = (afterIterator < text.Length && text[afterIterator] == ')') ? afterIterator + 1 : -1;
                                        if (!(closeEnd < 0))
                                        {
                                            Rp = new NToken(afterIterator, closeEnd);
                                            int bodyStart = __GENERATED_PEG__RULE__s__(closeEnd, text);
                                            // The statement ends where the embedded body ends. Any
                                            // failure along the way leaves end at -1.
                                            end = bodyStart < 0 ? -1 : __GENERATED_PEG__RULE__embeddedStatement__(bodyStart, ref body, text);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The slot fields are refreshed after the nested sub-rules, so Pos, End and Res
                // refer to this attempt at pos.
                __GENERATED_PEG__Memeoize_Pos__forStatement__ = pos;
                __GENERATED_PEG__Memeoize_End__forStatement__ = end;
                if (!(end < 0))
                {
                    result = forStatement(kwd, Lp, forInit, firstSemicolon, forCondition, secondSemicolon, forIterator, Rp, body);
                    // Uses kwd and body positions directly. Both are set on this path because end
                    // is non-negative only when the keyword and the body matched.
                    result.Location = new Location(_parsingSource, kwd.StartPos, body.EndPos);
                    __GENERATED_PEG__Memeoize_Res__forStatement__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___forStatement__ < pos)
                    __GENERATED_PEG__MaxRollback___forStatement__ = pos;
            }

            return __GENERATED_PEG__Memeoize_End__forStatement__;
        }

        /// <summary>
        /// Parses "foreach", the S rule, "(", a local variable type, an identifier, "in", the S
        /// rule, an expression, ")" and an embedded statement. All steps are required and nested
        /// like those of forStatement. On success the location spans from the keyword to the body
        /// end.
        /// </summary>
        private int __GENERATED_PEG__RULE__foreachStatement__(int pos, ref Statement result, string text)
        {
            NToken   kwd = default(NToken);
            NToken   Lp = default(NToken);
            Nemerle.Core.option<Expr>  type = default(Nemerle.Core.option<Expr>);
            Identifier   identifier = default(Identifier);
            NToken   in_kwd = default(NToken);
            Expr enumerator = default(Expr);
            NToken   Rp = default(NToken);
            Statement    body = default(Statement);

            if (__GENERATED_PEG__Memeoize_Pos__foreachStatement__ == pos)
            {
                if (0 <= __GENERATED_PEG__Memeoize_End__foreachStatement__)
                    result = __GENERATED_PEG__Memeoize_Res__foreachStatement__;
            }
            else
            {
                __GENERATED_PEG__Memeoize_Pos__foreachStatement__ = pos;
                // Checks the seven letters of "foreach". pos + 6 < text.Length keeps every index
                // in range, and a match ends at pos + 7.
                int keywordEnd = (pos + 6 < text.Length && text[pos] == 'f') && text[pos + 1] == 'o' && text[pos + 2] == 'r' && text[pos + 3] == 'e' && text[pos + 4] == 'a' && text[pos + 5] == 'c' && text[pos + 6] == 'h' ? pos + 7 : -1;
                int end = -1;
                if (!(keywordEnd < 0))
                {
                    kwd = new NToken(pos, keywordEnd);
                    int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
                    if (!(afterSpace < 0))
                    {
                        int openEnd = (afterSpace < text.Length && text[afterSpace] == '(') ? afterSpace + 1 : -1;
                        if (!(openEnd < 0))
                        {
                            Lp = new NToken(afterSpace, openEnd);
                            int typeStart = __GENERATED_PEG__RULE__s__(openEnd, text);
                            if (!(typeStart < 0))
                            {
                                // The type is tried right after the s rule following "(". It
                                // yields an option of Expr, which is passed to the builder
                                // unchanged.
                                int typeEnd = __GENERATED_PEG__RULE__localVariableType__(typeStart, ref type, text);
                                if (!(typeEnd < 0))
                                {
                                    // The loop variable's identifier starts where the type rule
                                    // ended. No separate whitespace rule runs between them here.
                                    int variableEnd = __GENERATED_PEG__RULE__identifier__(typeEnd, ref identifier, text);
                                    if (!(variableEnd < 0))
                                    {
                                        // "in" is compared as two characters exactly at
                                        // variableEnd. The bounds check on variableEnd + 1
                                        // protects both reads.
                                        int inEnd = (variableEnd + 1 < text.Length && text[variableEnd] == 'i' && text[variableEnd + 1] == 'n') ? variableEnd + 2 : -1;
                                        if (!(inEnd < 0))
                                        {
                                            in_kwd = new NToken(variableEnd, inEnd);
                                            // After "in" the S rule must succeed before the
                                            // enumerated expression is tried.
                                            int enumeratorStart = __GENERATED_PEG__RULE__S__(inEnd, text);
                                            if (!(enumeratorStart < 0))
                                            {
                                                // The enumerated expression uses the general
                                                // expression rule, and ")" must follow its end
                                                // directly.
                                                int enumeratorEnd = __GENERATED_PEG__RULE__expression__(enumeratorStart, ref enumerator, text);
                                                if (!(enumeratorEnd < 0))
                                                {
                                                    int closeEnd = (enumeratorEnd < text.Length && text[enumeratorEnd] == ')') ? enumeratorEnd + 1 : -1;
                                                    if (!(closeEnd < 0))
                                                    {
                                                        Rp = new NToken(enumeratorEnd, closeEnd);
                                                        int bodyStart = __GENERATED_PEG__RULE__s__(closeEnd, text);
                                                        // As in forStatement, the statement ends where the
                                                        // embedded body ends. A failed s rule or body leaves
                                                        // end at -1.
                                                        end = bodyStart < 0 ? -1 : __GENERATED_PEG__RULE__embeddedStatement__(bodyStart, ref body, text);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                __GENERATED_PEG__Memeoize_Pos__foreachStatement__ = pos;
                __GENERATED_PEG__Memeoize_End__foreachStatement__ = end;
                if (!(end < 0))
                {
                    result = foreachStatement(kwd, Lp, type, identifier, in_kwd, enumerator, Rp, body);
                    // The location runs from the first character of "foreach" to the end of the
                    // body.
                    result.Location = new Location(_parsingSource, kwd.StartPos, body.EndPos);
                    __GENERATED_PEG__Memeoize_Res__foreachStatement__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___foreachStatement__ < pos)
                    __GENERATED_PEG__MaxRollback___foreachStatement__ = pos;
            }

            return __GENERATED_PEG__Memeoize_End__foreachStatement__;
        }

        /// <summary>
        /// Ordered choice among while, do, for and foreach, tried in that order at the same
        /// position. The first rule that succeeds supplies both the end and the inner statement,
        /// which is wrapped by the iterationStatement builder.
        /// </summary>
        private int __GENERATED_PEG__RULE__iterationStatement__(int pos, ref Statement result, string text)
        {
            Statement  st = default(Statement);

            if (__GENERATED_PEG__Memeoize_Pos__iterationStatement__ == pos)
            {
                if (0 <= __GENERATED_PEG__Memeoize_End__iterationStatement__)
                    result = __GENERATED_PEG__Memeoize_Res__iterationStatement__;
            }
            else
            {
                __GENERATED_PEG__Memeoize_Pos__iterationStatement__ = pos;
                // Each alternative starts again at pos. A failed branch consumes nothing, so the
                // next branch sees the same input.
                int loopEnd = __GENERATED_PEG__RULE__whileStatement__(pos, ref st, text);
                // The else-if chain assigns loopEnd inside its conditions, so each alternative
                // runs only if all earlier ones failed. Because forStatement's keyword test also
                // passes on "foreach", foreach input reaches the last branch only when
                // forStatement fails further along.
                int end;
                if (!(loopEnd < 0))
                {
                    end = loopEnd;
                }
                else if ((loopEnd = __GENERATED_PEG__RULE__doStatement__(pos, ref st, text)) >= 0)
                    end = loopEnd;
                else if ((loopEnd = __GENERATED_PEG__RULE__forStatement__(pos, ref st, text)) >= 0)
                    end = loopEnd;
                else
                    end = __GENERATED_PEG__RULE__foreachStatement__(pos, ref st, text);

                // When every branch fails, end holds foreachStatement's negative result, and that
                // value is cached as this rule's failure.
                __GENERATED_PEG__Memeoize_Pos__iterationStatement__ = pos;
                __GENERATED_PEG__Memeoize_End__iterationStatement__ = end;
                if (!(end < 0))
                {
                    result = iterationStatement(st);
                    // The wrapper's location copies the inner statement's span, so it covers
                    // exactly the chosen loop.
                    result.Location = new Location(_parsingSource, st.StartPos, st.EndPos);
                    __GENERATED_PEG__Memeoize_Res__iterationStatement__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___iterationStatement__ < pos)
                    __GENERATED_PEG__MaxRollback___iterationStatement__ = pos;
            }

            return __GENERATED_PEG__Memeoize_End__iterationStatement__;
        }

        /// <summary>
        /// Matches "break", then the S rule, then a semicolon. The statement's span runs from the
        /// keyword start to the semicolon end.
        /// </summary>
        private int __GENERATED_PEG__RULE__breakStatement__(int pos, ref Statement result, string text)
        {
            NToken   kwd = default(NToken);
            NToken   semicolon = default(NToken);

            if (__GENERATED_PEG__Memeoize_Pos__breakStatement__ == pos)
            {
                if (0 <= __GENERATED_PEG__Memeoize_End__breakStatement__)
                    result = __GENERATED_PEG__Memeoize_Res__breakStatement__;
            }
            else
            {
                __GENERATED_PEG__Memeoize_Pos__breakStatement__ = pos;
                // pos + 4 < text.Length guards the five compared characters, and a match ends at
                // pos + 5.
                int keywordEnd = (pos + 4 < text.Length && text[pos] == 'b') && text[pos + 1] == 'r' && text[pos + 2] == 'e' && text[pos + 3] == 'a' && text[pos + 4] == 'k' ? pos + 5 : -1;
                int end = -1;
                if (!(keywordEnd < 0))
                {
                    kwd = new NToken(pos, keywordEnd);
                    int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
                    // The semicolon rule's end is the statement's end. A failure of the S rule or
                    // of the semicolon leaves end at -1.
                    end = afterSpace < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(afterSpace, ref semicolon, text);
                }

                __GENERATED_PEG__Memeoize_Pos__breakStatement__ = pos;
                __GENERATED_PEG__Memeoize_End__breakStatement__ = end;
                if (!(end < 0))
                {
                    result = breakStatement(kwd, semicolon);
                    // Both tokens are set whenever end is non-negative, so the location can use
                    // them directly.
                    result.Location = new Location(_parsingSource, kwd.StartPos, semicolon.EndPos);
                    __GENERATED_PEG__Memeoize_Res__breakStatement__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___breakStatement__ < pos)
                    __GENERATED_PEG__MaxRollback___breakStatement__ = pos;
            }

            return __GENERATED_PEG__Memeoize_End__breakStatement__;
        }

        /// <summary>
        /// Same shape as breakStatement with the keyword "continue": keyword, S rule, semicolon.
        /// The span runs from the keyword start to the semicolon end.
        /// </summary>
        private int __GENERATED_PEG__RULE__continueStatement__(int pos, ref Statement result, string text)
        {
            NToken   kwd = default(NToken);
            NToken   semicolon = default(NToken);

            if (__GENERATED_PEG__Memeoize_Pos__continueStatement__ == pos)
            {
                if (0 <= __GENERATED_PEG__Memeoize_End__continueStatement__)
                    result = __GENERATED_PEG__Memeoize_Res__continueStatement__;
            }
            else
            {
                __GENERATED_PEG__Memeoize_Pos__continueStatement__ = pos;
                // Eight characters are compared, guarded by pos + 7 < text.Length, and a match
                // ends at pos + 8.
                int keywordEnd = (pos + 7 < text.Length && text[pos] == 'c') && text[pos + 1] == 'o' && text[pos + 2] == 'n' && text[pos + 3] == 't' && text[pos + 4] == 'i' && text[pos + 5] == 'n' && text[pos + 6] == 'u' && text[pos + 7] == 'e' ? pos + 8 : -1;
                int end = -1;
                if (!(keywordEnd < 0))
                {
                    kwd = new NToken(pos, keywordEnd);
                    int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
                    // A negative result from the S rule skips the semicolon, and the statement
                    // fails with -1.
                    end = afterSpace < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(afterSpace, ref semicolon, text);
                }

                __GENERATED_PEG__Memeoize_Pos__continueStatement__ = pos;
                __GENERATED_PEG__Memeoize_End__continueStatement__ = end;
                if (!(end < 0))
                {
                    result = continueStatement(kwd, semicolon);
                    result.Location = new Location(_parsingSource, kwd.StartPos, semicolon.EndPos);
                    __GENERATED_PEG__Memeoize_Res__continueStatement__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___continueStatement__ < pos)
                    __GENERATED_PEG__MaxRollback___continueStatement__ = pos;
            }

            return __GENERATED_PEG__Memeoize_End__continueStatement__;
        }

        /// <summary>
        /// Parses an ordinary expression and wraps it with the constantExpression builder. The text
        /// consumed is exactly that of the inner expression, and goto case uses it for its label
        /// value.
        /// </summary>
        private int __GENERATED_PEG__RULE__constantExpression__(int pos, ref Expr result, string text)
        {
            Expr  expr = default(Expr);

            if (__GENERATED_PEG__Memeoize_Pos__constantExpression__ == pos)
            {
                if (0 <= __GENERATED_PEG__Memeoize_End__constantExpression__)
                    result = __GENERATED_PEG__Memeoize_Res__constantExpression__;
            }
            else
            {
                __GENERATED_PEG__Memeoize_Pos__constantExpression__ = pos;
                // Nothing beyond the expression is consumed. The end returned is the expression
                // rule's end.
                int end = __GENERATED_PEG__RULE__expression__(pos, ref expr, text);
                __GENERATED_PEG__Memeoize_Pos__constantExpression__ = pos;
                __GENERATED_PEG__Memeoize_End__constantExpression__ = end;
                if (!(end < 0))
                {
                    result = constantExpression(expr);
                    // The wrapper takes the inner expression's start and end positions as its own
                    // location.
                    result.Location = new Location(_parsingSource, expr.StartPos, expr.EndPos);
                    __GENERATED_PEG__Memeoize_Res__constantExpression__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___constantExpression__ < pos)
                    __GENERATED_PEG__MaxRollback___constantExpression__ = pos;
            }

            return __GENERATED_PEG__Memeoize_End__constantExpression__;
        }

        /// <summary>
        /// Parses "goto", the S rule, "case", the S rule, a constant expression and a semicolon.
        /// Within gotoStatement it is the first form tried, ahead of the default and label forms.
        /// </summary>
        private int __GENERATED_PEG__RULE__gotoStatement_case__(int pos, ref Statement result, string text)
        {
            NToken   goto_kwd = default(NToken);
            NToken   case_kwd = default(NToken);
            Expr constexpr = default(Expr);
            NToken   semicolon = default(NToken);

            if (__GENERATED_PEG__Memeoize_Pos__gotoStatement_case__ == pos)
            {
                if (0 <= __GENERATED_PEG__Memeoize_End__gotoStatement_case__)
                    result = __GENERATED_PEG__Memeoize_Res__gotoStatement_case__;
            }
            else
            {
                __GENERATED_PEG__Memeoize_Pos__gotoStatement_case__ = pos;
                // Four characters are compared, guarded by pos + 3 < text.Length, and a match ends
                // at pos + 4.
                int keywordEnd = (pos + 3 < text.Length && text[pos] == 'g') && text[pos + 1] == 'o' && text[pos + 2] == 't' && text[pos + 3] == 'o' ? pos + 4 : -1;
                int end = -1;
                if (!(keywordEnd < 0))
                {
                    goto_kwd = new NToken(pos, keywordEnd);
                    int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
                    if (!(afterSpace < 0))
                    {
                        // "case" must follow after the S rule. Checking afterSpace + 3 against the
                        // length keeps all four indices in range.
                        int caseEnd = (afterSpace + 3 < text.Length && text[afterSpace] == 'c' && text[afterSpace + 1] == 'a' && text[afterSpace + 2] == 's' && text[afterSpace + 3] == 'e') ? afterSpace + 4 : -1;
                        if (!(caseEnd < 0))
                        {
                            case_kwd = new NToken(afterSpace, caseEnd);
                            int valueStart = __GENERATED_PEG__RULE__S__(caseEnd, text);
                            if (!(valueStart < 0))
                            {
                                // The S rule after "case" must succeed before the value is parsed.
                                // For "goto case 1;" the constant expression starts at the '1'.
                                int valueEnd = __GENERATED_PEG__RULE__constantExpression__(valueStart, ref constexpr, text);
                                // The semicolon must follow the constant expression directly, and
                                // its end becomes the statement's end.
                                end = valueEnd < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(valueEnd, ref semicolon, text);
                            }
                        }
                    }
                }

                __GENERATED_PEG__Memeoize_Pos__gotoStatement_case__ = pos;
                __GENERATED_PEG__Memeoize_End__gotoStatement_case__ = end;
                if (!(end < 0))
                {
                    result = gotoStatement_case(goto_kwd, case_kwd, constexpr, semicolon);
                    // The span covers "goto" through the semicolon. The case keyword and the value
                    // lie inside it.
                    result.Location = new Location(_parsingSource, goto_kwd.StartPos, semicolon.EndPos);
                    __GENERATED_PEG__Memeoize_Res__gotoStatement_case__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___gotoStatement_case__ < pos)
                    __GENERATED_PEG__MaxRollback___gotoStatement_case__ = pos;
            }

            return __GENERATED_PEG__Memeoize_End__gotoStatement_case__;
        }

        /// <summary>
        /// Parses "goto", the S rule, "default", the S rule and a semicolon. Its span runs from the
        /// goto keyword start to the semicolon end.
        /// </summary>
        private int __GENERATED_PEG__RULE__gotoStatement_default__(int pos, ref Statement result, string text)
        {
            NToken   goto_kwd = default(NToken);
            NToken   default_kwd = default(NToken);
            NToken   semicolon = default(NToken);

            if (__GENERATED_PEG__Memeoize_Pos__gotoStatement_default__ == pos)
            {
                if (0 <= __GENERATED_PEG__Memeoize_End__gotoStatement_default__)
                    result = __GENERATED_PEG__Memeoize_Res__gotoStatement_default__;
            }
            else
            {
                __GENERATED_PEG__Memeoize_Pos__gotoStatement_default__ = pos;
                // This repeats the "goto" test of gotoStatement_case. Each rule uses its own cache
                // slot, so the test runs again for this form.
                int keywordEnd = (pos + 3 < text.Length && text[pos] == 'g') && text[pos + 1] == 'o' && text[pos + 2] == 't' && text[pos + 3] == 'o' ? pos + 4 : -1;
                int end = -1;
                if (!(keywordEnd < 0))
                {
                    goto_kwd = new NToken(pos, keywordEnd);
                    int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
                    if (!(afterSpace < 0))
                    {
                        // The bounds check at afterSpace + 6 covers all seven letters of "default".
                        int defaultEnd = (afterSpace + 6 < text.Length && text[afterSpace] == 'd' && text[afterSpace + 1] == 'e' && text[afterSpace + 2] == 'f' && text[afterSpace + 3] == 'a' && text[afterSpace + 4] == 'u' && text[afterSpace + 5] == 'l' && text[afterSpace + 6] == 't') ? afterSpace + 7 : -1;
                        if (!(defaultEnd < 0))
                        {
                            default_kwd = new NToken(afterSpace, defaultEnd);
                            // The S rule must succeed after "default" before the semicolon is
                            // tried. Its negative result makes the whole form fail.
                            int semicolonStart = __GENERATED_PEG__RULE__S__(defaultEnd, text);
                            end = semicolonStart < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(semicolonStart, ref semicolon, text);
                        }
                    }
                }

                __GENERATED_PEG__Memeoize_Pos__gotoStatement_default__ = pos;
                __GENERATED_PEG__Memeoize_End__gotoStatement_default__ = end;
                if (!(end < 0))
                {
                    result = gotoStatement_default(goto_kwd, default_kwd, semicolon);
                    result.Location = new Location(_parsingSource, goto_kwd.StartPos, semicolon.EndPos);
                    __GENERATED_PEG__Memeoize_Res__gotoStatement_default__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___gotoStatement_default__ < pos)
                    __GENERATED_PEG__MaxRollback___gotoStatement_default__ = pos;
            }

            return __GENERATED_PEG__Memeoize_End__gotoStatement_default__;
        }

        /// <summary>
        /// Parses "goto", the S rule, an identifier and a semicolon. gotoStatement tries this label
        /// form last, after the case and default forms have both failed.
        /// </summary>
        private int __GENERATED_PEG__RULE__gotoStatement_id__(int pos, ref Statement result, string text)
        {
            NToken   kwd = default(NToken);
            Identifier   id = default(Identifier);
            NToken   semicolon = default(NToken);

            if (__GENERATED_PEG__Memeoize_Pos__gotoStatement_id__ == pos)
            {
                if (0 <= __GENERATED_PEG__Memeoize_End__gotoStatement_id__)
                    result = __GENERATED_PEG__Memeoize_Res__gotoStatement_id__;
            }
            else
            {
                __GENERATED_PEG__Memeoize_Pos__gotoStatement_id__ = pos;
                int keywordEnd = (pos + 3 < text.Length && text[pos] == 'g') && text[pos + 1] == 'o' && text[pos + 2] == 't' && text[pos + 3] == 'o' ? pos + 4 : -1;
                int end = -1;
                if (!(keywordEnd < 0))
                {
                    kwd = new NToken(pos, keywordEnd);
                    int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
                    if (!(afterSpace < 0))
                    {
                        // The label is read by the identifier rule starting where the S rule
                        // stopped.
                        int labelEnd = __GENERATED_PEG__RULE__identifier__(afterSpace, ref id, text);
                        // The semicolon starts right at the identifier's end. Either failing
                        // leaves end at -1.
                        end = labelEnd < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(labelEnd, ref semicolon, text);
                    }
                }

                __GENERATED_PEG__Memeoize_Pos__gotoStatement_id__ = pos;
                __GENERATED_PEG__Memeoize_End__gotoStatement_id__ = end;
                if (!(end < 0))
                {
                    result = gotoStatement_id(kwd, id, semicolon);
                    result.Location = new Location(_parsingSource, kwd.StartPos, semicolon.EndPos);
                    __GENERATED_PEG__Memeoize_Res__gotoStatement_id__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___gotoStatement_id__ < pos)
                    __GENERATED_PEG__MaxRollback___gotoStatement_id__ = pos;
            }

            return __GENERATED_PEG__Memeoize_End__gotoStatement_id__;
        }

        /// <summary>
        /// Ordered choice among the three goto forms at the same position: case first, then
        /// default, then label. It wraps whichever succeeds with the gotoStatement builder.
        /// </summary>
        private int __GENERATED_PEG__RULE__gotoStatement__(int pos, ref Statement result, string text)
        {
            Statement  st = default(Statement);

            if (__GENERATED_PEG__Memeoize_Pos__gotoStatement__ == pos)
            {
                if (0 <= __GENERATED_PEG__Memeoize_End__gotoStatement__)
                    result = __GENERATED_PEG__Memeoize_Res__gotoStatement__;
            }
            else
            {
                __GENERATED_PEG__Memeoize_Pos__gotoStatement__ = pos;
                // Tried first, so "goto case" text is claimed by the case form before the label
                // form could read "case" as an identifier.
                int formEnd = __GENERATED_PEG__RULE__gotoStatement_case__(pos, ref st, text);
                int end;
                // Reuses formEnd for the default form's result. The label form runs only when both
                // earlier forms returned negative values, and its result, success or failure,
                // becomes end.
                if (formEnd < 0) end = (formEnd = __GENERATED_PEG__RULE__gotoStatement_default__(pos, ref st, text)) >= 0 ? formEnd : __GENERATED_PEG__RULE__gotoStatement_id__(pos, ref st, text);
                else end = formEnd;

                __GENERATED_PEG__Memeoize_Pos__gotoStatement__ = pos;
                __GENERATED_PEG__Memeoize_End__gotoStatement__ = end;
                if (!(end < 0))
                {
                    result = gotoStatement(st);
                    // The outer statement copies the span of the chosen inner form. Its cache slot
                    // stores the wrapped node under pos.
                    result.Location = new Location(_parsingSource, st.StartPos, st.EndPos);
                    __GENERATED_PEG__Memeoize_Res__gotoStatement__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___gotoStatement__ < pos)
                    __GENERATED_PEG__MaxRollback___gotoStatement__ = pos;
            }

            return __GENERATED_PEG__Memeoize_End__gotoStatement__;
        }
    }
}
