/*
 * Recognises C# base-type lists and type member declarations (methods, properties, fields,
 * constants, constructors and constructor initializers) as parsing rules over a source string.
 * Each rule returns the position just after its match, or a negative value on failure. Each rule
 * passes one end position through a fixed sequence of sub-rule calls and character or keyword
 * checks, and stops at the first negative result. Optional pieces are wrapped in option values. On
 * success the captured tokens and subtrees go to a method named like the rule, and member rules
 * also set a Location that starts at the rule's start position. Each rule keeps a one-entry cache
 * of its last start position, end and result, and a MaxRollback field that is raised to the start
 * of failing attempts.
 */
namespace CSharpParser
{
    using System.Collections.Generic;
    using Nemerle.Core;
    using Nemerle.Peg;

    public partial class Parser
    {
        #region Type

        /// <summary>
        /// Matches ':' and one required type, then zero or more comma-and-type pairs. A result is
        /// built only when the colon and the first type both match.
        /// </summary>
        private int __GENERATED_PEG__RULE__typeBase__(int pos, ref list<Expr> result, string text)
        {
            // Cache hit: if the last call started at this same pos, the stored end is returned
            // without reparsing. The result is overwritten only when that stored end is
            // non-negative, so a cached failure leaves the caller's result variable untouched.
            if (__GENERATED_PEG__Memeoize_Pos__typeBase__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__typeBase__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__typeBase__;
                return __GENERATED_PEG__Memeoize_End__typeBase__;
            }
            // The position is recorded before any sub-rule runs, so a nested call to this rule at
            // the same pos takes the cached branch above.
            __GENERATED_PEG__Memeoize_Pos__typeBase__ = pos;

            NToken colon = default(NToken);
            Expr firstType = null;
            List<Nemerle.Builtins.Tuple<NToken, Expr>> otherTypes = null;

            // Literal check: a ':' at pos gives end = pos + 1 (for example pos 7 gives 8). A pos
            // past the text or any other character gives -1, and every later step runs only while
            // end stays non-negative.
            int end = pos < text.Length && text[pos] == ':' ? pos + 1 : -1;
            if (end >= 0)
            {
                colon = new NToken(pos, end);
                // The s rule's return value replaces end, so a failure there fails the whole rule.
                end = __GENERATED_PEG__RULE__s__(end, text);
            }
            if (end >= 0)
                end = __GENERATED_PEG__RULE__anyType__(end, ref firstType, text);
            if (end >= 0)
            {
                // The list is created only after a first type has matched. It stays empty when no
                // comma follows that type.
                otherTypes = new List<Nemerle.Builtins.Tuple<NToken, Expr>>();
                NToken comma = default(NToken);
                Expr otherType = null;
                while (true)
                {
                    // Each pass tries a comma, the s rule and a type, starting from end. The
                    // attempt works in next, so end changes only after a complete pair has
                    // matched.
                    int next = end < text.Length && text[end] == ',' ? end + 1 : -1;
                    if (next >= 0)
                    {
                        comma = new NToken(end, next);
                        next = __GENERATED_PEG__RULE__s__(next, text);
                    }
                    if (next >= 0)
                        next = __GENERATED_PEG__RULE__anyType__(next, ref otherType, text);
                    // The loop stops at the first piece that fails. A trailing comma with no type
                    // after it is therefore left unconsumed, and end keeps the position after the
                    // last complete type.
                    if (next < 0)
                        break;
                    // comma and otherType are reused across passes, so each tuple captures their
                    // values from the current pass.
                    otherTypes.Add(new Nemerle.Builtins.Tuple<NToken, Expr>(comma, otherType));
                    end = next;
                }
            }

            // The final end is stored in the cache. A failure stores the negative value, so a
            // later call at the same pos fails at once without reparsing.
            __GENERATED_PEG__Memeoize_Pos__typeBase__ = pos;
            __GENERATED_PEG__Memeoize_End__typeBase__ = end;
            if (end >= 0)
            {
                // typeBase receives the colon token, the first type and the remaining pairs in
                // source order.
                result = typeBase(colon, firstType, otherTypes);
                __GENERATED_PEG__Memeoize_Res__typeBase__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___typeBase__ < pos)
            {
                // Only grows: it holds the largest start position at which this rule failed during
                // a real attempt. Cache hits return before reaching this point and never update
                // it.
                __GENERATED_PEG__MaxRollback___typeBase__ = pos;
            }
            return end;
        }

