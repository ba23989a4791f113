/*
 * Parses the C# forms that begin with new, typeof, checked, unchecked and default, plus the typed
 * parameter lists of anonymous functions, as members of the partial Parser class. Each rule method
 * takes a start position and the source text. It returns the end position of its match, or -1 on
 * failure, and on success passes the built node out through its ref parameter. Rules chain by
 * passing one rule's end position to the next, and they try alternatives by restarting from the
 * same saved position. Every rule keeps a one-entry cache in its Memeoize fields, keyed by its
 * last start position, and a MaxRollback field holding the furthest position where it failed.
 */
using System.Collections.Generic;
using Nemerle.Peg;

namespace CSharpParser
{
    public partial class Parser
    {
        /// <summary>
        /// Matches anyNonArrayType, then one or more rank specifiers, then a complexInitializer, in
        /// that order. For input such as int[,][] { ... } after new, the loop collects two rank
        /// specifiers before the initializer is parsed. The method returns the position after the
        /// initializer, or -1 if any of the three parts fails.
        /// </summary>
        private int __GENERATED_PEG__RULE__newArray_2__(int pos, ref Expr result, string text)
        {
            // Cache hit: the last call of this rule started at this same position, so its outcome
            // is reused without parsing again. The cache holds only one entry, so a call at any
            // other position replaces it.
            if (__GENERATED_PEG__Memeoize_Pos__newArray_2__ == pos)
            {
                // Res is copied out only for a cached success. A cached failure returns -1 and
                // leaves the caller's result variable untouched.
                if (__GENERATED_PEG__Memeoize_End__newArray_2__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__newArray_2__;
                return __GENERATED_PEG__Memeoize_End__newArray_2__;
            }

            // The start position is recorded before the body runs, ahead of the calls into other
            // rules below.
            __GENERATED_PEG__Memeoize_Pos__newArray_2__ = pos;
            Expr elementType = null;
            List<TypeSpecifier> rankSpecifiers = null;
            VariableInitializer initializer = null;

            // The element type comes first. If it fails, res stays negative and the rank and
            // initializer steps are skipped.
            int res = __GENERATED_PEG__RULE__anyNonArrayType__(pos, ref elementType, text);
            if (res >= 0)
            {
                // The list is created only after the element type matched. On a failed match it
                // stays null and is never used, because the node is built only on success.
                rankSpecifiers = new List<TypeSpecifier>();
                TypeSpecifier rankSpecifier = null;
                int count = 0;
                int loopPos = res;
                while (true)
                {
                    // Each pass tries one more rank specifier at the current loop position. The
                    // first failure ends the loop and leaves loopPos after the last specifier that
                    // matched.
                    int next = __GENERATED_PEG__RULE__rankSpecifier__(loopPos, ref rankSpecifier, text);
                    if (next < 0)
                        break;
                    rankSpecifiers.Add(rankSpecifier);
                    count++;
                    loopPos = next;
                }
                // At least one rank specifier is required. For Foo { } no bracket follows the
                // type, so count stays 0 and this rule fails, which leaves the input for
                // newObject_2, tried later by newExpression.
                res = count < 1 ? -1 : loopPos;
                if (res >= 0)
                    res = __GENERATED_PEG__RULE__complexInitializer__(res, ref initializer, text);
            }

            // Pos is written again next to End, so the cached pair belongs to this call even if a
            // nested call to the same rule at another position moved Pos while the body ran.
            __GENERATED_PEG__Memeoize_Pos__newArray_2__ = pos;
            __GENERATED_PEG__Memeoize_End__newArray_2__ = res;
            if (res >= 0)
            {
                result = newArray_2(elementType, rankSpecifiers, initializer);
                // The node's span runs from the start of the element type to the end of the
                // initializer.
                result.Location = new Location(_parsingSource, elementType.StartPos, initializer.EndPos);
                __GENERATED_PEG__Memeoize_Res__newArray_2__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___newArray_2__ < pos)
            {
                // MaxRollback only grows. Failures at positions 40 and then 12 leave it at 40.
                __GENERATED_PEG__MaxRollback___newArray_2__ = pos;
            }
            return res;
        }

        /// <summary>
        /// Matches a typeName, or a predefinedType if that fails, followed by an optional nullable
        /// specifier. The result covers the base type and the nullable marker when one is present.
        /// </summary>
        private int __GENERATED_PEG__RULE__anyNonArrayType__(int pos, ref Expr result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__anyNonArrayType__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__anyNonArrayType__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__anyNonArrayType__;
                return __GENERATED_PEG__Memeoize_End__anyNonArrayType__;
            }

            __GENERATED_PEG__Memeoize_Pos__anyNonArrayType__ = pos;
            Expr baseType = null;
            NToken nullableSpecifier = default(NToken);

            // This is an ordered choice: predefinedType is tried only when typeName fails at the
            // same position, and the first alternative that matches wins.
            int res = __GENERATED_PEG__RULE__typeName__(pos, ref baseType, text);
            if (res < 0)
                res = __GENERATED_PEG__RULE__predefinedType__(pos, ref baseType, text);

            if (res >= 0)
            {
                int start = res;
                // The nullable specifier is optional. When it is absent, endPos falls back to
                // start, so the token is empty, for example NToken(17, 17), and the rule still
                // succeeds.
                int endPos = __GENERATED_PEG__RULE__nullableSpecifier__(start, text);
                if (endPos < 0)
                    endPos = start;
                nullableSpecifier = new NToken(start, endPos);
                res = endPos;
            }

            __GENERATED_PEG__Memeoize_Pos__anyNonArrayType__ = pos;
            __GENERATED_PEG__Memeoize_End__anyNonArrayType__ = res;
            if (res >= 0)
            {
                result = anyNonArrayType(baseType, nullableSpecifier);
                // The span ends at the nullable token's end. With no marker, that is the position
                // right after the base type, because the empty token starts and ends there.
                result.Location = new Location(_parsingSource, baseType.StartPos, nullableSpecifier.EndPos);
                __GENERATED_PEG__Memeoize_Res__anyNonArrayType__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___anyNonArrayType__ < pos)
            {
                __GENERATED_PEG__MaxRollback___anyNonArrayType__ = pos;
            }
            return res;
        }

