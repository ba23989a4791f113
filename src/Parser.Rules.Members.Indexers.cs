/*
 * Parses C# type members. Each rule method takes a start position in text and returns the position
 * after what it matched, or a negative number on failure. It passes the built node out through its
 * ref parameter. typeMemberDeclaration tries the member kinds in a fixed order from one position,
 * reaching indexerDeclaration, destructorDeclaration, nestedTypeDeclaration and
 * fixedSizeBufferDeclaration, which in turn use methodBody and the fixedSizeBufferDeclarator
 * rules. Every rule keeps a one-entry cache of its last start position, end position and result in
 * Parser fields, and on failure raises its MaxRollback field to the start position if that is
 * larger.
 */
namespace CSharpParser
{
    using System.Collections.Generic;
    using Nemerle.Builtins;
    using Nemerle.Core;
    using Nemerle.Peg;

    public partial class Parser
    {
        /// <summary>
        /// Matches optional attributes and modifiers, a type, an optional `Identifier.` prefix, the
        /// keyword this, a bracketed optional parameter list and a braced accessor block, in that
        /// order. Each step runs only while newPos is non-negative, so the first required step that
        /// fails leaves -1 and every later step is skipped.
        /// </summary>
        private int __GENERATED_PEG__RULE__indexerDeclaration__(int pos, ref TypeMember result, string text)
        {
            // Cache hit: the last call of this rule started at the same pos, so its stored end is
            // returned without parsing again, even when that end is negative. The stored result is
            // copied out only when that end marks success.
            if (__GENERATED_PEG__Memeoize_Pos__indexerDeclaration__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__indexerDeclaration__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__indexerDeclaration__;

                return __GENERATED_PEG__Memeoize_End__indexerDeclaration__;
            }

            __GENERATED_PEG__Memeoize_Pos__indexerDeclaration__ = pos;

            // Each piece starts empty and is filled only when its step matches. After a failure
            // the remaining defaults are never read, because the builder runs only on success.
            option<list<CustomAttribute>> attributes = null;
            option<list<Modifier>> modifiers = null;
            Expr memberType = null;
            option<Tuple<Expr, NToken>> interfaceType = null;
            NToken thisToken = default(NToken);
            NToken openBracket = default(NToken);
            option<list<FormalParameter>> parameters = null;
            NToken closeBracket = default(NToken);
            NToken openBrace = default(NToken);
            Tuple<PropertyAccessor, PropertyAccessor> accessors = default(Tuple<PropertyAccessor, PropertyAccessor>);
            NToken closeBrace = default(NToken);

            list<CustomAttribute> attributeList = null;
            // Attributes are optional: a failed match sets None and rewinds newPos to pos, so the
            // sequence goes on from the start.
            int newPos = __GENERATED_PEG__RULE__attributes__(pos, ref attributeList, text);
            if (newPos >= 0)
            {
                attributes = new option<list<CustomAttribute>>.Some(attributeList);
            }
            else
            {
                attributes = option<list<CustomAttribute>>.None._N_constant_object;
                newPos = pos;
            }

            if (newPos >= 0)
            {
                list<Modifier> modifierList = null;
                // Modifiers are tried into a separate position, so a failed match keeps newPos
                // where attributes left it instead of making it negative.
                int modifiersPos = __GENERATED_PEG__RULE__modifiers__(newPos, ref modifierList, text);
                if (modifiersPos >= 0)
                {
                    modifiers = new option<list<Modifier>>.Some(modifierList);
                    newPos = modifiersPos;
                }
                else
                {
                    modifiers = option<list<Modifier>>.None._N_constant_object;
                }
            }

            if (newPos >= 0)
                newPos = __GENERATED_PEG__RULE__anyType__(newPos, ref memberType, text);

            if (newPos >= 0)
            {
                Expr memberIdentifier = null;
                NToken dot = default(NToken);
                // The interface prefix is all or nothing: the identifier must be followed at once
                // by a '.', otherwise interfacePos becomes -1. In that case the option is None and
                // newPos stays where the type ended, so whatever the identifier rule consumed is
                // given back for the this check.
                int interfacePos = __GENERATED_PEG__RULE__typeMemberIdentifier__(newPos, ref memberIdentifier, text);
                if (interfacePos >= 0)
                {
                    if (interfacePos < text.Length && text[interfacePos] == '.')
                    {
                        dot = new NToken(interfacePos, interfacePos + 1);
                        // The s rule runs after the dot, as it does after every punctuation token
                        // here; if it fails, the prefix also becomes None.
                        interfacePos = __GENERATED_PEG__RULE__s__(interfacePos + 1, text);
                    }
                    else
                    {
                        interfacePos = -1;
                    }
                }

                if (interfacePos >= 0)
                {
                    // The pair keeps the identifier node and the dot token, so for `IList.this`
                    // the second item spans only the '.' character.
                    interfaceType = new option<Tuple<Expr, NToken>>.Some(new Tuple<Expr, NToken>(memberIdentifier, dot));
                    newPos = interfacePos;
                }
                else
                {
                    interfaceType = option<Tuple<Expr, NToken>>.None._N_constant_object;
                }
            }

            if (newPos >= 0)
            {
                // Literal keyword check: the bound newPos + 3 < text.Length makes all four indexes
                // valid. For this at 20 the token spans 20 to 24, and the S rule, used after
                // keywords as for fixed below, continues from 24.
                if (newPos + 3 < text.Length && text[newPos] == 't' && text[newPos + 1] == 'h' && text[newPos + 2] == 'i' && text[newPos + 3] == 's')
                {
                    thisToken = new NToken(newPos, newPos + 4);
                    newPos = __GENERATED_PEG__RULE__S__(newPos + 4, text);
                }
                else
                {
                    newPos = -1;
                }
            }

            if (newPos >= 0)
            {
                // Single-character tokens are end-exclusive spans: a '[' at 30 gives NToken(30,
                // 31), and the s rule continues from 31.
                if (newPos < text.Length && text[newPos] == '[')
                {
                    openBracket = new NToken(newPos, newPos + 1);
                    newPos = __GENERATED_PEG__RULE__s__(newPos + 1, text);
                }
                else
                {
                    newPos = -1;
                }
            }

            if (newPos >= 0)
            {
                list<FormalParameter> parameterList = null;
                // The parameter list is optional, so `this[]` still reaches the ']' check with
                // None. On failure newPos stays just past the whitespace after '['.
                int parametersPos = __GENERATED_PEG__RULE__formalParameterList__(newPos, ref parameterList, text);
                if (parametersPos >= 0)
                {
                    parameters = new option<list<FormalParameter>>.Some(parameterList);
                    newPos = parametersPos;
                }
                else
                {
                    parameters = option<list<FormalParameter>>.None._N_constant_object;
                }
            }

            if (newPos >= 0)
            {
                if (newPos < text.Length && text[newPos] == ']')
                {
                    closeBracket = new NToken(newPos, newPos + 1);
                    newPos = __GENERATED_PEG__RULE__s__(newPos + 1, text);
                }
                else
                {
                    newPos = -1;
                }
            }

            if (newPos >= 0)
            {
                if (newPos < text.Length && text[newPos] == '{')
                {
                    openBrace = new NToken(newPos, newPos + 1);
                    newPos = __GENERATED_PEG__RULE__s__(newPos + 1, text);
                }
                else
                {
                    newPos = -1;
                }
            }

            // The accessor block is required; a failure here makes the whole indexer fail even
            // though the brace matched.
            if (newPos >= 0)
                newPos = __GENERATED_PEG__RULE__accessorDeclarations__(newPos, ref accessors, text);

            if (newPos >= 0)
            {
                if (newPos < text.Length && text[newPos] == '}')
                {
                    closeBrace = new NToken(newPos, newPos + 1);
                    newPos = __GENERATED_PEG__RULE__s__(newPos + 1, text);
                }
                else
                {
                    newPos = -1;
                }
            }

            // Pos is written again after parsing because a nested call of this same rule at
            // another position would have moved the slot. Pairing Pos with End here keeps the
            // cache entry for this pos consistent.
            __GENERATED_PEG__Memeoize_Pos__indexerDeclaration__ = pos;
            __GENERATED_PEG__Memeoize_End__indexerDeclaration__ = newPos;

            // Only a success updates Memeoize_Res. On failure the old result stays, but the
            // negative End stored above keeps a cache hit from copying it out.
            if (newPos >= 0)
            {
                result = indexerDeclaration(attributes, modifiers, memberType, interfaceType, thisToken, openBracket, parameters, closeBracket, openBrace, accessors, closeBrace);
                // The span starts at pos, so it covers attributes and modifiers. It ends at the
                // closing brace's EndPos and leaves out whatever the s rule consumed after it. If
                // the brace is at 80 and s stops at 83, Location ends at 81 while 83 is returned.
                result.Location = new Nemerle.Peg.Location(_parsingSource, pos, closeBrace.EndPos);
                __GENERATED_PEG__Memeoize_Res__indexerDeclaration__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___indexerDeclaration__ < pos)
            {
                __GENERATED_PEG__MaxRollback___indexerDeclaration__ = pos;
            }

            return newPos;
        }