        #endregion

        #region Members

        /// <summary>
        /// Sequence: optional attributes, optional modifiers, return type, name, optional type
        /// parameter list, '(' and s, optional formal parameters, ')' and s, optional constraint
        /// clauses, then the body. Only the return type, name, both parentheses and the body are
        /// required.
        /// </summary>
        private int __GENERATED_PEG__RULE__methodDeclaration__(int pos, ref TypeMember result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__methodDeclaration__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__methodDeclaration__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__methodDeclaration__;
                return __GENERATED_PEG__Memeoize_End__methodDeclaration__;
            }
            __GENERATED_PEG__Memeoize_Pos__methodDeclaration__ = pos;

            option<list<CustomAttribute>> attributesOpt;
            option<list<Modifier>> modifiersOpt;
            Expr returnType = null;
            Expr name = null;
            option<list<TypeParameter>> typeParametersOpt = null;
            NToken openParen = default(NToken);
            option<list<FormalParameter>> parametersOpt = null;
            NToken closeParen = default(NToken);
            option<list<TypeParameterConstraintClause>> constraintsOpt = null;
            Statement body = null;
            int next;

            list<CustomAttribute> attributeList = null;
            // The attributes rule writes straight into end, so a miss needs the reset to pos in
            // the else branch.
            int end = __GENERATED_PEG__RULE__attributes__(pos, ref attributeList, text);
            if (end >= 0)
            {
                attributesOpt = new option<list<CustomAttribute>>.Some(attributeList);
            }
            else
            {
                attributesOpt = option<list<CustomAttribute>>.None._N_constant_object;
                // end is negative here. Setting it back to pos lets modifiers be tried at the
                // start, because missing attributes do not fail the declaration.
                end = pos;
            }

            list<Modifier> modifierList = null;
            // Modifiers are parsed into next, so a miss leaves end where the attributes (or pos)
            // left it.
            next = __GENERATED_PEG__RULE__modifiers__(end, ref modifierList, text);
            if (next >= 0)
            {
                modifiersOpt = new option<list<Modifier>>.Some(modifierList);
                end = next;
            }
            else
            {
                // A missing modifier list is recorded as the shared None value rather than null.
                modifiersOpt = option<list<Modifier>>.None._N_constant_object;
            }