        /// <summary>
        /// Matches anyNonArrayType followed directly by a complexInitializer, with no rank
        /// specifiers between them. newExpression tries it after newArray_2.
        /// </summary>
        private int __GENERATED_PEG__RULE__newObject_2__(int pos, ref Expr result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__newObject_2__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__newObject_2__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__newObject_2__;
                return __GENERATED_PEG__Memeoize_End__newObject_2__;
            }

            __GENERATED_PEG__Memeoize_Pos__newObject_2__ = pos;
            Expr elementType = null;
            VariableInitializer initializer = null;

            // When newArray_2 already parsed a type at this start position, this call can be
            // answered from the anyNonArrayType cache, as long as that one-entry slot still holds
            // the same position.
            int res = __GENERATED_PEG__RULE__anyNonArrayType__(pos, ref elementType, text);
            if (res >= 0)
                res = __GENERATED_PEG__RULE__complexInitializer__(res, ref initializer, text);

            __GENERATED_PEG__Memeoize_Pos__newObject_2__ = pos;
            __GENERATED_PEG__Memeoize_End__newObject_2__ = res;
            if (res >= 0)
            {
                result = newObject_2(elementType, initializer);
                // The span runs from the start of the type to the end of the initializer.
                result.Location = new Location(_parsingSource, elementType.StartPos, initializer.EndPos);
                __GENERATED_PEG__Memeoize_Res__newObject_2__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___newObject_2__ < pos)
            {
                __GENERATED_PEG__MaxRollback___newObject_2__ = pos;
            }
            return res;
        }