        /// <summary>
        /// Ordered choice between an empty statement and a block, using the same single-slot cache
        /// as the other rules.
        /// </summary>
        private int __GENERATED_PEG__RULE__methodBody__(int pos, ref Statement result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__methodBody__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__methodBody__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__methodBody__;

                return __GENERATED_PEG__Memeoize_End__methodBody__;
            }

            __GENERATED_PEG__Memeoize_Pos__methodBody__ = pos;

            Statement body = null;
            // block is tried from the same pos only when emptyStatement fails, so a body that
            // emptyStatement accepts never reaches the block rule.
            int newPos = __GENERATED_PEG__RULE__emptyStatement__(pos, ref body, text);
            if (newPos < 0)
                newPos = __GENERATED_PEG__RULE__block__(pos, ref body, text);

            __GENERATED_PEG__Memeoize_Pos__methodBody__ = pos;
            __GENERATED_PEG__Memeoize_End__methodBody__ = newPos;

            if (newPos >= 0)
            {
                result = methodBody(body);
                // The Location is copied from whichever body matched rather than from pos.
                result.Location = new Nemerle.Peg.Location(_parsingSource, body.StartPos, body.EndPos);
                __GENERATED_PEG__Memeoize_Res__methodBody__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___methodBody__ < pos)
            {
                __GENERATED_PEG__MaxRollback___methodBody__ = pos;
            }