            // From here on the return type is required, and end carries any failure forward
            // through the guarded steps that follow.
            end = __GENERATED_PEG__RULE__anyType__(end, ref returnType, text);
            if (end >= 0)
                end = __GENERATED_PEG__RULE__typeMemberIdentifier__(end, ref name, text);
            if (end >= 0)
            {
                list<TypeParameter> typeParameterList = null;
                // Type parameters are optional. On a miss end stays right after the name and the
                // '(' check runs there.
                next = __GENERATED_PEG__RULE__typeParameterList__(end, ref typeParameterList, text);
                if (next >= 0)
                {
                    typeParametersOpt = new option<list<TypeParameter>>.Some(typeParameterList);
                    end = next;
                }
                else
                {
                    typeParametersOpt = option<list<TypeParameter>>.None._N_constant_object;
                }
            }
            if (end >= 0)
            {
                // next is copied into end whether or not '(' matched, so a missing parenthesis
                // fails the rule. For example, end 12 with '(' at index 12 gives 13.
                next = end < text.Length && text[end] == '(' ? end + 1 : -1;
                if (next >= 0)
                    openParen = new NToken(end, next);
                end = next;
            }
            if (end >= 0)
                end = __GENERATED_PEG__RULE__s__(end, text);
            if (end >= 0)
            {
                list<FormalParameter> parameterList = null;
                // The formal parameter list is optional. With empty parentheses it misses,
                // parametersOpt becomes None and the ')' check runs at the same end.
                next = __GENERATED_PEG__RULE__formalParameterList__(end, ref parameterList, text);
                if (next >= 0)
                {
                    parametersOpt = new option<list<FormalParameter>>.Some(parameterList);
                    end = next;
                }
                else
                {
                    parametersOpt = option<list<FormalParameter>>.None._N_constant_object;
                }
            }
            if (end >= 0)
            {
                // ')' is required in the same way as '('. closeParen keeps its span for the
                // builder.
                next = end < text.Length && text[end] == ')' ? end + 1 : -1;
                if (next >= 0)
                    closeParen = new NToken(end, next);
                end = next;
            }
            if (end >= 0)
                end = __GENERATED_PEG__RULE__s__(end, text);
            if (end >= 0)
            {
                list<TypeParameterConstraintClause> constraintList = null;
                // Constraint clauses are tried only after ')' and the s rule have both matched.
                next = __GENERATED_PEG__RULE__typeParameterConstraintsClauses__(end, ref constraintList, text);
                if (next >= 0)
                {
                    constraintsOpt = new option<list<TypeParameterConstraintClause>>.Some(constraintList);
                    end = next;
                }
                else
                {
                    constraintsOpt = option<list<TypeParameterConstraintClause>>.None._N_constant_object;
                }
            }
            if (end >= 0)
                end = __GENERATED_PEG__RULE__methodBody__(end, ref body, text);

