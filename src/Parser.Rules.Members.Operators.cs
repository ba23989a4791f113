/*
 * Parses operator declarations, dotted member names with an optional alias prefix, and property
 * get/set accessor pairs. Each rule method takes a start position in text and returns the position
 * after its match, or a negative value on failure, and passes the built node out through a ref
 * parameter. Rules call one another in sequence: operatorDeclaration calls operatorDeclarator,
 * typeMemberIdentifier calls typeMemberIdentifierPart once and again after each dot, and
 * accessorDeclarations tries a get-first pair before a set-first pair. Every rule keeps a one-slot
 * cache (Memeoize_Pos, Memeoize_End, Memeoize_Res), so a repeated call at the same position
 * returns the stored outcome without rescanning, while a call at another position overwrites it.
 * Optional parts are wrapped as Some or None and consume nothing when absent.
 */
using System.Collections.Generic;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    /// <summary>
    /// Ordered choice between the conversion and overloadable declarator rules. Both write into the
    /// same declarator tuple, which operatorDeclarator then turns into the result.
    /// </summary>
    private int __GENERATED_PEG__RULE__operatorDeclarator__(int pos, ref Nemerle.Builtins.Tuple<Identifier, Expr> result, string text)
    {
      Nemerle.Builtins.Tuple<Identifier, Expr> declarator = default(Nemerle.Builtins.Tuple<Identifier, Expr>);
      // Cache hit when the last call of this rule started at the same pos. The stored end is
      // returned, but result is overwritten only when that end marks a success (>= 0), so a cached
      // failure leaves the caller's value untouched.
      if (__GENERATED_PEG__Memeoize_Pos__operatorDeclarator__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__operatorDeclarator__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__operatorDeclarator__;
        return __GENERATED_PEG__Memeoize_End__operatorDeclarator__;
      }

      // Pos is written again below together with End. That keeps the pair consistent even if a
      // nested call to this rule at another position changed it in between.
      __GENERATED_PEG__Memeoize_Pos__operatorDeclarator__ = pos;
      int newPos = __GENERATED_PEG__RULE__conversionOperatorDeclarator__(pos, ref declarator, text);
      // The overloadable form is tried from the same pos only when the conversion form fails. The
      // first success wins, so swapping these calls changes which form is chosen when both could
      // match.
      if (newPos < 0)
        newPos = __GENERATED_PEG__RULE__overloadableOperatorDeclarator__(pos, ref declarator, text);
      __GENERATED_PEG__Memeoize_Pos__operatorDeclarator__ = pos;
      __GENERATED_PEG__Memeoize_End__operatorDeclarator__ = newPos;
      if (newPos >= 0)
      {
        result = operatorDeclarator(declarator);
        // Only successful results are cached; after a failure the old Res stays but End is
        // negative, so the cache check never hands it out.
        __GENERATED_PEG__Memeoize_Res__operatorDeclarator__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___operatorDeclarator__ < pos)
      {
        // MaxRollback keeps the largest start position at which this rule has failed. It only ever
        // grows.
        __GENERATED_PEG__MaxRollback___operatorDeclarator__ = pos;
      }
      // The end position after the match, or -1 when the declarator did not parse.
      return newPos;
    }

    /// <summary>
    /// Parses, in order: optional attributes, optional modifiers, an operator declarator, '(' and
    /// the s rule, an optional formal parameter list, ')' and the s rule, then a method body. A
    /// failure at any required step leaves newPos at -1, so the whole declaration fails from pos.
    /// </summary>
    private int __GENERATED_PEG__RULE__operatorDeclaration__(int pos, ref TypeMember result, string text)
    {
      Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>> attributeOption = null;
      Nemerle.Core.option<Nemerle.Core.list<Modifier>> modifierOption = null;
      Nemerle.Builtins.Tuple<Identifier, Expr> declarator = default(Nemerle.Builtins.Tuple<Identifier, Expr>);
      NToken openParen = default(NToken);
      Nemerle.Core.option<Nemerle.Core.list<FormalParameter>> parameterOption = null;
      NToken closeParen = default(NToken);
      Statement body = null;
      if (__GENERATED_PEG__Memeoize_Pos__operatorDeclaration__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__operatorDeclaration__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__operatorDeclaration__;
        return __GENERATED_PEG__Memeoize_End__operatorDeclaration__;
      }

      __GENERATED_PEG__Memeoize_Pos__operatorDeclaration__ = pos;
      int newPos = -1;

      Nemerle.Core.list<CustomAttribute> attributeList = null;
      // Attributes are optional. On failure the None constant is stored and parsing continues from
      // pos, consuming nothing.
      int afterAttributes = __GENERATED_PEG__RULE__attributes__(pos, ref attributeList, text);
      if (afterAttributes >= 0)
      {
        attributeOption = new Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>>.Some(attributeList);
      }
      else
      {
        attributeOption = Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>>.None._N_constant_object;
        afterAttributes = pos;
      }

      Nemerle.Core.list<Modifier> modifierList = null;
      // Modifiers start right after the attributes, or at pos when there were none, and are
      // optional in the same way.
      int afterModifiers = __GENERATED_PEG__RULE__modifiers__(afterAttributes, ref modifierList, text);
      if (afterModifiers >= 0)
      {
        modifierOption = new Nemerle.Core.option<Nemerle.Core.list<Modifier>>.Some(modifierList);
      }
      else
      {
        modifierOption = Nemerle.Core.option<Nemerle.Core.list<Modifier>>.None._N_constant_object;
        afterModifiers = afterAttributes;
      }

      // The declarator starts wherever the optional prefix parts ended.
      int afterDeclarator = __GENERATED_PEG__RULE__operatorDeclarator__(afterModifiers, ref declarator, text);
      if (afterDeclarator >= 0)
      {
        // Bounds-checked single-character match. For example, if the declarator ends at 20 and
        // text[20] is '(', afterOpen is 21 and openParen covers [20, 21).
        int afterOpen = (afterDeclarator < text.Length && text[afterDeclarator] == '(') ? afterDeclarator + 1 : -1;
        if (afterOpen >= 0)
        {
          openParen = new NToken(afterDeclarator, afterOpen);
          int afterOpenSpace = __GENERATED_PEG__RULE__s__(afterOpen, text);
          if (afterOpenSpace >= 0)
          {
            Nemerle.Core.list<FormalParameter> parameterList = null;
            // When no parameter list parses, parameterOption is None and ')' is looked for right
            // after the whitespace following '('.
            int afterParameters = __GENERATED_PEG__RULE__formalParameterList__(afterOpenSpace, ref parameterList, text);
            if (afterParameters >= 0)
            {
              parameterOption = new Nemerle.Core.option<Nemerle.Core.list<FormalParameter>>.Some(parameterList);
            }
            else
            {
              parameterOption = Nemerle.Core.option<Nemerle.Core.list<FormalParameter>>.None._N_constant_object;
              afterParameters = afterOpenSpace;
            }

            // Same single-character check for ')'. For example, "()" with '(' at 20 and the s rule
            // consuming nothing puts ')' at 21 and gives afterClose 22.
            int afterClose = (afterParameters < text.Length && text[afterParameters] == ')') ? afterParameters + 1 : -1;
            if (afterClose >= 0)
            {
              closeParen = new NToken(afterParameters, afterClose);
              int afterCloseSpace = __GENERATED_PEG__RULE__s__(afterClose, text);
              // Only methodBody's result is assigned to newPos, so the declaration succeeds only
              // when every step up to and including the body matched.
              if (afterCloseSpace >= 0)
                newPos = __GENERATED_PEG__RULE__methodBody__(afterCloseSpace, ref body, text);
            }
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__operatorDeclaration__ = pos;
      __GENERATED_PEG__Memeoize_End__operatorDeclaration__ = newPos;
      if (newPos >= 0)
      {
        result = operatorDeclaration(attributeOption, modifierOption, declarator, openParen, parameterOption, closeParen, body);
        // The location starts at pos, so it includes any attributes and modifiers. It ends at
        // body.EndPos rather than at the returned newPos.
        result.Location = new Nemerle.Peg.Location(_parsingSource, pos, body.EndPos);
        __GENERATED_PEG__Memeoize_Res__operatorDeclaration__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___operatorDeclaration__ < pos)
      {
        __GENERATED_PEG__MaxRollback___operatorDeclaration__ = pos;
      }
      return newPos;
    }

    /// <summary>
    /// Parses one name segment: an identifier, optionally followed by type arguments, with the
    /// result built by typeMemberIdentifierPart.
    /// </summary>
    private int __GENERATED_PEG__RULE__typeMemberIdentifierPart__(int pos, ref Nemerle.Builtins.Tuple<Identifier, object> result, string text)
    {
      Identifier partIdentifier = null;
      Nemerle.Core.option<object> typeArgumentOption = null;
      if (__GENERATED_PEG__Memeoize_Pos__typeMemberIdentifierPart__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeMemberIdentifierPart__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeMemberIdentifierPart__;
        return __GENERATED_PEG__Memeoize_End__typeMemberIdentifierPart__;
      }

      __GENERATED_PEG__Memeoize_Pos__typeMemberIdentifierPart__ = pos;
      int newPos = -1;
      // The identifier is required; if it fails, newPos stays -1 and the rule fails.
      int afterIdentifier = __GENERATED_PEG__RULE__identifier__(pos, ref partIdentifier, text);
      if (afterIdentifier >= 0)
      {
        object typeArguments = null;
        // Two type-argument rules are tried from the end of the identifier. The second runs only
        // when the first fails, and both fill the same typeArguments object.
        int afterArguments = __GENERATED_PEG__RULE__qualifiedIdentifierPartTypeArguments__(afterIdentifier, ref typeArguments, text);
        if (afterArguments < 0)
          afterArguments = __GENERATED_PEG__RULE__qualifiedIdentifierPartOpenTypeArguments__(afterIdentifier, ref typeArguments, text);
        // If type arguments matched but the very next character is '(', they are discarded. The
        // segment then ends right after the identifier with None, and the text from there on is
        // left for whatever rule follows.
        if (afterArguments >= 0 && afterArguments < text.Length && text[afterArguments] == '(')
          afterArguments = -1;

        if (afterArguments >= 0)
        {
          typeArgumentOption = new Nemerle.Core.option<object>.Some(typeArguments);
          newPos = afterArguments;
        }
        else
        {
          // No usable type arguments: the segment is just the identifier, and it still succeeds.
          typeArgumentOption = Nemerle.Core.option<object>.None._N_constant_object;
          newPos = afterIdentifier;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__typeMemberIdentifierPart__ = pos;
      __GENERATED_PEG__Memeoize_End__typeMemberIdentifierPart__ = newPos;
      if (newPos >= 0)
      {
        result = typeMemberIdentifierPart(partIdentifier, typeArgumentOption);
        __GENERATED_PEG__Memeoize_Res__typeMemberIdentifierPart__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeMemberIdentifierPart__ < pos)
      {
        __GENERATED_PEG__MaxRollback___typeMemberIdentifierPart__ = pos;
      }
      return newPos;
    }

    /// <summary>
    /// Parses an optional alias identifier with "::", a required first segment, then zero or more
    /// segments each preceded by '.' and the s rule.
    /// </summary>
    private int __GENERATED_PEG__RULE__typeMemberIdentifier__(int pos, ref Expr result, string text)
    {
      Nemerle.Core.option<Nemerle.Builtins.Tuple<Identifier, NToken>> aliasOption = null;
      Nemerle.Builtins.Tuple<Identifier, object> firstPart = default(Nemerle.Builtins.Tuple<Identifier, object>);
      List<Nemerle.Builtins.Tuple<NToken, Nemerle.Builtins.Tuple<Identifier, object>>> tailParts = null;
      if (__GENERATED_PEG__Memeoize_Pos__typeMemberIdentifier__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeMemberIdentifier__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeMemberIdentifier__;
        return __GENERATED_PEG__Memeoize_End__typeMemberIdentifier__;
      }

      __GENERATED_PEG__Memeoize_Pos__typeMemberIdentifier__ = pos;

      Identifier aliasIdentifier = null;
      NToken doubleColon = default(NToken);
      // The alias is all-or-nothing. An identifier not directly followed by "::" resets afterAlias
      // to -1, so the alias counts as absent and the same identifier is read again below as the
      // first segment.
      int afterAlias = __GENERATED_PEG__RULE__identifier__(pos, ref aliasIdentifier, text);
      if (afterAlias >= 0)
      {
        // Needs two characters in range. For example, an identifier ending at 5 with ':' at 5 and
        // 6 gives afterDoubleColon 7 and doubleColon [5, 7).
        int afterDoubleColon = (afterAlias + 1 < text.Length && text[afterAlias] == ':' && text[afterAlias + 1] == ':') ? afterAlias + 2 : -1;
        if (afterDoubleColon >= 0)
        {
          doubleColon = new NToken(afterAlias, afterDoubleColon);
          // If the s rule fails after "::", afterAlias turns negative and the alias is dropped,
          // restarting at pos.
          afterAlias = __GENERATED_PEG__RULE__s__(afterDoubleColon, text);
        }
        else
        {
          afterAlias = -1;
        }
      }
      if (afterAlias >= 0)
      {
        aliasOption = new Nemerle.Core.option<Nemerle.Builtins.Tuple<Identifier, NToken>>.Some(new Nemerle.Builtins.Tuple<Identifier, NToken>(aliasIdentifier, doubleColon));
      }
      else
      {
        aliasOption = Nemerle.Core.option<Nemerle.Builtins.Tuple<Identifier, NToken>>.None._N_constant_object;
        afterAlias = pos;
      }

      // The first segment starts after the alias, or at pos without one. Its failure fails the
      // whole rule.
      int newPos = __GENERATED_PEG__RULE__typeMemberIdentifierPart__(afterAlias, ref firstPart, text);
      if (newPos >= 0)
      {
        // tailParts is created only after a first segment matched. With no dots it stays an empty
        // list.
        tailParts = new List<Nemerle.Builtins.Tuple<NToken, Nemerle.Builtins.Tuple<Identifier, object>>>();
        NToken dot = default(NToken);
        Nemerle.Builtins.Tuple<Identifier, object> part = default(Nemerle.Builtins.Tuple<Identifier, object>);
        // Example: for "A.B." the first segment is A; one pass adds ".B"; the next finds '.' but
        // no segment after it and stops, so newPos ends after B.
        while (true)
        {
          int afterPart = -1;
          // Bounds-checked match of '.' at the current end.
          int afterDot = (newPos < text.Length && text[newPos] == '.') ? newPos + 1 : -1;
          if (afterDot >= 0)
          {
            dot = new NToken(newPos, afterDot);
            int afterSpace = __GENERATED_PEG__RULE__s__(afterDot, text);
            if (afterSpace >= 0)
              afterPart = __GENERATED_PEG__RULE__typeMemberIdentifierPart__(afterSpace, ref part, text);
          }
          // Breaking leaves newPos before the dot, so a trailing '.' or a dot not followed by a
          // segment is not consumed.
          if (afterPart < 0)
            break;
          // Each pass adds a new tuple pairing the current dot token with the segment just parsed.
          tailParts.Add(new Nemerle.Builtins.Tuple<NToken, Nemerle.Builtins.Tuple<Identifier, object>>(dot, part));
          newPos = afterPart;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__typeMemberIdentifier__ = pos;
      __GENERATED_PEG__Memeoize_End__typeMemberIdentifier__ = newPos;
      if (newPos >= 0)
      {
        result = typeMemberIdentifier(aliasOption, firstPart, tailParts);
        // The location runs from pos, alias included, to the end of the last segment.
        result.Location = new Nemerle.Peg.Location(_parsingSource, pos, newPos);
        __GENERATED_PEG__Memeoize_Res__typeMemberIdentifier__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeMemberIdentifier__ < pos)
      {
        __GENERATED_PEG__MaxRollback___typeMemberIdentifier__ = pos;
      }
      return newPos;
    }

    /// <summary>
    /// Get-first accessor pair: a get accessor is required and a set accessor may follow it.
    /// </summary>
    private int __GENERATED_PEG__RULE__accessorDeclarations_1__(int pos, ref Nemerle.Builtins.Tuple<PropertyAccessor, PropertyAccessor> result, string text)
    {
      PropertyAccessor getAccessor = null;
      Nemerle.Core.option<PropertyAccessor> setAccessorOption = null;
      if (__GENERATED_PEG__Memeoize_Pos__accessorDeclarations_1__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__accessorDeclarations_1__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__accessorDeclarations_1__;
        return __GENERATED_PEG__Memeoize_End__accessorDeclarations_1__;
      }

      __GENERATED_PEG__Memeoize_Pos__accessorDeclarations_1__ = pos;
      int newPos = __GENERATED_PEG__RULE__getAccessorDeclaration__(pos, ref getAccessor, text);
      if (newPos >= 0)
      {
        PropertyAccessor setAccessor = null;
        // The set accessor is tried at the end of the get accessor. On failure newPos keeps that
        // end and the option is None, so the rule still succeeds.
        int afterSet = __GENERATED_PEG__RULE__setAccessorDeclaration__(newPos, ref setAccessor, text);
        if (afterSet >= 0)
        {
          setAccessorOption = new Nemerle.Core.option<PropertyAccessor>.Some(setAccessor);
          newPos = afterSet;
        }
        else
        {
          setAccessorOption = Nemerle.Core.option<PropertyAccessor>.None._N_constant_object;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__accessorDeclarations_1__ = pos;
      __GENERATED_PEG__Memeoize_End__accessorDeclarations_1__ = newPos;
      if (newPos >= 0)
      {
        // The get accessor and the optional set are combined by accessorDeclarations_1 into the
        // pair tuple, and that tuple is cached.
        result = accessorDeclarations_1(getAccessor, setAccessorOption);
        __GENERATED_PEG__Memeoize_Res__accessorDeclarations_1__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___accessorDeclarations_1__ < pos)
      {
        __GENERATED_PEG__MaxRollback___accessorDeclarations_1__ = pos;
      }
      return newPos;
    }

    /// <summary>
    /// Parses optional attributes, optional modifiers, the literal "set", the S rule, then a method
    /// body.
    /// </summary>
    private int __GENERATED_PEG__RULE__setAccessorDeclaration__(int pos, ref PropertyAccessor result, string text)
    {
      Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>> attributeOption = null;
      Nemerle.Core.option<Nemerle.Core.list<Modifier>> modifierOption = null;
      NToken keyword = default(NToken);
      Statement body = null;
      if (__GENERATED_PEG__Memeoize_Pos__setAccessorDeclaration__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__setAccessorDeclaration__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__setAccessorDeclaration__;
        return __GENERATED_PEG__Memeoize_End__setAccessorDeclaration__;
      }

      __GENERATED_PEG__Memeoize_Pos__setAccessorDeclaration__ = pos;
      int newPos = -1;

      Nemerle.Core.list<CustomAttribute> attributeList = null;
      // Attributes and modifiers are optional here too; when absent, the next step starts where
      // the previous part ended.
      int afterAttributes = __GENERATED_PEG__RULE__attributes__(pos, ref attributeList, text);
      if (afterAttributes >= 0)
      {
        attributeOption = new Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>>.Some(attributeList);
      }
      else
      {
        attributeOption = Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>>.None._N_constant_object;
        afterAttributes = pos;
      }

      Nemerle.Core.list<Modifier> modifierList = null;
      int afterModifiers = __GENERATED_PEG__RULE__modifiers__(afterAttributes, ref modifierList, text);
      if (afterModifiers >= 0)
      {
        modifierOption = new Nemerle.Core.option<Nemerle.Core.list<Modifier>>.Some(modifierList);
      }
      else
      {
        modifierOption = Nemerle.Core.option<Nemerle.Core.list<Modifier>>.None._N_constant_object;
        afterModifiers = afterAttributes;
      }

      // Needs three characters in range. For example, afterModifiers 10 with "set" at 10 to 12
      // gives afterKeyword 13 and keyword [10, 13). The keyword is matched by characters alone, so
      // whether a longer word beginning with "set" is accepted depends on the S rule at 13.
      int afterKeyword = (afterModifiers + 2 < text.Length && text[afterModifiers] == 's' && text[afterModifiers + 1] == 'e' && text[afterModifiers + 2] == 't') ? afterModifiers + 3 : -1;
      if (afterKeyword >= 0)
      {
        keyword = new NToken(afterModifiers, afterKeyword);
        // The S rule must succeed after the keyword before the body is parsed. Its failure leaves
        // newPos at -1.
        int afterSpace = __GENERATED_PEG__RULE__S__(afterKeyword, text);
        if (afterSpace >= 0)
          newPos = __GENERATED_PEG__RULE__methodBody__(afterSpace, ref body, text);
      }

      __GENERATED_PEG__Memeoize_Pos__setAccessorDeclaration__ = pos;
      __GENERATED_PEG__Memeoize_End__setAccessorDeclaration__ = newPos;
      if (newPos >= 0)
      {
        result = setAccessorDeclaration(attributeOption, modifierOption, keyword, body);
        // The span starts at pos, covering attributes and modifiers, and ends at body.EndPos.
        result.Location = new Nemerle.Peg.Location(_parsingSource, pos, body.EndPos);
        __GENERATED_PEG__Memeoize_Res__setAccessorDeclaration__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___setAccessorDeclaration__ < pos)
      {
        __GENERATED_PEG__MaxRollback___setAccessorDeclaration__ = pos;
      }
      return newPos;
    }

    /// <summary>
    /// Mirrors setAccessorDeclaration but matches the literal "get" before the S rule and the
    /// method body.
    /// </summary>
    private int __GENERATED_PEG__RULE__getAccessorDeclaration__(int pos, ref PropertyAccessor result, string text)
    {
      Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>> attributeOption = null;
      Nemerle.Core.option<Nemerle.Core.list<Modifier>> modifierOption = null;
      NToken keyword = default(NToken);
      Statement body = null;
      if (__GENERATED_PEG__Memeoize_Pos__getAccessorDeclaration__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__getAccessorDeclaration__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__getAccessorDeclaration__;
        return __GENERATED_PEG__Memeoize_End__getAccessorDeclaration__;
      }

      __GENERATED_PEG__Memeoize_Pos__getAccessorDeclaration__ = pos;
      int newPos = -1;

      Nemerle.Core.list<CustomAttribute> attributeList = null;
      int afterAttributes = __GENERATED_PEG__RULE__attributes__(pos, ref attributeList, text);
      if (afterAttributes >= 0)
      {
        attributeOption = new Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>>.Some(attributeList);
      }
      else
      {
        attributeOption = Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>>.None._N_constant_object;
        afterAttributes = pos;
      }

      Nemerle.Core.list<Modifier> modifierList = null;
      int afterModifiers = __GENERATED_PEG__RULE__modifiers__(afterAttributes, ref modifierList, text);
      if (afterModifiers >= 0)
      {
        modifierOption = new Nemerle.Core.option<Nemerle.Core.list<Modifier>>.Some(modifierList);
      }
      else
      {
        modifierOption = Nemerle.Core.option<Nemerle.Core.list<Modifier>>.None._N_constant_object;
        afterModifiers = afterAttributes;
      }

      // Same three-character check as for "set". For example, "get" at 4 to 6 gives afterKeyword 7
      // and keyword [4, 7).
      int afterKeyword = (afterModifiers + 2 < text.Length && text[afterModifiers] == 'g' && text[afterModifiers + 1] == 'e' && text[afterModifiers + 2] == 't') ? afterModifiers + 3 : -1;
      if (afterKeyword >= 0)
      {
        keyword = new NToken(afterModifiers, afterKeyword);
        int afterSpace = __GENERATED_PEG__RULE__S__(afterKeyword, text);
        if (afterSpace >= 0)
          newPos = __GENERATED_PEG__RULE__methodBody__(afterSpace, ref body, text);
      }

      __GENERATED_PEG__Memeoize_Pos__getAccessorDeclaration__ = pos;
      __GENERATED_PEG__Memeoize_End__getAccessorDeclaration__ = newPos;
      if (newPos >= 0)
      {
        result = getAccessorDeclaration(attributeOption, modifierOption, keyword, body);
        // Location from pos through body.EndPos, the same as for the set accessor.
        result.Location = new Nemerle.Peg.Location(_parsingSource, pos, body.EndPos);
        __GENERATED_PEG__Memeoize_Res__getAccessorDeclaration__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___getAccessorDeclaration__ < pos)
      {
        __GENERATED_PEG__MaxRollback___getAccessorDeclaration__ = pos;
      }
      return newPos;
    }

    /// <summary>
    /// Set-first accessor pair: a set accessor is required and a get accessor may follow it.
    /// </summary>
    private int __GENERATED_PEG__RULE__accessorDeclarations_2__(int pos, ref Nemerle.Builtins.Tuple<PropertyAccessor, PropertyAccessor> result, string text)
    {
      PropertyAccessor setAccessor = null;
      Nemerle.Core.option<PropertyAccessor> getAccessorOption = null;
      if (__GENERATED_PEG__Memeoize_Pos__accessorDeclarations_2__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__accessorDeclarations_2__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__accessorDeclarations_2__;
        return __GENERATED_PEG__Memeoize_End__accessorDeclarations_2__;
      }

      __GENERATED_PEG__Memeoize_Pos__accessorDeclarations_2__ = pos;
      int newPos = __GENERATED_PEG__RULE__setAccessorDeclaration__(pos, ref setAccessor, text);
      if (newPos >= 0)
      {
        PropertyAccessor getAccessor = null;
        // The get accessor is tried at the end of the set accessor. Its failure only makes the
        // option None and keeps newPos after the set accessor.
        int afterGet = __GENERATED_PEG__RULE__getAccessorDeclaration__(newPos, ref getAccessor, text);
        if (afterGet >= 0)
        {
          getAccessorOption = new Nemerle.Core.option<PropertyAccessor>.Some(getAccessor);
          newPos = afterGet;
        }
        else
        {
          getAccessorOption = Nemerle.Core.option<PropertyAccessor>.None._N_constant_object;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__accessorDeclarations_2__ = pos;
      __GENERATED_PEG__Memeoize_End__accessorDeclarations_2__ = newPos;
      if (newPos >= 0)
      {
        // The set accessor and the optional get are combined by accessorDeclarations_2 into the
        // same pair type the get-first rule produces.
        result = accessorDeclarations_2(setAccessor, getAccessorOption);
        __GENERATED_PEG__Memeoize_Res__accessorDeclarations_2__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___accessorDeclarations_2__ < pos)
      {
        __GENERATED_PEG__MaxRollback___accessorDeclarations_2__ = pos;
      }
      return newPos;
    }

    /// <summary>
    /// Accepts either accessor order by trying the get-first rule and then the set-first rule from
    /// the same pos. Both write into the same accessors tuple, which accessorDeclarations converts
    /// into the result.
    /// </summary>
    private int __GENERATED_PEG__RULE__accessorDeclarations__(int pos, ref Nemerle.Builtins.Tuple<PropertyAccessor, PropertyAccessor> result, string text)
    {
      Nemerle.Builtins.Tuple<PropertyAccessor, PropertyAccessor> accessors = default(Nemerle.Builtins.Tuple<PropertyAccessor, PropertyAccessor>);
      if (__GENERATED_PEG__Memeoize_Pos__accessorDeclarations__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__accessorDeclarations__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__accessorDeclarations__;
        return __GENERATED_PEG__Memeoize_End__accessorDeclarations__;
      }

      __GENERATED_PEG__Memeoize_Pos__accessorDeclarations__ = pos;
      int newPos = __GENERATED_PEG__RULE__accessorDeclarations_1__(pos, ref accessors, text);
      // The get-first rule fails only when no get accessor parses at pos, since its set part is
      // optional. So the set-first rule runs only for input that does not start with a get
      // accessor.
      if (newPos < 0)
        newPos = __GENERATED_PEG__RULE__accessorDeclarations_2__(pos, ref accessors, text);
      __GENERATED_PEG__Memeoize_Pos__accessorDeclarations__ = pos;
      __GENERATED_PEG__Memeoize_End__accessorDeclarations__ = newPos;
      if (newPos >= 0)
      {
        result = accessorDeclarations(accessors);
        __GENERATED_PEG__Memeoize_Res__accessorDeclarations__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___accessorDeclarations__ < pos)
      {
        // Recorded only when neither order parsed at pos.
        __GENERATED_PEG__MaxRollback___accessorDeclarations__ = pos;
      }
      // End of whichever accessor pair matched, or a negative value when neither did.
      return newPos;
    }
  }
}