            return newPos;
        }

        /// <summary>
        /// Matches optional attributes and modifiers, '~', an identifier, a parenthesized optional
        /// parameter list and a methodBody. The name is only parsed here and is not compared with
        /// any type name.
        /// </summary>
        private int __GENERATED_PEG__RULE__destructorDeclaration__(int pos, ref TypeMember result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__destructorDeclaration__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__destructorDeclaration__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__destructorDeclaration__;

                return __GENERATED_PEG__Memeoize_End__destructorDeclaration__;
            }

            __GENERATED_PEG__Memeoize_Pos__destructorDeclaration__ = pos;

            option<list<CustomAttribute>> attributes = null;
            option<list<Modifier>> modifiers = null;
            NToken tilde = default(NToken);
            Identifier name = null;
            NToken openParen = default(NToken);
            option<list<FormalParameter>> parameters = null;
            NToken closeParen = default(NToken);
            Statement body = null;

            list<CustomAttribute> attributeList = null;
            int newPos = __GENERATED_PEG__RULE__attributes__(pos, ref attributeList, text);
            if (newPos >= 0)
            {
                attributes = new option<list<CustomAttribute>>.Some(attributeList);
            }
            else
            {
                attributes = option<list<CustomAttribute>>.None._N_constant_object;
                // As in the indexer rule, missing attributes rewind newPos to pos, and the
                // modifiers below keep their own position.
                newPos = pos;
            }

            if (newPos >= 0)
            {
                list<Modifier> modifierList = null;
                int modifiersPos = __GENERATED_PEG__RULE__modifiers__(newPos, ref modifierList, text);
                if (modifiersPos >= 0)
                {
                    modifiers = new option<list<Modifier>>.Some(modifierList);
                    newPos = modifiersPos;
                }
                else
                {
                    modifiers = option<list<Modifier>>.None._N_constant_object;
                }
            }