            __GENERATED_PEG__Memeoize_Pos__methodDeclaration__ = pos;
            __GENERATED_PEG__Memeoize_End__methodDeclaration__ = end;
            if (end >= 0)
            {
                result = methodDeclaration(attributesOpt, modifiersOpt, returnType, name, typeParametersOpt, openParen, parametersOpt, closeParen, constraintsOpt, body);
                // The span runs from pos, so leading attributes and modifiers are included. It
                // ends at body.EndPos rather than at the returned end.
                result.Location = new Location(_parsingSource, pos, body.EndPos);
                __GENERATED_PEG__Memeoize_Res__methodDeclaration__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___methodDeclaration__ < pos)
            {
                // Tracks the furthest failing start position for method declarations, in the same
                // way as for the base-type list.
                __GENERATED_PEG__MaxRollback___methodDeclaration__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Sequence: optional attributes, optional modifiers, type, name, '{', s, accessor
        /// declarations, '}', s. There are no type parameters or parentheses, so the '{' must come
        /// straight after whatever the name rule consumed.
        /// </summary>
        private int __GENERATED_PEG__RULE__propertyDeclaration__(int pos, ref TypeMember result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__propertyDeclaration__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__propertyDeclaration__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__propertyDeclaration__;
                return __GENERATED_PEG__Memeoize_End__propertyDeclaration__;
            }
            __GENERATED_PEG__Memeoize_Pos__propertyDeclaration__ = pos;

            option<list<CustomAttribute>> attributesOpt;
            option<list<Modifier>> modifiersOpt;
            Expr propertyType = null;
            Expr name = null;
            NToken openBrace = default(NToken);
            // The pair of PropertyAccessor values is filled as a unit by accessorDeclarations.
            Nemerle.Builtins.Tuple<PropertyAccessor, PropertyAccessor> accessors = default(Nemerle.Builtins.Tuple<PropertyAccessor, PropertyAccessor>);
            NToken closeBrace = default(NToken);
            int next;

            list<CustomAttribute> attributeList = null;
            int end = __GENERATED_PEG__RULE__attributes__(pos, ref attributeList, text);
            if (end >= 0)
            {
                attributesOpt = new option<list<CustomAttribute>>.Some(attributeList);
            }
            else
            {
                attributesOpt = option<list<CustomAttribute>>.None._N_constant_object;
                // Same reset as in the method rule: a failed attributes match must not leave end
                // negative.
                end = pos;
            }

            list<Modifier> modifierList = null;
            next = __GENERATED_PEG__RULE__modifiers__(end, ref modifierList, text);
            if (next >= 0)
            {
                modifiersOpt = new option<list<Modifier>>.Some(modifierList);
                end = next;
            }
            else
            {
                modifiersOpt = option<list<Modifier>>.None._N_constant_object;
            }

            end = __GENERATED_PEG__RULE__anyType__(end, ref propertyType, text);
            if (end >= 0)
                end = __GENERATED_PEG__RULE__typeMemberIdentifier__(end, ref name, text);
            if (end >= 0)
            {
                // '{' is required. next is copied into end, so any other character, or the end of
                // text, fails the rule.
                next = end < text.Length && text[end] == '{' ? end + 1 : -1;
                if (next >= 0)
                    openBrace = new NToken(end, next);
                end = next;
            }
            if (end >= 0)
                end = __GENERATED_PEG__RULE__s__(end, text);
            if (end >= 0)
                end = __GENERATED_PEG__RULE__accessorDeclarations__(end, ref accessors, text);
            if (end >= 0)
            {
                // '}' closes the property, and its token end becomes the end of the Location.
                next = end < text.Length && text[end] == '}' ? end + 1 : -1;
                if (next >= 0)
                    closeBrace = new NToken(end, next);
                end = next;
            }
            if (end >= 0)
                end = __GENERATED_PEG__RULE__s__(end, text);

            __GENERATED_PEG__Memeoize_Pos__propertyDeclaration__ = pos;
            __GENERATED_PEG__Memeoize_End__propertyDeclaration__ = end;
            if (end >= 0)
            {
                result = propertyDeclaration(attributesOpt, modifiersOpt, propertyType, name, openBrace, accessors, closeBrace);
                // The span is from pos to closeBrace.EndPos. For example, pos 40 with '}' at index
                // 88 gives a Location from 40 to 89.
                result.Location = new Location(_parsingSource, pos, closeBrace.EndPos);
                __GENERATED_PEG__Memeoize_Res__propertyDeclaration__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___propertyDeclaration__ < pos)
            {
                __GENERATED_PEG__MaxRollback___propertyDeclaration__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Sequence: optional attributes, optional modifiers, type, variable declarators,
        /// semicolon. Each declarator is a VToken holding an Identifier and a VariableInitializer.
        /// </summary>
        private int __GENERATED_PEG__RULE__fieldDeclaration__(int pos, ref TypeMember result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__fieldDeclaration__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__fieldDeclaration__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__fieldDeclaration__;
                return __GENERATED_PEG__Memeoize_End__fieldDeclaration__;
            }
            __GENERATED_PEG__Memeoize_Pos__fieldDeclaration__ = pos;

            option<list<CustomAttribute>> attributesOpt;
            option<list<Modifier>> modifiersOpt;
            Expr fieldType = null;
            list<VToken<Nemerle.Builtins.Tuple<Identifier, VariableInitializer>>> declarators = null;
            NToken semicolonToken = default(NToken);

            list<CustomAttribute> attributeList = null;
            int end = __GENERATED_PEG__RULE__attributes__(pos, ref attributeList, text);
            if (end >= 0)
            {
                attributesOpt = new option<list<CustomAttribute>>.Some(attributeList);
            }
            else
            {
                attributesOpt = option<list<CustomAttribute>>.None._N_constant_object;
                // The reset lets modifiers and the type be tried from the original pos when no
                // attributes are present.
                end = pos;
            }

            list<Modifier> modifierList = null;
            // Unlike in the other member rules, next is declared here, where it is first used.
            int next = __GENERATED_PEG__RULE__modifiers__(end, ref modifierList, text);
            if (next >= 0)
            {
                modifiersOpt = new option<list<Modifier>>.Some(modifierList);
                end = next;
            }
            else
            {
                modifiersOpt = option<list<Modifier>>.None._N_constant_object;
            }

            end = __GENERATED_PEG__RULE__anyType__(end, ref fieldType, text);
            if (end >= 0)
                end = __GENERATED_PEG__RULE__variableDeclarators__(end, ref declarators, text);
            if (end >= 0)
                end = __GENERATED_PEG__RULE__semicolon__(end, ref semicolonToken, text);

            __GENERATED_PEG__Memeoize_Pos__fieldDeclaration__ = pos;
            __GENERATED_PEG__Memeoize_End__fieldDeclaration__ = end;
            if (end >= 0)
            {
                result = fieldDeclaration(attributesOpt, modifiersOpt, fieldType, declarators, semicolonToken);
                // The Location ends at the semicolon token's EndPos rather than at the returned
                // end.
                result.Location = new Location(_parsingSource, pos, semicolonToken.EndPos);
                __GENERATED_PEG__Memeoize_Res__fieldDeclaration__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___fieldDeclaration__ < pos)
            {
                __GENERATED_PEG__MaxRollback___fieldDeclaration__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Like the field rule, but the keyword "const" must follow the modifiers and the S rule
        /// must follow the keyword. Declarators pair each Identifier with an Expr instead of a
        /// VariableInitializer.
        /// </summary>
        private int __GENERATED_PEG__RULE__constantDeclaration__(int pos, ref TypeMember result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__constantDeclaration__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__constantDeclaration__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__constantDeclaration__;
                return __GENERATED_PEG__Memeoize_End__constantDeclaration__;
            }
            __GENERATED_PEG__Memeoize_Pos__constantDeclaration__ = pos;

            option<list<CustomAttribute>> attributesOpt;
            option<list<Modifier>> modifiersOpt;
            NToken constKeyword = default(NToken);
            Expr constantType = null;
            list<VToken<Nemerle.Builtins.Tuple<Identifier, Expr>>> declarators = null;
            NToken semicolonToken = default(NToken);
            int next;

            list<CustomAttribute> attributeList = null;
            int end = __GENERATED_PEG__RULE__attributes__(pos, ref attributeList, text);
            if (end >= 0)
            {
                attributesOpt = new option<list<CustomAttribute>>.Some(attributeList);
            }
            else
            {
                attributesOpt = option<list<CustomAttribute>>.None._N_constant_object;
                end = pos;
            }

            list<Modifier> modifierList = null;
            next = __GENERATED_PEG__RULE__modifiers__(end, ref modifierList, text);
            if (next >= 0)
            {
                modifiersOpt = new option<list<Modifier>>.Some(modifierList);
                end = next;
            }
            else
            {
                modifiersOpt = option<list<Modifier>>.None._N_constant_object;
            }

            // Ordinal comparison of five characters at end. The guard end + 4 < text.Length
            // requires the text to have more than end + 4 characters; for example end 10 needs a
            // length of at least 15 and gives next 15.
            next = end + 4 < text.Length && string.CompareOrdinal(text, end, "const", 0, 5) == 0 ? end + 5 : -1;
            if (next >= 0)
                constKeyword = new NToken(end, next);
            // Copied unconditionally, so a missing keyword makes end negative and skips every
            // remaining step.
            end = next;
            if (end >= 0)
                end = __GENERATED_PEG__RULE__S__(end, text);
            if (end >= 0)
                end = __GENERATED_PEG__RULE__anyType__(end, ref constantType, text);
            // The constant declarators are required, and each pairs an Identifier with an Expr.
            if (end >= 0)
                end = __GENERATED_PEG__RULE__constantDeclarators__(end, ref declarators, text);
            if (end >= 0)
                end = __GENERATED_PEG__RULE__semicolon__(end, ref semicolonToken, text);

            __GENERATED_PEG__Memeoize_Pos__constantDeclaration__ = pos;
            __GENERATED_PEG__Memeoize_End__constantDeclaration__ = end;
            if (end >= 0)
            {
                // constKeyword carries the keyword's span into the builder together with the other
                // captured parts.
                result = constantDeclaration(attributesOpt, modifiersOpt, constKeyword, constantType, declarators, semicolonToken);
                result.Location = new Location(_parsingSource, pos, semicolonToken.EndPos);
                __GENERATED_PEG__Memeoize_Res__constantDeclaration__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___constantDeclaration__ < pos)
            {
                __GENERATED_PEG__MaxRollback___constantDeclaration__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Sequence: ':', s, "base" or "this", S, '(', s, optional arguments, ')', s. The colon
        /// must be at pos itself, since no rule runs before it.
        /// </summary>
        private int __GENERATED_PEG__RULE__constructorInitializer__(int pos, ref ConstructorInitializer result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__constructorInitializer__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__constructorInitializer__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__constructorInitializer__;
                return __GENERATED_PEG__Memeoize_End__constructorInitializer__;
            }
            __GENERATED_PEG__Memeoize_Pos__constructorInitializer__ = pos;

            NToken colon = default(NToken);
            NToken initializerType = default(NToken);
            NToken openParen = default(NToken);
            option<list<FunctionArgument>> argumentsOpt = null;
            NToken closeParen = default(NToken);
            int next;

            int end = pos < text.Length && text[pos] == ':' ? pos + 1 : -1;
            if (end >= 0)
            {
                colon = new NToken(pos, end);
                end = __GENERATED_PEG__RULE__s__(end, text);
            }
            if (end >= 0)
            {
                // "base" is tried before "this". Both are four characters, so a match gives end +
                // 4; for example end 20 needs a length of at least 24 and gives 24.
                if (end + 3 < text.Length && string.CompareOrdinal(text, end, "base", 0, 4) == 0)
                    next = end + 4;
                else if (end + 3 < text.Length && string.CompareOrdinal(text, end, "this", 0, 4) == 0)
                    next = end + 4;
                else
                    next = -1;
                if (next >= 0)
                    initializerType = new NToken(end, next);
                end = next;
            }
            if (end >= 0)
                end = __GENERATED_PEG__RULE__S__(end, text);
            if (end >= 0)
            {
                next = end < text.Length && text[end] == '(' ? end + 1 : -1;
                if (next >= 0)
                    openParen = new NToken(end, next);
                end = next;
            }
            if (end >= 0)
                end = __GENERATED_PEG__RULE__s__(end, text);
            if (end >= 0)
            {
                list<FunctionArgument> argumentList = null;
                // The argument list is optional. When it misses, the ')' check runs right after
                // the s rule that follows '('.
                next = __GENERATED_PEG__RULE__argumentList__(end, ref argumentList, text);
                if (next >= 0)
                {
                    argumentsOpt = new option<list<FunctionArgument>>.Some(argumentList);
                    end = next;
                }
                else
                {
                    argumentsOpt = option<list<FunctionArgument>>.None._N_constant_object;
                }
            }
            if (end >= 0)
            {
                next = end < text.Length && text[end] == ')' ? end + 1 : -1;
                if (next >= 0)
                    closeParen = new NToken(end, next);
                end = next;
            }
            if (end >= 0)
                end = __GENERATED_PEG__RULE__s__(end, text);

            __GENERATED_PEG__Memeoize_Pos__constructorInitializer__ = pos;
            __GENERATED_PEG__Memeoize_End__constructorInitializer__ = end;
            if (end >= 0)
            {
                result = constructorInitializer(colon, initializerType, openParen, argumentsOpt, closeParen);
                // colon.StartPos equals pos, because the colon is matched at pos. The span ends at
                // closeParen.EndPos, so the trailing s match is excluded.
                result.Location = new Location(_parsingSource, colon.StartPos, closeParen.EndPos);
                __GENERATED_PEG__Memeoize_Res__constructorInitializer__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___constructorInitializer__ < pos)
            {
                // Failed attempts at a later start raise this position in the same way as in the
                // other rules.
                __GENERATED_PEG__MaxRollback___constructorInitializer__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Sequence: optional attributes, optional modifiers, identifier, '(', s, optional formal
        /// parameters, ')', s, optional constructor initializer, then the body. No return type is
        /// parsed before the name.
        /// </summary>
        private int __GENERATED_PEG__RULE__constructorDeclaration__(int pos, ref TypeMember result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__constructorDeclaration__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__constructorDeclaration__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__constructorDeclaration__;
                return __GENERATED_PEG__Memeoize_End__constructorDeclaration__;
            }
            __GENERATED_PEG__Memeoize_Pos__constructorDeclaration__ = pos;

            option<list<CustomAttribute>> attributesOpt;
            option<list<Modifier>> modifiersOpt;
            Identifier name = null;
            NToken openParen = default(NToken);
            option<list<FormalParameter>> parametersOpt = null;
            NToken closeParen = default(NToken);
            option<ConstructorInitializer> initializerOpt = null;
            Statement body = null;
            int next;

            list<CustomAttribute> attributeList = null;
            int end = __GENERATED_PEG__RULE__attributes__(pos, ref attributeList, text);
            if (end >= 0)
            {
                attributesOpt = new option<list<CustomAttribute>>.Some(attributeList);
            }
            else
            {
                attributesOpt = option<list<CustomAttribute>>.None._N_constant_object;
                // With no attributes present, end restarts at pos so the modifiers and the
                // identifier can still match.
                end = pos;
            }

            list<Modifier> modifierList = null;
            next = __GENERATED_PEG__RULE__modifiers__(end, ref modifierList, text);
            if (next >= 0)
            {
                modifiersOpt = new option<list<Modifier>>.Some(modifierList);
                end = next;
            }
            else
            {
                modifiersOpt = option<list<Modifier>>.None._N_constant_object;
            }

            // The name comes from the identifier rule as an Identifier, whereas method and
            // property names come from typeMemberIdentifier as an Expr.
            end = __GENERATED_PEG__RULE__identifier__(end, ref name, text);
            if (end >= 0)
            {
                // '(' must directly follow what the identifier rule consumed, otherwise end
                // becomes negative.
                next = end < text.Length && text[end] == '(' ? end + 1 : -1;
                if (next >= 0)
                    openParen = new NToken(end, next);
                end = next;
            }
            if (end >= 0)
                end = __GENERATED_PEG__RULE__s__(end, text);
            if (end >= 0)
            {
                list<FormalParameter> parameterList = null;
                // Formal parameters are optional, as in the method rule.
                next = __GENERATED_PEG__RULE__formalParameterList__(end, ref parameterList, text);
                if (next >= 0)
                {
                    parametersOpt = new option<list<FormalParameter>>.Some(parameterList);
                    end = next;
                }
                else
                {
                    parametersOpt = option<list<FormalParameter>>.None._N_constant_object;
                }
            }
            if (end >= 0)
            {
                // The closing parenthesis is required, and its token goes to the builder.
                next = end < text.Length && text[end] == ')' ? end + 1 : -1;
                if (next >= 0)
                    closeParen = new NToken(end, next);
                end = next;
            }
            if (end >= 0)
                end = __GENERATED_PEG__RULE__s__(end, text);
            if (end >= 0)
            {
                ConstructorInitializer initializer = null;
                // The initializer rule has its own cache and rollback tracking. When it misses,
                // end stays after ')' and s, and the body is tried there.
                next = __GENERATED_PEG__RULE__constructorInitializer__(end, ref initializer, text);
                if (next >= 0)
                {
                    initializerOpt = new option<ConstructorInitializer>.Some(initializer);
                    end = next;
                }
                else
                {
                    initializerOpt = option<ConstructorInitializer>.None._N_constant_object;
                }
            }
            if (end >= 0)
                end = __GENERATED_PEG__RULE__methodBody__(end, ref body, text);

            __GENERATED_PEG__Memeoize_Pos__constructorDeclaration__ = pos;
            __GENERATED_PEG__Memeoize_End__constructorDeclaration__ = end;
            if (end >= 0)
            {
                result = constructorDeclaration(attributesOpt, modifiersOpt, name, openParen, parametersOpt, closeParen, initializerOpt, body);
                // The span starts at pos, so leading attributes and modifiers are included, and it
                // ends at body.EndPos.
                result.Location = new Location(_parsingSource, pos, body.EndPos);
                __GENERATED_PEG__Memeoize_Res__constructorDeclaration__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___constructorDeclaration__ < pos)
            {
                __GENERATED_PEG__MaxRollback___constructorDeclaration__ = pos;
            }
            return end;
        }

        #endregion
    }
}
