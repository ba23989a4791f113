/*
 * Recognizes C# event declarations, their add and remove accessor pairs, and the heads of
 * conversion and overloadable operator declarations, scanning a string with ordered-choice rules.
 * Each rule method takes a start position and returns the position just past what it matched, or
 * -1 on failure. It writes its value into the ref result only when it succeeds. Every rule keeps a
 * one-entry cache in its Memeoize_Pos, Memeoize_End and Memeoize_Res fields, so a repeat call at
 * the same start returns the stored outcome without re-scanning. A failed call raises that rule's
 * MaxRollback field, and matched tokens and child values pass upward through the same-named
 * builder methods, which produce the tree nodes.
 */
using Nemerle.Peg;

namespace CSharpParser
{
    public partial class Parser
    {
        /// <summary>
        /// Matches an add accessor followed by a remove accessor. The remove rule starts exactly at
        /// the add rule's end position, with no whitespace step in between.
        /// </summary>
        private int __GENERATED_PEG__RULE__eventAccessorDeclarations_1__(int pos, ref Nemerle.Builtins.Tuple<PropertyAccessor, PropertyAccessor> result, string text)
        {
            PropertyAccessor add = null;
            PropertyAccessor remove = null;
            // This is a cache hit for the last start position seen by this rule, so the stored end
            // is returned. The stored value is copied out only when that end is non-negative, so a
            // cached failure leaves the caller's result untouched.
            if (__GENERATED_PEG__Memeoize_Pos__eventAccessorDeclarations_1__ == pos)
            {
                if (!(__GENERATED_PEG__Memeoize_End__eventAccessorDeclarations_1__ < 0))
                    result = __GENERATED_PEG__Memeoize_Res__eventAccessorDeclarations_1__;
                return __GENERATED_PEG__Memeoize_End__eventAccessorDeclarations_1__;
            }
            // Recording the start before the sub-rules run marks this position as the one the
            // cache entry is about to describe.
            __GENERATED_PEG__Memeoize_Pos__eventAccessorDeclarations_1__ = pos;
            // On failure the add rule returns -1 and leaves add null.
            int addEnd = __GENERATED_PEG__RULE__addAccessorDeclaration__(pos, ref add, text);
            // The remove rule is tried only after add succeeds. Any -1 carries straight through to
            // end, so end is either the remove accessor's end or -1.
            int end = addEnd < 0 ? -1 : __GENERATED_PEG__RULE__removeAccessorDeclaration__(addEnd, ref remove, text);
            // Pos is written again after the sub-rules so that Pos and End pair this start with
            // this end, even if a nested call of the same rule changed Pos in the meantime.
            __GENERATED_PEG__Memeoize_Pos__eventAccessorDeclarations_1__ = pos;
            __GENERATED_PEG__Memeoize_End__eventAccessorDeclarations_1__ = end;
            if (!(end < 0))
            {
                // The builder runs only on success, when both add and remove have been set by
                // their rules. The tuple it returns is what the cache hands back on later hits.
                result = eventAccessorDeclarations_1(add, remove);
                __GENERATED_PEG__Memeoize_Res__eventAccessorDeclarations_1__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___eventAccessorDeclarations_1__ < pos) {
                __GENERATED_PEG__MaxRollback___eventAccessorDeclarations_1__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Parses one remove accessor: optional attributes, the literal remove, the S rule, and
        /// then a block. The accessor node spans from the attributes (if any) to the end of the
        /// block.
        /// </summary>
        private int __GENERATED_PEG__RULE__removeAccessorDeclaration__(int pos, ref PropertyAccessor result, string text)
        {
            Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>> attributes;
            Nemerle.Peg.NToken removeKeyword = new Nemerle.Peg.NToken();
            Statement body = null;
            if (__GENERATED_PEG__Memeoize_Pos__removeAccessorDeclaration__ == pos)
            {
                if (!(__GENERATED_PEG__Memeoize_End__removeAccessorDeclaration__ < 0))
                    result = __GENERATED_PEG__Memeoize_Res__removeAccessorDeclaration__;
                return __GENERATED_PEG__Memeoize_End__removeAccessorDeclaration__;
            }
            __GENERATED_PEG__Memeoize_Pos__removeAccessorDeclaration__ = pos;
            Nemerle.Core.list<CustomAttribute> attributesList = null;
            // The attributes rule is optional here, so its failure is not a failure of this rule.
            int afterAttributes = __GENERATED_PEG__RULE__attributes__(pos, ref attributesList, text);
            if (!(afterAttributes < 0))
                attributes = new Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>>.Some(attributesList);
            else
            {
                // With no attributes, None is recorded and scanning resumes at the original pos.
                // afterAttributes is therefore non-negative on both paths before the keyword
                // check.
                attributes = Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>>.None._N_constant_object;
                afterAttributes = pos;
            }
            int afterSpace;
            if (!(afterAttributes < 0))
            {
                // Compares six characters one by one. Checking afterAttributes + 5 against the
                // length first keeps every index read inside text: with a length of 10 and
                // afterAttributes of 4, the last index read is 9 and a full match ends at 10.
                // Nothing checks the character after the final 'e', so the S rule that follows
                // decides what may come next.
                int keywordEnd = !((afterAttributes + 5 < text.Length) && text[afterAttributes] == 'r' && text[afterAttributes + 1] == 'e' && text[afterAttributes + 2] == 'm' && text[afterAttributes + 3] == 'o' && text[afterAttributes + 4] == 'v' && text[afterAttributes + 5] == 'e') ? -1 : afterAttributes + 6;
                if (!(keywordEnd < 0))
                    removeKeyword = new Nemerle.Peg.NToken(afterAttributes, keywordEnd);
                // The S rule is required after the keyword. A missing keyword or a failing S both
                // give -1.
                afterSpace = !(keywordEnd < 0) ? __GENERATED_PEG__RULE__S__(keywordEnd, text) : -1;
            }
            else
                afterSpace = -1;
            // The block is parsed only when everything before it succeeded, and its end becomes
            // this rule's end.
            int end = afterSpace < 0 ? -1 : __GENERATED_PEG__RULE__block__(afterSpace, ref body, text);
            __GENERATED_PEG__Memeoize_Pos__removeAccessorDeclaration__ = pos;
            __GENERATED_PEG__Memeoize_End__removeAccessorDeclaration__ = end;
            if (!(end < 0))
            {
                result = removeAccessorDeclaration(attributes, removeKeyword, body);
                // The location starts at pos, so leading attributes are included, and ends at the
                // block's EndPos instead of the returned end.
                result.Location = new Location(_parsingSource, pos, body.EndPos);
                // Only successful results are stored; a failed call leaves Res holding the
                // previous success, but End is -1 so a hit never uses it.
                __GENERATED_PEG__Memeoize_Res__removeAccessorDeclaration__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___removeAccessorDeclaration__ < pos) {
                __GENERATED_PEG__MaxRollback___removeAccessorDeclaration__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Parses one add accessor with the same shape as the remove rule: optional attributes, the
        /// literal add, the S rule, and then a block.
        /// </summary>
        private int __GENERATED_PEG__RULE__addAccessorDeclaration__(int pos, ref PropertyAccessor result, string text)
        {
            Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>> attributes;
            Nemerle.Peg.NToken addKeyword = new Nemerle.Peg.NToken();
            Statement body = null;
            if (__GENERATED_PEG__Memeoize_Pos__addAccessorDeclaration__ == pos)
            {
                if (!(__GENERATED_PEG__Memeoize_End__addAccessorDeclaration__ < 0))
                    result = __GENERATED_PEG__Memeoize_Res__addAccessorDeclaration__;
                return __GENERATED_PEG__Memeoize_End__addAccessorDeclaration__;
            }
            __GENERATED_PEG__Memeoize_Pos__addAccessorDeclaration__ = pos;
            Nemerle.Core.list<CustomAttribute> attributesList = null;
            // Attributes are optional, as in the remove rule. A failure becomes None and scanning
            // restarts at pos.
            int afterAttributes = __GENERATED_PEG__RULE__attributes__(pos, ref attributesList, text);
            if (!(afterAttributes < 0))
                attributes = new Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>>.Some(attributesList);
            else
            {
                attributes = Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>>.None._N_constant_object;
                afterAttributes = pos;
            }
            int afterSpace;
            if (!(afterAttributes < 0))
            {
                // Compares three characters after checking that afterAttributes + 2 is inside
                // text. For example, "add {" at position 0 gives keywordEnd 3, and S then runs
                // from index 3.
                int keywordEnd = !((afterAttributes + 2 < text.Length) && text[afterAttributes] == 'a' && text[afterAttributes + 1] == 'd' && text[afterAttributes + 2] == 'd') ? -1 : afterAttributes + 3;
                if (!(keywordEnd < 0))
                    addKeyword = new Nemerle.Peg.NToken(afterAttributes, keywordEnd);
                // The S rule must succeed after add before any block is tried.
                afterSpace = !(keywordEnd < 0) ? __GENERATED_PEG__RULE__S__(keywordEnd, text) : -1;
            }
            else
                afterSpace = -1;
            // end is the block's end, or -1 if any earlier step failed.
            int end = afterSpace < 0 ? -1 : __GENERATED_PEG__RULE__block__(afterSpace, ref body, text);
            __GENERATED_PEG__Memeoize_Pos__addAccessorDeclaration__ = pos;
            __GENERATED_PEG__Memeoize_End__addAccessorDeclaration__ = end;
            if (!(end < 0))
            {
                result = addAccessorDeclaration(attributes, addKeyword, body);
                // The span runs from pos, covering any attributes, to body.EndPos.
                result.Location = new Location(_parsingSource, pos, body.EndPos);
                __GENERATED_PEG__Memeoize_Res__addAccessorDeclaration__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___addAccessorDeclaration__ < pos) {
                __GENERATED_PEG__MaxRollback___addAccessorDeclaration__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Matches the opposite order to eventAccessorDeclarations_1: a remove accessor first, then
        /// an add accessor starting exactly at its end.
        /// </summary>
        private int __GENERATED_PEG__RULE__eventAccessorDeclarations_2__(int pos, ref Nemerle.Builtins.Tuple<PropertyAccessor, PropertyAccessor> result, string text)
        {
            PropertyAccessor remove = null;
            PropertyAccessor add = null;
            if (__GENERATED_PEG__Memeoize_Pos__eventAccessorDeclarations_2__ == pos)
            {
                if (!(__GENERATED_PEG__Memeoize_End__eventAccessorDeclarations_2__ < 0))
                    result = __GENERATED_PEG__Memeoize_Res__eventAccessorDeclarations_2__;
                return __GENERATED_PEG__Memeoize_End__eventAccessorDeclarations_2__;
            }
            __GENERATED_PEG__Memeoize_Pos__eventAccessorDeclarations_2__ = pos;
            // The remove and add rules have their own caches. If _1 already tried remove at a
            // different position, this call re-scans from pos.
            int removeEnd = __GENERATED_PEG__RULE__removeAccessorDeclaration__(pos, ref remove, text);
            // add is attempted only after remove succeeds, starting at removeEnd.
            int end = removeEnd < 0 ? -1 : __GENERATED_PEG__RULE__addAccessorDeclaration__(removeEnd, ref add, text);
            __GENERATED_PEG__Memeoize_Pos__eventAccessorDeclarations_2__ = pos;
            __GENERATED_PEG__Memeoize_End__eventAccessorDeclarations_2__ = end;
            if (!(end < 0))
            {
                // The builder receives the accessors in the order they were parsed, remove first
                // and then add.
                result = eventAccessorDeclarations_2(remove, add);
                __GENERATED_PEG__Memeoize_Res__eventAccessorDeclarations_2__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___eventAccessorDeclarations_2__ < pos) {
                __GENERATED_PEG__MaxRollback___eventAccessorDeclarations_2__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Ordered choice between the two accessor orders. The add-first form is tried first, and
        /// the remove-first form is tried only if it fails.
        /// </summary>
        private int __GENERATED_PEG__RULE__eventAccessorDeclarations__(int pos, ref Nemerle.Builtins.Tuple<PropertyAccessor, PropertyAccessor> result, string text)
        {
            // Both alternatives write into this same local. Only a successful alternative assigns
            // it, so on success it holds the tuple from whichever alternative matched.
            Nemerle.Builtins.Tuple<PropertyAccessor, PropertyAccessor> accessors = default(Nemerle.Builtins.Tuple<PropertyAccessor, PropertyAccessor>);
            if (__GENERATED_PEG__Memeoize_Pos__eventAccessorDeclarations__ == pos)
            {
                if (!(__GENERATED_PEG__Memeoize_End__eventAccessorDeclarations__ < 0))
                    result = __GENERATED_PEG__Memeoize_Res__eventAccessorDeclarations__;
                return __GENERATED_PEG__Memeoize_End__eventAccessorDeclarations__;
            }
            __GENERATED_PEG__Memeoize_Pos__eventAccessorDeclarations__ = pos;
            // Start of the add-then-remove alternative.
            int firstEnd = __GENERATED_PEG__RULE__eventAccessorDeclarations_1__(pos, ref accessors, text);
            // The second alternative runs only when the first returns -1. If both fail, end is -1.
            int end = firstEnd >= 0 ? firstEnd : __GENERATED_PEG__RULE__eventAccessorDeclarations_2__(pos, ref accessors, text);
            __GENERATED_PEG__Memeoize_Pos__eventAccessorDeclarations__ = pos;
            __GENERATED_PEG__Memeoize_End__eventAccessorDeclarations__ = end;
            if (!(end < 0))
            {
                // The builder is handed the matched tuple, and its return value is both the result
                // and the cached value.
                result = eventAccessorDeclarations(accessors);
                __GENERATED_PEG__Memeoize_Res__eventAccessorDeclarations__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___eventAccessorDeclarations__ < pos) {
                __GENERATED_PEG__MaxRollback___eventAccessorDeclarations__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Parses the brace form of an event: optional attributes, optional modifiers, the literal
        /// event, S, a type, a member name, '{', the s rule, an accessor pair, '}', and then the s
        /// rule. Each step starts exactly where the previous one ended.
        /// </summary>
        private int __GENERATED_PEG__RULE__eventDeclaration_1__(int pos, ref TypeMember result, string text)
        {
            Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>> attributes;
            Nemerle.Core.option<Nemerle.Core.list<Modifier>> modifiers;
            Nemerle.Peg.NToken eventKeyword = new Nemerle.Peg.NToken();
            Expr type = null;
            Expr memberName = null;
            Nemerle.Peg.NToken openToken = new Nemerle.Peg.NToken();
            Nemerle.Builtins.Tuple<PropertyAccessor, PropertyAccessor> accessors = default(Nemerle.Builtins.Tuple<PropertyAccessor, PropertyAccessor>);
            Nemerle.Peg.NToken closeToken = new Nemerle.Peg.NToken();
            if (__GENERATED_PEG__Memeoize_Pos__eventDeclaration_1__ == pos)
            {
                if (!(__GENERATED_PEG__Memeoize_End__eventDeclaration_1__ < 0))
                    result = __GENERATED_PEG__Memeoize_Res__eventDeclaration_1__;
                return __GENERATED_PEG__Memeoize_End__eventDeclaration_1__;
            }
            __GENERATED_PEG__Memeoize_Pos__eventDeclaration_1__ = pos;
            Nemerle.Core.list<CustomAttribute> attributesList = null;
            // The attributes step is optional. On failure it yields None and resumes at pos.
            int afterAttributes = __GENERATED_PEG__RULE__attributes__(pos, ref attributesList, text);
            if (!(afterAttributes < 0))
                attributes = new Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>>.Some(attributesList);
            else
            {
                attributes = Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>>.None._N_constant_object;
                afterAttributes = pos;
            }
            // Because a failed attributes parse resets afterAttributes to pos, this test sees the
            // value left by the step above.
            if (!(afterAttributes < 0))
            {
                Nemerle.Core.list<Modifier> modifiersList = null;
                // Modifiers are optional in the same way. Their failure yields None and resumes at
                // afterAttributes.
                int afterModifiers = __GENERATED_PEG__RULE__modifiers__(afterAttributes, ref modifiersList, text);
                if (!(afterModifiers < 0))
                    modifiers = new Nemerle.Core.option<Nemerle.Core.list<Modifier>>.Some(modifiersList);
                else
                {
                    modifiers = Nemerle.Core.option<Nemerle.Core.list<Modifier>>.None._N_constant_object;
                    afterModifiers = afterAttributes;
                }
                int end;
                if (!(afterModifiers < 0))
                {
                    // Checks the five characters of event after confirming afterModifiers + 4 is
                    // inside text. For example, "event X" at 0 gives keywordEnd 5.
                    int keywordEnd = !((afterModifiers + 4 < text.Length) && text[afterModifiers] == 'e' && text[afterModifiers + 1] == 'v' && text[afterModifiers + 2] == 'e' && text[afterModifiers + 3] == 'n' && text[afterModifiers + 4] == 't') ? -1 : afterModifiers + 5;
                    if (!(keywordEnd < 0))
                        eventKeyword = new Nemerle.Peg.NToken(afterModifiers, keywordEnd);
                    if (!(keywordEnd < 0))
                    {
                        // The S rule is required between event and the type.
                        int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
                        if (!(afterSpace < 0))
                        {
                            // anyType parses the event's type, and the member name is parsed from
                            // its end.
                            int typeEnd = __GENERATED_PEG__RULE__anyType__(afterSpace, ref type, text);
                            if (!(typeEnd < 0))
                            {
                                // The member name is stored as an Expr, produced by
                                // typeMemberIdentifier.
                                int nameEnd = __GENERATED_PEG__RULE__typeMemberIdentifier__(typeEnd, ref memberName, text);
                                if (!(nameEnd < 0))
                                {
                                    // The opening brace must sit exactly at the name rule's end,
                                    // so any space before it must already have been consumed by
                                    // that rule.
                                    int openEnd = !((nameEnd < text.Length) && text[nameEnd] == '{') ? -1 : nameEnd + 1;
                                    if (!(openEnd < 0))
                                        openToken = new Nemerle.Peg.NToken(nameEnd, openEnd);
                                    if (!(openEnd < 0))
                                    {
                                        // The s rule, a separate rule from S, runs between '{' and
                                        // the accessors.
                                        int afterOpenSpace = __GENERATED_PEG__RULE__s__(openEnd, text);
                                        if (!(afterOpenSpace < 0))
                                        {
                                            // The accessor pair is tried add-first and then
                                            // remove-first, through the choice rule.
                                            int accessorsEnd = __GENERATED_PEG__RULE__eventAccessorDeclarations__(afterOpenSpace, ref accessors, text);
                                            if (!(accessorsEnd < 0))
                                            {
                                                // The closing brace must sit exactly at the accessor
                                                // rule's end.
                                                int closeEnd = !((accessorsEnd < text.Length) && text[accessorsEnd] == '}') ? -1 : accessorsEnd + 1;
                                                if (!(closeEnd < 0))
                                                    closeToken = new Nemerle.Peg.NToken(accessorsEnd, closeEnd);
                                                // A trailing s rule runs after '}', so the returned
                                                // end includes whatever it consumes.
                                                end = closeEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(closeEnd, text);
                                            }
                                            else
                                                end = -1;
                                        }
                                        else
                                            end = -1;
                                    }
                                    else
                                        end = -1;
                                }
                                else
                                    end = -1;
                            }
                            else
                                end = -1;
                        }
                        else
                            end = -1;
                    }
                    else
                        end = -1;
                }
                else
                    end = -1;
                // Rewritten after all the nested calls so that this start is paired with this
                // outcome in the cache.
                __GENERATED_PEG__Memeoize_Pos__eventDeclaration_1__ = pos;
                __GENERATED_PEG__Memeoize_End__eventDeclaration_1__ = end;
                if (!(end < 0))
                {
                    // The builder receives every token and child value, including the two brace
                    // tokens, in source order.
                    result = eventDeclaration_1(attributes, modifiers, eventKeyword, type, memberName, openToken, accessors, closeToken);
                    // The location ends at the closing brace's EndPos, so anything the trailing s
                    // consumed lies inside the returned end but outside the node's span.
                    result.Location = new Location(_parsingSource, pos, closeToken.EndPos);
                    __GENERATED_PEG__Memeoize_Res__eventDeclaration_1__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___eventDeclaration_1__ < pos) {
                    __GENERATED_PEG__MaxRollback___eventDeclaration_1__ = pos;
                }
                return end;
            }
            else
            {
                // This branch records a failure at pos in the same way as the main path: End is -1
                // and MaxRollback may rise.
                __GENERATED_PEG__Memeoize_Pos__eventDeclaration_1__ = pos;
                __GENERATED_PEG__Memeoize_End__eventDeclaration_1__ = -1;
                if (__GENERATED_PEG__MaxRollback___eventDeclaration_1__ < pos) {
                    __GENERATED_PEG__MaxRollback___eventDeclaration_1__ = pos;
                }
                return -1;
            }
        }

        /// <summary>
        /// Parses the semicolon form of an event: optional attributes, optional modifiers, event,
        /// S, a type, variable declarators, and then the semicolon rule.
        /// </summary>
        private int __GENERATED_PEG__RULE__eventDeclaration_2__(int pos, ref TypeMember result, string text)
        {
            Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>> attributes;
            Nemerle.Core.option<Nemerle.Core.list<Modifier>> modifiers;
            Nemerle.Peg.NToken eventKeyword = new Nemerle.Peg.NToken();
            Expr type = null;
            Nemerle.Core.list<Nemerle.Peg.VToken<Nemerle.Builtins.Tuple<Identifier, VariableInitializer>>> variables = null;
            Nemerle.Peg.NToken semicolon = new Nemerle.Peg.NToken();
            if (__GENERATED_PEG__Memeoize_Pos__eventDeclaration_2__ == pos)
            {
                if (!(__GENERATED_PEG__Memeoize_End__eventDeclaration_2__ < 0))
                    result = __GENERATED_PEG__Memeoize_Res__eventDeclaration_2__;
                return __GENERATED_PEG__Memeoize_End__eventDeclaration_2__;
            }
            __GENERATED_PEG__Memeoize_Pos__eventDeclaration_2__ = pos;
            Nemerle.Core.list<CustomAttribute> attributesList = null;
            // Attributes are optional: failure becomes None and scanning resumes at pos.
            int afterAttributes = __GENERATED_PEG__RULE__attributes__(pos, ref attributesList, text);
            if (!(afterAttributes < 0))
                attributes = new Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>>.Some(attributesList);
            else
            {
                attributes = Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>>.None._N_constant_object;
                afterAttributes = pos;
            }
            if (!(afterAttributes < 0))
            {
                Nemerle.Core.list<Modifier> modifiersList = null;
                // Modifiers are optional; on failure scanning resumes at afterAttributes.
                int afterModifiers = __GENERATED_PEG__RULE__modifiers__(afterAttributes, ref modifiersList, text);
                if (!(afterModifiers < 0))
                    modifiers = new Nemerle.Core.option<Nemerle.Core.list<Modifier>>.Some(modifiersList);
                else
                {
                    modifiers = Nemerle.Core.option<Nemerle.Core.list<Modifier>>.None._N_constant_object;
                    afterModifiers = afterAttributes;
                }
                int end;
                if (!(afterModifiers < 0))
                {
                    // The same five-character event check as in the brace form, bounded by
                    // afterModifiers + 4.
                    int keywordEnd = !((afterModifiers + 4 < text.Length) && text[afterModifiers] == 'e' && text[afterModifiers + 1] == 'v' && text[afterModifiers + 2] == 'e' && text[afterModifiers + 3] == 'n' && text[afterModifiers + 4] == 't') ? -1 : afterModifiers + 5;
                    if (!(keywordEnd < 0))
                        eventKeyword = new Nemerle.Peg.NToken(afterModifiers, keywordEnd);
                    if (!(keywordEnd < 0))
                    {
                        // S is required after the keyword.
                        int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
                        if (!(afterSpace < 0))
                        {
                            int typeEnd = __GENERATED_PEG__RULE__anyType__(afterSpace, ref type, text);
                            if (!(typeEnd < 0))
                            {
                                // Declarators start right at the type's end. Each list entry is a
                                // token wrapping an identifier and its initializer.
                                int variablesEnd = __GENERATED_PEG__RULE__variableDeclarators__(typeEnd, ref variables, text);
                                // The semicolon rule runs only if declarators matched. Its end, or
                                // -1, becomes this rule's end.
                                end = variablesEnd < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(variablesEnd, ref semicolon, text);
                            }
                            else
                                end = -1;
                        }
                        else
                            end = -1;
                    }
                    else
                        end = -1;
                }
                else
                    end = -1;
                __GENERATED_PEG__Memeoize_Pos__eventDeclaration_2__ = pos;
                __GENERATED_PEG__Memeoize_End__eventDeclaration_2__ = end;
                if (!(end < 0))
                {
                    // The builder gets the declarator list and the semicolon token alongside the
                    // shared prefix values.
                    result = eventDeclaration_2(attributes, modifiers, eventKeyword, type, variables, semicolon);
                    // The location ends at the semicolon token's EndPos, which is taken from the
                    // token the semicolon rule produced instead of from the returned end.
                    result.Location = new Location(_parsingSource, pos, semicolon.EndPos);
                    __GENERATED_PEG__Memeoize_Res__eventDeclaration_2__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___eventDeclaration_2__ < pos) {
                    __GENERATED_PEG__MaxRollback___eventDeclaration_2__ = pos;
                }
                return end;
            }
            else
            {
                // This branch records a failure at pos in the same way as the other failure path:
                // End is -1 and MaxRollback may rise.
                __GENERATED_PEG__Memeoize_Pos__eventDeclaration_2__ = pos;
                __GENERATED_PEG__Memeoize_End__eventDeclaration_2__ = -1;
                if (__GENERATED_PEG__MaxRollback___eventDeclaration_2__ < pos) {
                    __GENERATED_PEG__MaxRollback___eventDeclaration_2__ = pos;
                }
                return -1;
            }
        }

        /// <summary>
        /// Ordered choice for an event member: the brace form with accessors first, then the
        /// semicolon form. The brace form wins whenever both could match at pos.
        /// </summary>
        private int __GENERATED_PEG__RULE__eventDeclaration__(int pos, ref TypeMember result, string text)
        {
            // Whichever alternative succeeds writes its TypeMember here. Only a successful
            // alternative assigns it, so on success it holds that alternative's node.
            TypeMember eventDeclarationValue = null;
            if (__GENERATED_PEG__Memeoize_Pos__eventDeclaration__ == pos)
            {
                if (!(__GENERATED_PEG__Memeoize_End__eventDeclaration__ < 0))
                    result = __GENERATED_PEG__Memeoize_Res__eventDeclaration__;
                return __GENERATED_PEG__Memeoize_End__eventDeclaration__;
            }
            __GENERATED_PEG__Memeoize_Pos__eventDeclaration__ = pos;
            int firstEnd = __GENERATED_PEG__RULE__eventDeclaration_1__(pos, ref eventDeclarationValue, text);
            // The semicolon form is tried only after the brace form returns -1.
            int end = firstEnd >= 0 ? firstEnd : __GENERATED_PEG__RULE__eventDeclaration_2__(pos, ref eventDeclarationValue, text);
            __GENERATED_PEG__Memeoize_Pos__eventDeclaration__ = pos;
            __GENERATED_PEG__Memeoize_End__eventDeclaration__ = end;
            if (!(end < 0))
            {
                // The builder wraps or passes on the alternative's node.
                result = eventDeclaration(eventDeclarationValue);
                // The span is copied from the chosen alternative's node, not from pos and end. As
                // a result it excludes trailing whitespace the alternative consumed after its
                // closing token.
                result.Location = new Location(_parsingSource, eventDeclarationValue.StartPos, eventDeclarationValue.EndPos);
                __GENERATED_PEG__Memeoize_Res__eventDeclaration__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___eventDeclaration__ < pos) {
                __GENERATED_PEG__MaxRollback___eventDeclaration__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Parses "explicit operator T" or "implicit operator T" into an identifier and a type
        /// pair: a keyword, S, the literal operator, S, and then anyType. Each failure branch sets
        /// End to -1 and updates MaxRollback on its own.
        /// </summary>
        private int __GENERATED_PEG__RULE__conversionOperatorDeclarator__(int pos, ref Nemerle.Builtins.Tuple<Identifier, Expr> result, string text)
        {
            Nemerle.Peg.NToken kindKeyword = new Nemerle.Peg.NToken();
            Nemerle.Peg.NToken operatorKeyword = new Nemerle.Peg.NToken();
            Expr operatorType = null;
            if (__GENERATED_PEG__Memeoize_Pos__conversionOperatorDeclarator__ == pos)
            {
                if (!(__GENERATED_PEG__Memeoize_End__conversionOperatorDeclarator__ < 0))
                    result = __GENERATED_PEG__Memeoize_Res__conversionOperatorDeclarator__;
                return __GENERATED_PEG__Memeoize_End__conversionOperatorDeclarator__;
            }
            __GENERATED_PEG__Memeoize_Pos__conversionOperatorDeclarator__ = pos;
            // Both keywords are eight characters long, so a single bound check on pos + 7 covers
            // either one. explicit is compared first and implicit second, and either match gives
            // pos + 8. For example, "implicit operator int" at 0 gives kindEnd 8.
            int kindEnd = (pos + 7 < text.Length) && text[pos] == 'e' && text[pos + 1] == 'x' && text[pos + 2] == 'p' && text[pos + 3] == 'l' && text[pos + 4] == 'i' && text[pos + 5] == 'c' && text[pos + 6] == 'i' && text[pos + 7] == 't' ? pos + 8 : (pos + 7 < text.Length) && text[pos] == 'i' && text[pos + 1] == 'm' && text[pos + 2] == 'p' && text[pos + 3] == 'l' && text[pos + 4] == 'i' && text[pos + 5] == 'c' && text[pos + 6] == 'i' && text[pos + 7] == 't' ? pos + 8 : -1;
            if (!(kindEnd < 0))
                kindKeyword = new Nemerle.Peg.NToken(pos, kindEnd);
            if (!(kindEnd < 0))
            {
                // S is required after the keyword. In the example it ends at 9, where operator
                // begins.
                int afterKindSpace = __GENERATED_PEG__RULE__S__(kindEnd, text);
                if (!(afterKindSpace < 0))
                {
                    // Compares the eight characters of operator starting at afterKindSpace. In the
                    // example, position 9 gives operatorEnd 17.
                    int operatorEnd = (afterKindSpace + 7 < text.Length) && text[afterKindSpace] == 'o' && text[afterKindSpace + 1] == 'p' && text[afterKindSpace + 2] == 'e' && text[afterKindSpace + 3] == 'r' && text[afterKindSpace + 4] == 'a' && text[afterKindSpace + 5] == 't' && text[afterKindSpace + 6] == 'o' && text[afterKindSpace + 7] == 'r' ? afterKindSpace + 8 : -1;
                    if (!(operatorEnd < 0))
                        operatorKeyword = new Nemerle.Peg.NToken(afterKindSpace, operatorEnd);
                    if (!(operatorEnd < 0))
                    {
                        // S is required between operator and the type.
                        int afterOperatorSpace = __GENERATED_PEG__RULE__S__(operatorEnd, text);
                        if (!(afterOperatorSpace < 0))
                        {
                            // The type's end is the rule's end. The cache is written only on this
                            // path, after all literals matched.
                            int end = __GENERATED_PEG__RULE__anyType__(afterOperatorSpace, ref operatorType, text);
                            __GENERATED_PEG__Memeoize_Pos__conversionOperatorDeclarator__ = pos;
                            __GENERATED_PEG__Memeoize_End__conversionOperatorDeclarator__ = end;
                            if (!(end < 0))
                            {
                                // The builder receives the kind keyword, the operator keyword and
                                // the type, and returns the pair that is cached.
                                result = conversionOperatorDeclarator(kindKeyword, operatorKeyword, operatorType);
                                __GENERATED_PEG__Memeoize_Res__conversionOperatorDeclarator__ = result;
                            }
                            else if (__GENERATED_PEG__MaxRollback___conversionOperatorDeclarator__ < pos) {
                                __GENERATED_PEG__MaxRollback___conversionOperatorDeclarator__ = pos;
                            }
                            return end;
                        }
                        else
                        {
                            // Each early failure writes End -1 for this pos directly, without
                            // calling the builder.
                            __GENERATED_PEG__Memeoize_Pos__conversionOperatorDeclarator__ = pos;
                            __GENERATED_PEG__Memeoize_End__conversionOperatorDeclarator__ = -1;
                            if (__GENERATED_PEG__MaxRollback___conversionOperatorDeclarator__ < pos) {
                                __GENERATED_PEG__MaxRollback___conversionOperatorDeclarator__ = pos;
                            }
                            return -1;
                        }
                    }
                    else
                    {
                        __GENERATED_PEG__Memeoize_Pos__conversionOperatorDeclarator__ = pos;
                        __GENERATED_PEG__Memeoize_End__conversionOperatorDeclarator__ = -1;
                        if (__GENERATED_PEG__MaxRollback___conversionOperatorDeclarator__ < pos) {
                            __GENERATED_PEG__MaxRollback___conversionOperatorDeclarator__ = pos;
                        }
                        return -1;
                    }
                }
                else
                {
                    __GENERATED_PEG__Memeoize_Pos__conversionOperatorDeclarator__ = pos;
                    __GENERATED_PEG__Memeoize_End__conversionOperatorDeclarator__ = -1;
                    if (__GENERATED_PEG__MaxRollback___conversionOperatorDeclarator__ < pos) {
                        __GENERATED_PEG__MaxRollback___conversionOperatorDeclarator__ = pos;
                    }
                    return -1;
                }
            }
            else
            {
                __GENERATED_PEG__Memeoize_Pos__conversionOperatorDeclarator__ = pos;
                __GENERATED_PEG__Memeoize_End__conversionOperatorDeclarator__ = -1;
                if (__GENERATED_PEG__MaxRollback___conversionOperatorDeclarator__ < pos) {
                    __GENERATED_PEG__MaxRollback___conversionOperatorDeclarator__ = pos;
                }
                return -1;
            }
        }

        /// <summary>
        /// Matches one overloadable operator token, taking the longest form available at pos, and
        /// then the S rule. The returned end includes what S consumed.
        /// </summary>
        private int __GENERATED_PEG__RULE__overloadableOperator__(int pos, ref Identifier result, string text)
        {
            Nemerle.Peg.NToken opToken = new Nemerle.Peg.NToken();
            if (__GENERATED_PEG__Memeoize_Pos__overloadableOperator__ == pos)
            {
                if (!(__GENERATED_PEG__Memeoize_End__overloadableOperator__ < 0))
                    result = __GENERATED_PEG__Memeoize_Res__overloadableOperator__;
                return __GENERATED_PEG__Memeoize_End__overloadableOperator__;
            }
            __GENERATED_PEG__Memeoize_Pos__overloadableOperator__ = pos;
            // The first character picks a branch, and two-character forms are preferred over
            // one-character forms. For example, "<<" or "<=" gives pos + 2, while a lone "<"
            // followed by a space gives pos + 1; "!=", "++", "--", ">=" and ">>" work the same
            // way. A lone "=" fails because only "==" is accepted. A 'f' or 't' matches only if
            // the whole word false or true follows. Any other character, or pos at the end of
            // text, gives -1.
            int opEnd = !(pos < text.Length) ? -1
                : text[pos] == '!' ? ((pos + 1 < text.Length) && text[pos + 1] == '=' ? pos + 2 : pos + 1)
                : text[pos] == '%' ? pos + 1
                : text[pos] == '&' ? pos + 1
                : text[pos] == '*' ? pos + 1
                : text[pos] == '+' ? ((pos + 1 < text.Length) && text[pos + 1] == '+' ? pos + 2 : pos + 1)
                : text[pos] == '-' ? ((pos + 1 < text.Length) && text[pos + 1] == '-' ? pos + 2 : pos + 1)
                : text[pos] == '/' ? pos + 1
                : text[pos] == '<' ? ((pos + 1 < text.Length) && (text[pos + 1] == '<' || text[pos + 1] == '=') ? pos + 2 : pos + 1)
                : text[pos] == '=' ? ((pos + 1 < text.Length) && text[pos + 1] == '=' ? pos + 2 : -1)
                : text[pos] == '>' ? ((pos + 1 < text.Length) && (text[pos + 1] == '=' || text[pos + 1] == '>') ? pos + 2 : pos + 1)
                : text[pos] == '^' ? pos + 1
                : text[pos] == 'f' ? ((pos + 4 < text.Length) && text[pos + 1] == 'a' && text[pos + 2] == 'l' && text[pos + 3] == 's' && text[pos + 4] == 'e' ? pos + 5 : -1)
                : text[pos] == 't' ? ((pos + 3 < text.Length) && text[pos + 1] == 'r' && text[pos + 2] == 'u' && text[pos + 3] == 'e' ? pos + 4 : -1)
                : text[pos] == '|' ? pos + 1
                : text[pos] == '~' ? pos + 1
                : -1;
            // The token spans only the operator characters, before S runs.
            if (!(opEnd < 0))
                opToken = new Nemerle.Peg.NToken(pos, opEnd);
            // S is required after the operator. For "+ (" at 0, opEnd is 1 and end is wherever S
            // stops.
            int end = opEnd < 0 ? -1 : __GENERATED_PEG__RULE__S__(opEnd, text);
            __GENERATED_PEG__Memeoize_Pos__overloadableOperator__ = pos;
            __GENERATED_PEG__Memeoize_End__overloadableOperator__ = end;
            if (!(end < 0))
            {
                result = overloadableOperator(opToken);
                // The location uses the token's own span, so it excludes the whitespace consumed
                // by S.
                result.Location = new Location(_parsingSource, opToken.StartPos, opToken.EndPos);
                __GENERATED_PEG__Memeoize_Res__overloadableOperator__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___overloadableOperator__ < pos) {
                __GENERATED_PEG__MaxRollback___overloadableOperator__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Parses "T operator op": a type, the literal operator at the type's end, S, and then an
        /// overloadable operator token. It returns the operator identifier together with the type.
        /// </summary>
        private int __GENERATED_PEG__RULE__overloadableOperatorDeclarator__(int pos, ref Nemerle.Builtins.Tuple<Identifier, Expr> result, string text)
        {
            Expr operatorType = null;
            Nemerle.Peg.NToken operatorKeyword = new Nemerle.Peg.NToken();
            Identifier operatorName = null;
            if (__GENERATED_PEG__Memeoize_Pos__overloadableOperatorDeclarator__ == pos)
            {
                if (!(__GENERATED_PEG__Memeoize_End__overloadableOperatorDeclarator__ < 0))
                    result = __GENERATED_PEG__Memeoize_Res__overloadableOperatorDeclarator__;
                return __GENERATED_PEG__Memeoize_End__overloadableOperatorDeclarator__;
            }
            __GENERATED_PEG__Memeoize_Pos__overloadableOperatorDeclarator__ = pos;
            // The type is parsed first, and everything after it depends on its end.
            int typeEnd = __GENERATED_PEG__RULE__anyType__(pos, ref operatorType, text);
            if (!(typeEnd < 0))
            {
                // The literal operator must start exactly at typeEnd. The input therefore matches
                // only where anyType's end already sits on the 'o'. The bound check on typeEnd + 7
                // keeps all eight reads inside text.
                int operatorEnd = (typeEnd + 7 < text.Length) && text[typeEnd] == 'o' && text[typeEnd + 1] == 'p' && text[typeEnd + 2] == 'e' && text[typeEnd + 3] == 'r' && text[typeEnd + 4] == 'a' && text[typeEnd + 5] == 't' && text[typeEnd + 6] == 'o' && text[typeEnd + 7] == 'r' ? typeEnd + 8 : -1;
                if (!(operatorEnd < 0))
                    operatorKeyword = new Nemerle.Peg.NToken(typeEnd, operatorEnd);
                if (!(operatorEnd < 0))
                {
                    // S is required between operator and the symbol.
                    int afterOperatorSpace = __GENERATED_PEG__RULE__S__(operatorEnd, text);
                    if (!(afterOperatorSpace < 0))
                    {
                        // The overloadable operator's end, including its trailing S, becomes this
                        // rule's end.
                        int end = __GENERATED_PEG__RULE__overloadableOperator__(afterOperatorSpace, ref operatorName, text);
                        __GENERATED_PEG__Memeoize_Pos__overloadableOperatorDeclarator__ = pos;
                        __GENERATED_PEG__Memeoize_End__overloadableOperatorDeclarator__ = end;
                        if (!(end < 0))
                        {
                            // The builder takes the type, the keyword token and the operator
                            // identifier, and the returned pair is cached.
                            result = overloadableOperatorDeclarator(operatorType, operatorKeyword, operatorName);
                            __GENERATED_PEG__Memeoize_Res__overloadableOperatorDeclarator__ = result;
                        }
                        else if (__GENERATED_PEG__MaxRollback___overloadableOperatorDeclarator__ < pos) {
                            __GENERATED_PEG__MaxRollback___overloadableOperatorDeclarator__ = pos;
                        }
                        return end;
                    }
                    else
                    {
                        // Like each early failure below, this sets End to -1 for pos and may raise
                        // MaxRollback, without calling the builder.
                        __GENERATED_PEG__Memeoize_Pos__overloadableOperatorDeclarator__ = pos;
                        __GENERATED_PEG__Memeoize_End__overloadableOperatorDeclarator__ = -1;
                        if (__GENERATED_PEG__MaxRollback___overloadableOperatorDeclarator__ < pos) {
                            __GENERATED_PEG__MaxRollback___overloadableOperatorDeclarator__ = pos;
                        }
                        return -1;
                    }
                }
                else
                {
                    __GENERATED_PEG__Memeoize_Pos__overloadableOperatorDeclarator__ = pos;
                    __GENERATED_PEG__Memeoize_End__overloadableOperatorDeclarator__ = -1;
                    if (__GENERATED_PEG__MaxRollback___overloadableOperatorDeclarator__ < pos) {
                        __GENERATED_PEG__MaxRollback___overloadableOperatorDeclarator__ = pos;
                    }
                    return -1;
                }
            }
            else
            {
                __GENERATED_PEG__Memeoize_Pos__overloadableOperatorDeclarator__ = pos;
                __GENERATED_PEG__Memeoize_End__overloadableOperatorDeclarator__ = -1;
                if (__GENERATED_PEG__MaxRollback___overloadableOperatorDeclarator__ < pos) {
                    __GENERATED_PEG__MaxRollback___overloadableOperatorDeclarator__ = pos;
                }
                return -1;
            }
        }
    }
}