            if (newPos >= 0)
            {
                // The '~' must come directly after the modifiers or the type. With no tilde the
                // rule fails before the identifier is tried.
                if (newPos < text.Length && text[newPos] == '~')
                {
                    tilde = new NToken(newPos, newPos + 1);
                    newPos = __GENERATED_PEG__RULE__s__(newPos + 1, text);
                }
                else
                {
                    newPos = -1;
                }
            }

            if (newPos >= 0)
                newPos = __GENERATED_PEG__RULE__identifier__(newPos, ref name, text);

            if (newPos >= 0)
            {
                if (newPos < text.Length && text[newPos] == '(')
                {
                    openParen = new NToken(newPos, newPos + 1);
                    newPos = __GENERATED_PEG__RULE__s__(newPos + 1, text);
                }
                else
                {
                    newPos = -1;
                }
            }

            if (newPos >= 0)
            {
                list<FormalParameter> parameterList = null;
                // The optional parameter list works as in the indexer: a failed match keeps newPos
                // just past the whitespace after '('.
                int parametersPos = __GENERATED_PEG__RULE__formalParameterList__(newPos, ref parameterList, text);
                if (parametersPos >= 0)
                {
                    parameters = new option<list<FormalParameter>>.Some(parameterList);
                    newPos = parametersPos;
                }
                else
                {
                    parameters = option<list<FormalParameter>>.None._N_constant_object;
                }
            }

            if (newPos >= 0)
            {
                if (newPos < text.Length && text[newPos] == ')')
                {
                    closeParen = new NToken(newPos, newPos + 1);
                    newPos = __GENERATED_PEG__RULE__s__(newPos + 1, text);
                }
                else
                {
                    newPos = -1;
                }
            }

            if (newPos >= 0)
                newPos = __GENERATED_PEG__RULE__methodBody__(newPos, ref body, text);

            __GENERATED_PEG__Memeoize_Pos__destructorDeclaration__ = pos;
            __GENERATED_PEG__Memeoize_End__destructorDeclaration__ = newPos;

            if (newPos >= 0)
            {
                result = destructorDeclaration(attributes, modifiers, tilde, name, openParen, parameters, closeParen, body);
                // The span runs from pos, including attributes, to the body's EndPos.
                result.Location = new Nemerle.Peg.Location(_parsingSource, pos, body.EndPos);
                __GENERATED_PEG__Memeoize_Res__destructorDeclaration__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___destructorDeclaration__ < pos)
            {
                __GENERATED_PEG__MaxRollback___destructorDeclaration__ = pos;
            }