        /// <summary>
        /// Matches a single rank specifier followed by a complexInitializer, with no element type
        /// before the brackets. The node's span starts at the rank specifier.
        /// </summary>
        private int __GENERATED_PEG__RULE__newArray_3__(int pos, ref Expr result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__newArray_3__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__newArray_3__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__newArray_3__;
                return __GENERATED_PEG__Memeoize_End__newArray_3__;
            }

            __GENERATED_PEG__Memeoize_Pos__newArray_3__ = pos;
            TypeSpecifier rankSpecifier = null;
            VariableInitializer initializer = null;

            // Exactly one rank specifier is read here, unlike newArray_2, which loops to read one
            // or more.
            int res = __GENERATED_PEG__RULE__rankSpecifier__(pos, ref rankSpecifier, text);
            if (res >= 0)
                res = __GENERATED_PEG__RULE__complexInitializer__(res, ref initializer, text);

            __GENERATED_PEG__Memeoize_Pos__newArray_3__ = pos;
            __GENERATED_PEG__Memeoize_End__newArray_3__ = res;
            if (res >= 0)
            {
                result = newArray_3(rankSpecifier, initializer);
                result.Location = new Location(_parsingSource, rankSpecifier.StartPos, initializer.EndPos);
                __GENERATED_PEG__Memeoize_Res__newArray_3__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___newArray_3__ < pos)
            {
                __GENERATED_PEG__MaxRollback___newArray_3__ = pos;
            }
            return res;
        }

        /// <summary>
        /// Matches a complexInitializer alone. newExpression tries this as its last alternative,
        /// when every form that starts with a type or a rank specifier has failed.
        /// </summary>
        private int __GENERATED_PEG__RULE__newAnonymous__(int pos, ref Expr result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__newAnonymous__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__newAnonymous__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__newAnonymous__;
                return __GENERATED_PEG__Memeoize_End__newAnonymous__;
            }

            __GENERATED_PEG__Memeoize_Pos__newAnonymous__ = pos;
            VariableInitializer initializer = null;

            int res = __GENERATED_PEG__RULE__complexInitializer__(pos, ref initializer, text);

            __GENERATED_PEG__Memeoize_Pos__newAnonymous__ = pos;
            __GENERATED_PEG__Memeoize_End__newAnonymous__ = res;
            if (res >= 0)
            {
                result = newAnonymous(initializer);
                // With no other parts, the span is exactly the initializer's span.
                result.Location = new Location(_parsingSource, initializer.StartPos, initializer.EndPos);
                __GENERATED_PEG__Memeoize_Res__newAnonymous__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___newAnonymous__ < pos)
            {
                __GENERATED_PEG__MaxRollback___newAnonymous__ = pos;
            }
            return res;
        }

        /// <summary>
        /// Matches the literal new, then the S rule, then the first of six alternatives that
        /// succeeds from the same position. The built node pairs the keyword token with the chosen
        /// sub-expression.
        /// </summary>
        private int __GENERATED_PEG__RULE__newExpression__(int pos, ref Expr result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__newExpression__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__newExpression__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__newExpression__;
                return __GENERATED_PEG__Memeoize_End__newExpression__;
            }

            __GENERATED_PEG__Memeoize_Pos__newExpression__ = pos;
            NToken keyword = default(NToken);
            Expr expr = null;

            // The length check comes before any indexing, so the text cannot be read past its end.
            // At pos 0 in a text of length 3, the test 2 < 3 passes and res becomes 3. The three
            // letters are compared exactly and nothing here checks the character after them.
            int res = pos + 2 < text.Length
                      && text[pos] == 'n' && text[pos + 1] == 'e' && text[pos + 2] == 'w'
                      ? pos + 3 : -1;
            if (res >= 0)
            {
                keyword = new NToken(pos, res);
                // The keyword token is recorded before S runs, so its span covers only the three
                // letters.
                res = __GENERATED_PEG__RULE__S__(res, text);
            }

            if (res >= 0)
            {
                // Every alternative restarts from start. A failed alternative returns -1, and
                // because res is negative the next one is tried, so the listed order decides which
                // form wins when more than one could match.
                int start = res;
                res = __GENERATED_PEG__RULE__newObject_1__(start, ref expr, text);
                if (res < 0)
                    res = __GENERATED_PEG__RULE__newArray_1__(start, ref expr, text);
                if (res < 0)
                    res = __GENERATED_PEG__RULE__newArray_2__(start, ref expr, text);
                if (res < 0)
                    res = __GENERATED_PEG__RULE__newObject_2__(start, ref expr, text);
                if (res < 0)
                    res = __GENERATED_PEG__RULE__newArray_3__(start, ref expr, text);
                if (res < 0)
                    res = __GENERATED_PEG__RULE__newAnonymous__(start, ref expr, text);
            }

            __GENERATED_PEG__Memeoize_Pos__newExpression__ = pos;
            __GENERATED_PEG__Memeoize_End__newExpression__ = res;
            if (res >= 0)
            {
                result = newExpression(keyword, expr);
                // The span runs from the first letter of new to the end of the chosen
                // sub-expression.
                result.Location = new Location(_parsingSource, keyword.StartPos, expr.EndPos);
                __GENERATED_PEG__Memeoize_Res__newExpression__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___newExpression__ < pos)
            {
                __GENERATED_PEG__MaxRollback___newExpression__ = pos;
            }
            return res;
        }

        /// <summary>
        /// Matches typeof, S, an opening parenthesis, s, anyType, a closing parenthesis and s. The
        /// steps form one chain: each runs only while res is non-negative, so the first failure
        /// carries -1 to the end.
        /// </summary>
        private int __GENERATED_PEG__RULE__typeofExpression__(int pos, ref Expr result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__typeofExpression__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__typeofExpression__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__typeofExpression__;
                return __GENERATED_PEG__Memeoize_End__typeofExpression__;
            }

            __GENERATED_PEG__Memeoize_Pos__typeofExpression__ = pos;
            NToken keyword = default(NToken);
            NToken openParen = default(NToken);
            Expr type = null;
            NToken closeParen = default(NToken);

            // All six letters must lie inside the text. At pos 10 this needs a length of at least
            // 16, and the keyword token becomes NToken(10, 16).
            int res = pos + 5 < text.Length
                      && text[pos] == 't' && text[pos + 1] == 'y' && text[pos + 2] == 'p'
                      && text[pos + 3] == 'e' && text[pos + 4] == 'o' && text[pos + 5] == 'f'
                      ? pos + 6 : -1;
            if (res >= 0)
            {
                keyword = new NToken(pos, res);
                res = __GENERATED_PEG__RULE__S__(res, text);
            }
            if (res >= 0)
            {
                int open = res;
                // The parenthesis is checked against the position S returned, with a bounds check
                // first. The token is recorded before s runs, so it covers the single character
                // only.
                res = open < text.Length && text[open] == '(' ? open + 1 : -1;
                if (res >= 0)
                {
                    openParen = new NToken(open, res);
                    res = __GENERATED_PEG__RULE__s__(res, text);
                }
            }
            if (res >= 0)
                res = __GENERATED_PEG__RULE__anyType__(res, ref type, text);
            if (res >= 0)
            {
                int close = res;
                // The closing parenthesis must follow the type directly at the position anyType
                // returned.
                res = close < text.Length && text[close] == ')' ? close + 1 : -1;
                if (res >= 0)
                {
                    closeParen = new NToken(close, res);
                    res = __GENERATED_PEG__RULE__s__(res, text);
                }
            }

            __GENERATED_PEG__Memeoize_Pos__typeofExpression__ = pos;
            __GENERATED_PEG__Memeoize_End__typeofExpression__ = res;
            if (res >= 0)
            {
                result = typeofExpression(keyword, openParen, type, closeParen);
                // The span ends at the closing parenthesis. The returned position can lie further
                // on, after whatever the trailing s consumed.
                result.Location = new Location(_parsingSource, keyword.StartPos, closeParen.EndPos);
                __GENERATED_PEG__Memeoize_Res__typeofExpression__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___typeofExpression__ < pos)
            {
                __GENERATED_PEG__MaxRollback___typeofExpression__ = pos;
            }
            return res;
        }

        /// <summary>
        /// Matches checked, S, an opening parenthesis, s, a full expression, a closing parenthesis
        /// and s. It follows the same chain as typeofExpression, but the parenthesised part is
        /// parsed by the expression rule instead of anyType.
        /// </summary>
        private int __GENERATED_PEG__RULE__checkedExpression__(int pos, ref Expr result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__checkedExpression__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__checkedExpression__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__checkedExpression__;
                return __GENERATED_PEG__Memeoize_End__checkedExpression__;
            }

            __GENERATED_PEG__Memeoize_Pos__checkedExpression__ = pos;
            NToken keyword = default(NToken);
            NToken openParen = default(NToken);
            Expr expr = null;
            NToken closeParen = default(NToken);

            // All seven letters are compared only when pos + 6 is inside the text. On success res
            // is pos + 7.
            int res = pos + 6 < text.Length
                      && text[pos] == 'c' && text[pos + 1] == 'h' && text[pos + 2] == 'e'
                      && text[pos + 3] == 'c' && text[pos + 4] == 'k' && text[pos + 5] == 'e'
                      && text[pos + 6] == 'd'
                      ? pos + 7 : -1;
            if (res >= 0)
            {
                keyword = new NToken(pos, res);
                res = __GENERATED_PEG__RULE__S__(res, text);
            }
            if (res >= 0)
            {
                int open = res;
                res = open < text.Length && text[open] == '(' ? open + 1 : -1;
                if (res >= 0)
                {
                    openParen = new NToken(open, res);
                    res = __GENERATED_PEG__RULE__s__(res, text);
                }
            }
            if (res >= 0)
                res = __GENERATED_PEG__RULE__expression__(res, ref expr, text);
            if (res >= 0)
            {
                int close = res;
                res = close < text.Length && text[close] == ')' ? close + 1 : -1;
                if (res >= 0)
                {
                    closeParen = new NToken(close, res);
                    res = __GENERATED_PEG__RULE__s__(res, text);
                }
            }

            __GENERATED_PEG__Memeoize_Pos__checkedExpression__ = pos;
            __GENERATED_PEG__Memeoize_End__checkedExpression__ = res;
            if (res >= 0)
            {
                result = checkedExpression(keyword, openParen, expr, closeParen);
                // The span runs from the keyword to the closing parenthesis and leaves out the
                // whitespace after it.
                result.Location = new Location(_parsingSource, keyword.StartPos, closeParen.EndPos);
                __GENERATED_PEG__Memeoize_Res__checkedExpression__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___checkedExpression__ < pos)
            {
                __GENERATED_PEG__MaxRollback___checkedExpression__ = pos;
            }
            return res;
        }

        /// <summary>
        /// Matches unchecked, S, an opening parenthesis, s, an expression, a closing parenthesis
        /// and s, following the same steps as checkedExpression.
        /// </summary>
        private int __GENERATED_PEG__RULE__uncheckedExpression__(int pos, ref Expr result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__uncheckedExpression__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__uncheckedExpression__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__uncheckedExpression__;
                return __GENERATED_PEG__Memeoize_End__uncheckedExpression__;
            }

            __GENERATED_PEG__Memeoize_Pos__uncheckedExpression__ = pos;
            NToken keyword = default(NToken);
            NToken openParen = default(NToken);
            Expr expr = null;
            NToken closeParen = default(NToken);

            // All nine letters must lie inside the text, so pos + 8 has to be a valid index. On
            // success res is pos + 9.
            int res = pos + 8 < text.Length
                      && text[pos] == 'u' && text[pos + 1] == 'n' && text[pos + 2] == 'c'
                      && text[pos + 3] == 'h' && text[pos + 4] == 'e' && text[pos + 5] == 'c'
                      && text[pos + 6] == 'k' && text[pos + 7] == 'e' && text[pos + 8] == 'd'
                      ? pos + 9 : -1;
            if (res >= 0)
            {
                keyword = new NToken(pos, res);
                res = __GENERATED_PEG__RULE__S__(res, text);
            }
            if (res >= 0)
            {
                int open = res;
                res = open < text.Length && text[open] == '(' ? open + 1 : -1;
                if (res >= 0)
                {
                    openParen = new NToken(open, res);
                    res = __GENERATED_PEG__RULE__s__(res, text);
                }
            }
            if (res >= 0)
                res = __GENERATED_PEG__RULE__expression__(res, ref expr, text);
            if (res >= 0)
            {
                int close = res;
                res = close < text.Length && text[close] == ')' ? close + 1 : -1;
                if (res >= 0)
                {
                    closeParen = new NToken(close, res);
                    res = __GENERATED_PEG__RULE__s__(res, text);
                }
            }

            __GENERATED_PEG__Memeoize_Pos__uncheckedExpression__ = pos;
            __GENERATED_PEG__Memeoize_End__uncheckedExpression__ = res;
            if (res >= 0)
            {
                result = uncheckedExpression(keyword, openParen, expr, closeParen);
                // The span covers the keyword through the closing parenthesis.
                result.Location = new Location(_parsingSource, keyword.StartPos, closeParen.EndPos);
                __GENERATED_PEG__Memeoize_Res__uncheckedExpression__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___uncheckedExpression__ < pos)
            {
                __GENERATED_PEG__MaxRollback___uncheckedExpression__ = pos;
            }
            return res;
        }

        /// <summary>
        /// Matches default, S, an opening parenthesis, s, anyType, a closing parenthesis and s.
        /// Only a type is accepted inside the parentheses, as in typeofExpression.
        /// </summary>
        private int __GENERATED_PEG__RULE__defaultValueExpression__(int pos, ref Expr result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__defaultValueExpression__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__defaultValueExpression__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__defaultValueExpression__;
                return __GENERATED_PEG__Memeoize_End__defaultValueExpression__;
            }

            __GENERATED_PEG__Memeoize_Pos__defaultValueExpression__ = pos;
            NToken keyword = default(NToken);
            NToken openParen = default(NToken);
            Expr type = null;
            NToken closeParen = default(NToken);

            // The seven letters are compared after the bounds check on pos + 6. On success res is
            // pos + 7.
            int res = pos + 6 < text.Length
                      && text[pos] == 'd' && text[pos + 1] == 'e' && text[pos + 2] == 'f'
                      && text[pos + 3] == 'a' && text[pos + 4] == 'u' && text[pos + 5] == 'l'
                      && text[pos + 6] == 't'
                      ? pos + 7 : -1;
            if (res >= 0)
            {
                keyword = new NToken(pos, res);
                res = __GENERATED_PEG__RULE__S__(res, text);
            }
            if (res >= 0)
            {
                int open = res;
                res = open < text.Length && text[open] == '(' ? open + 1 : -1;
                if (res >= 0)
                {
                    openParen = new NToken(open, res);
                    res = __GENERATED_PEG__RULE__s__(res, text);
                }
            }
            if (res >= 0)
                res = __GENERATED_PEG__RULE__anyType__(res, ref type, text);
            if (res >= 0)
            {
                int close = res;
                res = close < text.Length && text[close] == ')' ? close + 1 : -1;
                if (res >= 0)
                {
                    closeParen = new NToken(close, res);
                    res = __GENERATED_PEG__RULE__s__(res, text);
                }
            }

            __GENERATED_PEG__Memeoize_Pos__defaultValueExpression__ = pos;
            __GENERATED_PEG__Memeoize_End__defaultValueExpression__ = res;
            if (res >= 0)
            {
                result = defaultValueExpression(keyword, openParen, type, closeParen);
                // The span runs from the keyword to the closing parenthesis.
                result.Location = new Location(_parsingSource, keyword.StartPos, closeParen.EndPos);
                __GENERATED_PEG__Memeoize_Res__defaultValueExpression__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___defaultValueExpression__ < pos)
            {
                __GENERATED_PEG__MaxRollback___defaultValueExpression__ = pos;
            }
            return res;
        }

        /// <summary>
        /// Matches the keyword out or ref followed by S, and builds a modifier node from the
        /// keyword token.
        /// </summary>
        private int __GENERATED_PEG__RULE__explicitAnonymousFunctionParameterModifier__(int pos, ref FormalParameterModifier result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__explicitAnonymousFunctionParameterModifier__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__explicitAnonymousFunctionParameterModifier__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__explicitAnonymousFunctionParameterModifier__;
                return __GENERATED_PEG__Memeoize_End__explicitAnonymousFunctionParameterModifier__;
            }

            __GENERATED_PEG__Memeoize_Pos__explicitAnonymousFunctionParameterModifier__ = pos;
            NToken keyword = default(NToken);

            int res;
            // The first character picks which keyword to compare, and the remaining two letters
            // must then match. Any other first character, or fewer than three characters left in
            // the text, gives -1.
            if (pos + 2 < text.Length && text[pos] == 'o')
                res = text[pos + 1] == 'u' && text[pos + 2] == 't' ? pos + 3 : -1;
            else if (pos + 2 < text.Length && text[pos] == 'r')
                res = text[pos + 1] == 'e' && text[pos + 2] == 'f' ? pos + 3 : -1;
            else
                res = -1;

            if (res >= 0)
            {
                keyword = new NToken(pos, res);
                res = __GENERATED_PEG__RULE__S__(res, text);
            }

            __GENERATED_PEG__Memeoize_Pos__explicitAnonymousFunctionParameterModifier__ = pos;
            __GENERATED_PEG__Memeoize_End__explicitAnonymousFunctionParameterModifier__ = res;
            if (res >= 0)
            {
                result = explicitAnonymousFunctionParameterModifier(keyword);
                // The span covers the keyword letters only, not the text consumed by S.
                result.Location = new Location(_parsingSource, keyword.StartPos, keyword.EndPos);
                __GENERATED_PEG__Memeoize_Res__explicitAnonymousFunctionParameterModifier__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___explicitAnonymousFunctionParameterModifier__ < pos)
            {
                __GENERATED_PEG__MaxRollback___explicitAnonymousFunctionParameterModifier__ = pos;
            }
            return res;
        }

        /// <summary>
        /// Matches an optional out or ref modifier, then anyType, then an identifier. The node's
        /// span runs from the start position to the end of the name.
        /// </summary>
        private int __GENERATED_PEG__RULE__explicitAnonymousFunctionParameter__(int pos, ref FormalParameter result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__explicitAnonymousFunctionParameter__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__explicitAnonymousFunctionParameter__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__explicitAnonymousFunctionParameter__;
                return __GENERATED_PEG__Memeoize_End__explicitAnonymousFunctionParameter__;
            }

            __GENERATED_PEG__Memeoize_Pos__explicitAnonymousFunctionParameter__ = pos;
            Nemerle.Core.option<FormalParameterModifier> modifier;
            Expr type = null;
            Identifier name = null;

            FormalParameterModifier parsedModifier = null;
            // The modifier is optional. A failed match here does not fail this rule, because the
            // else branch resets res to pos.
            int res = __GENERATED_PEG__RULE__explicitAnonymousFunctionParameterModifier__(pos, ref parsedModifier, text);
            if (res >= 0)
            {
                // A matched modifier is wrapped in Some so the builder can tell it apart from an
                // absent one.
                modifier = new Nemerle.Core.option<FormalParameterModifier>.Some(parsedModifier);
            }
            else
            {
                // With no modifier, None is used and res goes back to pos, so the type is read
                // from the start position with nothing consumed.
                modifier = Nemerle.Core.option<FormalParameterModifier>.None._N_constant_object;
                res = pos;
            }

            if (res >= 0)
                res = __GENERATED_PEG__RULE__anyType__(res, ref type, text);
            if (res >= 0)
                res = __GENERATED_PEG__RULE__identifier__(res, ref name, text);

            __GENERATED_PEG__Memeoize_Pos__explicitAnonymousFunctionParameter__ = pos;
            __GENERATED_PEG__Memeoize_End__explicitAnonymousFunctionParameter__ = res;
            if (res >= 0)
            {
                result = explicitAnonymousFunctionParameter(modifier, type, name);
                // The span starts at pos and not at the type, so a modifier that was present is
                // included.
                result.Location = new Location(_parsingSource, pos, name.EndPos);
                __GENERATED_PEG__Memeoize_Res__explicitAnonymousFunctionParameter__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___explicitAnonymousFunctionParameter__ < pos)
            {
                __GENERATED_PEG__MaxRollback___explicitAnonymousFunctionParameter__ = pos;
            }
            return res;
        }

        /// <summary>
        /// Matches one parameter, then any number of comma, s and parameter groups, and passes the
        /// first parameter and the list of pairs to the builder. The result is a list, so no
        /// Location is set.
        /// </summary>
        private int __GENERATED_PEG__RULE__explicitAnonymousFunctionParameterList__(int pos, ref Nemerle.Core.list<FormalParameter> result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__explicitAnonymousFunctionParameterList__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__explicitAnonymousFunctionParameterList__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__explicitAnonymousFunctionParameterList__;
                return __GENERATED_PEG__Memeoize_End__explicitAnonymousFunctionParameterList__;
            }

            __GENERATED_PEG__Memeoize_Pos__explicitAnonymousFunctionParameterList__ = pos;
            FormalParameter head = null;
            List<Nemerle.Builtins.Tuple<NToken, FormalParameter>> tail = null;

            // At least one parameter is required. If the first one fails, the whole list fails and
            // tail stays null.
            int res = __GENERATED_PEG__RULE__explicitAnonymousFunctionParameter__(pos, ref head, text);
            if (res >= 0)
            {
                tail = new List<Nemerle.Builtins.Tuple<NToken, FormalParameter>>();
                NToken comma = default(NToken);
                FormalParameter parameter = null;
                int loopPos = res;
                while (true)
                {
                    // A group is tried only when a comma is at the current loop position. The
                    // comma token is recorded before s runs.
                    int next = loopPos < text.Length && text[loopPos] == ',' ? loopPos + 1 : -1;
                    if (next >= 0)
                    {
                        comma = new NToken(loopPos, next);
                        next = __GENERATED_PEG__RULE__s__(next, text);
                    }
                    if (next >= 0)
                        next = __GENERATED_PEG__RULE__explicitAnonymousFunctionParameter__(next, ref parameter, text);
                    // The loop stops at a missing comma or at a comma with no valid parameter
                    // after it. In the second case loopPos still points at that comma, so for ref
                    // int a, int b, the last comma is left unconsumed.
                    if (next < 0)
                        break;
                    // comma and parameter are reused on every pass, so each pair is built from
                    // their values in this pass before the next pass overwrites them.
                    tail.Add(new Nemerle.Builtins.Tuple<NToken, FormalParameter>(comma, parameter));
                    loopPos = next;
                }
                // The list ends after the last complete group. The loop cannot fail the rule once
                // the head has matched.
                res = loopPos;
            }

            __GENERATED_PEG__Memeoize_Pos__explicitAnonymousFunctionParameterList__ = pos;
            __GENERATED_PEG__Memeoize_End__explicitAnonymousFunctionParameterList__ = res;
            if (res >= 0)
            {
                result = explicitAnonymousFunctionParameterList(head, tail);
                __GENERATED_PEG__Memeoize_Res__explicitAnonymousFunctionParameterList__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___explicitAnonymousFunctionParameterList__ < pos)
            {
                __GENERATED_PEG__MaxRollback___explicitAnonymousFunctionParameterList__ = pos;
            }
            return res;
        }
    }
}