            return newPos;
        }

        /// <summary>
        /// Wraps typeDeclaration as a member. The cache and MaxRollback belong to this rule, while
        /// the span is the inner declaration's StartPos to EndPos.
        /// </summary>
        private int __GENERATED_PEG__RULE__nestedTypeDeclaration__(int pos, ref TypeMember result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__nestedTypeDeclaration__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__nestedTypeDeclaration__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__nestedTypeDeclaration__;

                return __GENERATED_PEG__Memeoize_End__nestedTypeDeclaration__;
            }

            __GENERATED_PEG__Memeoize_Pos__nestedTypeDeclaration__ = pos;

            TypeDeclaration declaration = null;
            int newPos = __GENERATED_PEG__RULE__typeDeclaration__(pos, ref declaration, text);

            __GENERATED_PEG__Memeoize_Pos__nestedTypeDeclaration__ = pos;
            __GENERATED_PEG__Memeoize_End__nestedTypeDeclaration__ = newPos;

            if (newPos >= 0)
            {
                result = nestedTypeDeclaration(declaration);
                result.Location = new Nemerle.Peg.Location(_parsingSource, declaration.StartPos, declaration.EndPos);
                __GENERATED_PEG__Memeoize_Res__nestedTypeDeclaration__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___nestedTypeDeclaration__ < pos)
            {
                __GENERATED_PEG__MaxRollback___nestedTypeDeclaration__ = pos;
            }

            return newPos;
        }

        /// <summary>
        /// Matches one `name[size]` item, with size parsed by constantExpression. All four parts
        /// are required, and the result is a VToken holding the name and size.
        /// </summary>
        private int __GENERATED_PEG__RULE__fixedSizeBufferDeclarator__(int pos, ref VToken<Tuple<Identifier, Expr>> result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__fixedSizeBufferDeclarator__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__fixedSizeBufferDeclarator__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__fixedSizeBufferDeclarator__;

                return __GENERATED_PEG__Memeoize_End__fixedSizeBufferDeclarator__;
            }

            __GENERATED_PEG__Memeoize_Pos__fixedSizeBufferDeclarator__ = pos;

            Identifier name = null;
            NToken openBracket = default(NToken);
            Expr size = null;
            NToken closeBracket = default(NToken);

            int newPos = __GENERATED_PEG__RULE__identifier__(pos, ref name, text);

            if (newPos >= 0)
            {
                if (newPos < text.Length && text[newPos] == '[')
                {
                    openBracket = new NToken(newPos, newPos + 1);
                    newPos = __GENERATED_PEG__RULE__s__(newPos + 1, text);
                }
                else
                {
                    // Without a '[' right after the name the declarator fails, even though the
                    // identifier matched.
                    newPos = -1;
                }
            }

            if (newPos >= 0)
                newPos = __GENERATED_PEG__RULE__constantExpression__(newPos, ref size, text);

            if (newPos >= 0)
            {
                if (newPos < text.Length && text[newPos] == ']')
                {
                    closeBracket = new NToken(newPos, newPos + 1);
                    newPos = __GENERATED_PEG__RULE__s__(newPos + 1, text);
                }
                else
                {
                    newPos = -1;
                }
            }

            __GENERATED_PEG__Memeoize_Pos__fixedSizeBufferDeclarator__ = pos;
            __GENERATED_PEG__Memeoize_End__fixedSizeBufferDeclarator__ = newPos;

            if (newPos >= 0)
            {
                result = fixedSizeBufferDeclarator(name, openBracket, size, closeBracket);
                // The span runs from the name to the ']' and leaves out whitespace skipped after
                // it. Because the rule starts at the identifier, name.StartPos is used instead of
                // pos.
                result.Location = new Nemerle.Peg.Location(_parsingSource, name.StartPos, closeBracket.EndPos);
                __GENERATED_PEG__Memeoize_Res__fixedSizeBufferDeclarator__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___fixedSizeBufferDeclarator__ < pos)
            {
                __GENERATED_PEG__MaxRollback___fixedSizeBufferDeclarator__ = pos;
            }

            return newPos;
        }

        /// <summary>
        /// Matches one declarator followed by any number of comma-separated ones. It builds the
        /// list from the first item plus (comma, declarator) pairs.
        /// </summary>
        private int __GENERATED_PEG__RULE__fixedSizeBufferDeclarators__(int pos, ref list<VToken<Tuple<Identifier, Expr>>> result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__fixedSizeBufferDeclarators__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__fixedSizeBufferDeclarators__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__fixedSizeBufferDeclarators__;

                return __GENERATED_PEG__Memeoize_End__fixedSizeBufferDeclarators__;
            }

            __GENERATED_PEG__Memeoize_Pos__fixedSizeBufferDeclarators__ = pos;

            VToken<Tuple<Identifier, Expr>> first = null;
            List<Tuple<NToken, VToken<Tuple<Identifier, Expr>>>> rest = null;

            int newPos = __GENERATED_PEG__RULE__fixedSizeBufferDeclarator__(pos, ref first, text);

            if (newPos >= 0)
            {
                // rest is created only after the first declarator matches; on failure the builder
                // is never called.
                rest = new List<Tuple<NToken, VToken<Tuple<Identifier, Expr>>>>();
                NToken comma = default(NToken);
                VToken<Tuple<Identifier, Expr>> next = null;

                // Each loop pass needs a ',' and then a full declarator. If either fails, the loop
                // stops and newPos keeps the end of the last full item, so a trailing comma is
                // left in the text. For `a[4], b[8];` rest gets one pair and newPos stops at ';'.
                // For `a[4],;` rest stays empty and newPos stops at the ','.
                while (true)
                {
                    int itemPos;
                    if (newPos < text.Length && text[newPos] == ',')
                    {
                        comma = new NToken(newPos, newPos + 1);
                        itemPos = __GENERATED_PEG__RULE__s__(newPos + 1, text);
                        if (itemPos >= 0)
                            itemPos = __GENERATED_PEG__RULE__fixedSizeBufferDeclarator__(itemPos, ref next, text);
                    }
                    else
                    {
                        itemPos = -1;
                    }

                    if (itemPos < 0)
                        break;

                    // The tuple takes the current comma and next values, so reassigning those
                    // variables on a later pass does not change pairs already added.
                    rest.Add(new Tuple<NToken, VToken<Tuple<Identifier, Expr>>>(comma, next));
                    newPos = itemPos;
                }
            }

            __GENERATED_PEG__Memeoize_Pos__fixedSizeBufferDeclarators__ = pos;
            __GENERATED_PEG__Memeoize_End__fixedSizeBufferDeclarators__ = newPos;

            if (newPos >= 0)
            {
                // No Location is set here; the declaration rule that calls this one sets the span
                // for the whole member.
                result = fixedSizeBufferDeclarators(first, rest);
                __GENERATED_PEG__Memeoize_Res__fixedSizeBufferDeclarators__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___fixedSizeBufferDeclarators__ < pos)
            {
                __GENERATED_PEG__MaxRollback___fixedSizeBufferDeclarators__ = pos;
            }

            return newPos;
        }

        /// <summary>
        /// Matches optional attributes and modifiers, the keyword fixed, an element type, one or
        /// more declarators and a semicolon.
        /// </summary>
        private int __GENERATED_PEG__RULE__fixedSizeBufferDeclaration__(int pos, ref TypeMember result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__fixedSizeBufferDeclaration__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__fixedSizeBufferDeclaration__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__fixedSizeBufferDeclaration__;

                return __GENERATED_PEG__Memeoize_End__fixedSizeBufferDeclaration__;
            }

            __GENERATED_PEG__Memeoize_Pos__fixedSizeBufferDeclaration__ = pos;

            option<list<CustomAttribute>> attributes = null;
            option<list<Modifier>> modifiers = null;
            NToken fixedToken = default(NToken);
            Expr elementType = null;
            list<VToken<Tuple<Identifier, Expr>>> declarators = null;
            NToken semicolon = default(NToken);

            list<CustomAttribute> attributeList = null;
            int newPos = __GENERATED_PEG__RULE__attributes__(pos, ref attributeList, text);
            if (newPos >= 0)
            {
                attributes = new option<list<CustomAttribute>>.Some(attributeList);
            }
            else
            {
                attributes = option<list<CustomAttribute>>.None._N_constant_object;
                newPos = pos;
            }

            if (newPos >= 0)
            {
                list<Modifier> modifierList = null;
                int modifiersPos = __GENERATED_PEG__RULE__modifiers__(newPos, ref modifierList, text);
                if (modifiersPos >= 0)
                {
                    modifiers = new option<list<Modifier>>.Some(modifierList);
                    newPos = modifiersPos;
                }
                else
                {
                    modifiers = option<list<Modifier>>.None._N_constant_object;
                }
            }

            if (newPos >= 0)
            {
                // The bound newPos + 4 < text.Length makes all five indexes valid. For fixed at 12
                // the token spans 12 to 17, and the S rule continues from 17.
                if (newPos + 4 < text.Length && text[newPos] == 'f' && text[newPos + 1] == 'i' && text[newPos + 2] == 'x' && text[newPos + 3] == 'e' && text[newPos + 4] == 'd')
                {
                    fixedToken = new NToken(newPos, newPos + 5);
                    newPos = __GENERATED_PEG__RULE__S__(newPos + 5, text);
                }
                else
                {
                    newPos = -1;
                }
            }

            if (newPos >= 0)
                newPos = __GENERATED_PEG__RULE__anyType__(newPos, ref elementType, text);

            if (newPos >= 0)
                newPos = __GENERATED_PEG__RULE__fixedSizeBufferDeclarators__(newPos, ref declarators, text);

            // The semicolon comes from its own rule, which also returns its token. That token's
            // EndPos closes the span below.
            if (newPos >= 0)
                newPos = __GENERATED_PEG__RULE__semicolon__(newPos, ref semicolon, text);

            __GENERATED_PEG__Memeoize_Pos__fixedSizeBufferDeclaration__ = pos;
            __GENERATED_PEG__Memeoize_End__fixedSizeBufferDeclaration__ = newPos;

            if (newPos >= 0)
            {
                result = fixedSizeBufferDeclaration(attributes, modifiers, fixedToken, elementType, declarators, semicolon);
                // The span runs from pos, including attributes and modifiers, to the semicolon's
                // EndPos.
                result.Location = new Nemerle.Peg.Location(_parsingSource, pos, semicolon.EndPos);
                __GENERATED_PEG__Memeoize_Res__fixedSizeBufferDeclaration__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___fixedSizeBufferDeclaration__ < pos)
            {
                __GENERATED_PEG__MaxRollback___fixedSizeBufferDeclaration__ = pos;
            }

            return newPos;
        }

        /// <summary>
        /// Ordered choice over eleven member kinds; the wrapped member's span becomes this result's
        /// Location.
        /// </summary>
        private int __GENERATED_PEG__RULE__typeMemberDeclaration__(int pos, ref TypeMember result, string text)
        {
            if (__GENERATED_PEG__Memeoize_Pos__typeMemberDeclaration__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__typeMemberDeclaration__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__typeMemberDeclaration__;

                return __GENERATED_PEG__Memeoize_End__typeMemberDeclaration__;
            }

            __GENERATED_PEG__Memeoize_Pos__typeMemberDeclaration__ = pos;

            TypeMember member = null;
            // Every alternative starts again from pos, and a later one is tried only when all
            // earlier ones returned a negative value. The first success wins, so moving an entry
            // changes which member kind is built when two could match the same text.
            int newPos = __GENERATED_PEG__RULE__methodDeclaration__(pos, ref member, text);
            // A failed alternative leaves member as it was, because each rule assigns its result
            // only on success or on a successful cache hit.
            if (newPos < 0)
                newPos = __GENERATED_PEG__RULE__propertyDeclaration__(pos, ref member, text);
            if (newPos < 0)
                newPos = __GENERATED_PEG__RULE__fieldDeclaration__(pos, ref member, text);
            if (newPos < 0)
                newPos = __GENERATED_PEG__RULE__constantDeclaration__(pos, ref member, text);
            if (newPos < 0)
                newPos = __GENERATED_PEG__RULE__constructorDeclaration__(pos, ref member, text);
            if (newPos < 0)
                newPos = __GENERATED_PEG__RULE__eventDeclaration__(pos, ref member, text);
            if (newPos < 0)
                newPos = __GENERATED_PEG__RULE__operatorDeclaration__(pos, ref member, text);
            if (newPos < 0)
                newPos = __GENERATED_PEG__RULE__indexerDeclaration__(pos, ref member, text);
            if (newPos < 0)
                newPos = __GENERATED_PEG__RULE__destructorDeclaration__(pos, ref member, text);
            if (newPos < 0)
                newPos = __GENERATED_PEG__RULE__nestedTypeDeclaration__(pos, ref member, text);
            if (newPos < 0)
                newPos = __GENERATED_PEG__RULE__fixedSizeBufferDeclaration__(pos, ref member, text);

            // The cache slot is claimed again after the alternatives run, as in the rules above,
            // so End is stored against this pos.
            __GENERATED_PEG__Memeoize_Pos__typeMemberDeclaration__ = pos;
            __GENERATED_PEG__Memeoize_End__typeMemberDeclaration__ = newPos;

            if (newPos >= 0)
            {
                result = typeMemberDeclaration(member);
                // The span is copied from the member that matched, so this wrapper covers the same
                // text as the inner declaration.
                result.Location = new Nemerle.Peg.Location(_parsingSource, member.StartPos, member.EndPos);
                __GENERATED_PEG__Memeoize_Res__typeMemberDeclaration__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___typeMemberDeclaration__ < pos)
            {
                // A failure here means none of the alternatives matched at pos; MaxRollback
                // records pos when it is the furthest failure so far.
                __GENERATED_PEG__MaxRollback___typeMemberDeclaration__ = pos;
            }

            return newPos;
        }
    }
}
