/*
 * Recognizes C#-style class, struct, interface and enum declarations in a source string. Each rule
 * takes a start position and returns the position after its match, or a negative number when it
 * fails. Declarations are built outward from members: classStructInterfaceDeclaration calls
 * typeBody, which calls typeMemberDeclarations. Likewise, enumDeclaration calls enumBase and
 * enumBody, and enumBody calls enumMemberDeclarations, which repeats enumMemberDeclaration. Every
 * rule except semicolonOpt caches one start position, end and result in its Memeoize fields, and
 * records in its MaxRollback field the largest start position at which it failed. Matches are
 * handed to same-named builder methods, and most results then get a Location over _parsingSource.
 */
using System.Collections.Generic;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    /// <summary>
    /// Matches zero or more typeMemberDeclaration items in a row and wraps them with
    /// typeMemberDeclarations(members). The loop stops at the first member that fails, so this rule
    /// cannot fail itself: with no members it succeeds with an empty list and returns pos
    /// unchanged. This is why typeBody accepts an empty pair of braces.
    /// </summary>
    private int __GENERATED_PEG__RULE__typeMemberDeclarations__(int pos, ref list<TypeMember> result, string text)
    {
      // A cache hit needs exactly the same start position. Only one position is remembered per
      // rule, so a call at any other position replaces the slot. A cached negative end reports the
      // earlier failure without touching result.
      if (__GENERATED_PEG__Memeoize_Pos__typeMemberDeclarations__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeMemberDeclarations__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeMemberDeclarations__;
        return __GENERATED_PEG__Memeoize_End__typeMemberDeclarations__;
      }

      // The start position is written before the member loop runs and written again below,
      // together with the end it produced.
      __GENERATED_PEG__Memeoize_Pos__typeMemberDeclarations__ = pos;
      var members = new List<TypeMember>();
      TypeMember member = null;
      // current only advances past members that matched. Starting at 10, two members spanning
      // 10..30 and 30..55 leave current, and so end, at 55.
      int current = pos;
      while (true)
      {
        int next = __GENERATED_PEG__RULE__typeMemberDeclaration__(current, ref member, text);
        if (next < 0)
          break;
        // member is reused on every pass and added only after a successful match, when the ref has
        // just been filled.
        members.Add(member);
        current = next;
      }

      int end = current;
      __GENERATED_PEG__Memeoize_Pos__typeMemberDeclarations__ = pos;
      __GENERATED_PEG__Memeoize_End__typeMemberDeclarations__ = end;
      if (end >= 0)
      {
        result = typeMemberDeclarations(members);
        __GENERATED_PEG__Memeoize_Res__typeMemberDeclarations__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeMemberDeclarations__ < pos)
      {
        // MaxRollback only ever grows: it keeps the largest start position at which this rule
        // failed.
        __GENERATED_PEG__MaxRollback___typeMemberDeclarations__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Matches '{', the s rule, the members, '}' and the s rule again, in that order. A failed step
    /// makes current negative, and every later step is skipped by its current &gt;= 0 guard. For
    /// '{}' at pos 7, this gives a '{' token 7..8, an empty member list at 8, a '}' token 8..9, and
    /// then whatever the s rule consumes after 9.
    /// </summary>
    private int __GENERATED_PEG__RULE__typeBody__(int pos, ref VToken<list<TypeMember>> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__typeBody__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeBody__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeBody__;
        return __GENERATED_PEG__Memeoize_End__typeBody__;
      }

      __GENERATED_PEG__Memeoize_Pos__typeBody__ = pos;
      NToken typeBodyStart = default(NToken);
      list<TypeMember> typeMemberDeclarations = null;
      NToken typeBodyEnd = default(NToken);

      // The single-character match checks bounds before indexing, so a pos at or past the end of
      // text fails instead of throwing.
      int current = pos < text.Length && text[pos] == '{' ? pos + 1 : -1;
      if (current >= 0)
        typeBodyStart = new NToken(pos, current);
      if (current >= 0)
        current = __GENERATED_PEG__RULE__s__(current, text);
      if (current >= 0)
        current = __GENERATED_PEG__RULE__typeMemberDeclarations__(current, ref typeMemberDeclarations, text);
      if (current >= 0)
      {
        // The close brace position is saved so its token spans exactly that one character.
        int closeStart = current;
        current = closeStart < text.Length && text[closeStart] == '}' ? closeStart + 1 : -1;
        if (current >= 0)
          typeBodyEnd = new NToken(closeStart, current);
      }
      if (current >= 0)
        current = __GENERATED_PEG__RULE__s__(current, text);

      int end = current;
      __GENERATED_PEG__Memeoize_Pos__typeBody__ = pos;
      __GENERATED_PEG__Memeoize_End__typeBody__ = end;
      if (end >= 0)
      {
        result = typeBody(typeBodyStart, typeMemberDeclarations, typeBodyEnd);
        // The Location covers the braces only, not the text the s rule consumed after '}'.
        result.Location = new Location(_parsingSource, typeBodyStart.StartPos, typeBodyEnd.EndPos);
        __GENERATED_PEG__Memeoize_Res__typeBody__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeBody__ < pos)
      {
        __GENERATED_PEG__MaxRollback___typeBody__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Matches optional attributes, optional modifiers, one of the keywords class, interface or
    /// struct, then the S rule and an identifier. After these come an optional type parameter list,
    /// an optional base list, optional constraint clauses, a type body and an optional semicolon.
    /// Optional parts are stored as Some or None, and a failed optional part leaves current where
    /// it was. Only the keyword, S, identifier and body can make the whole rule fail.
    /// </summary>
    private int __GENERATED_PEG__RULE__classStructInterfaceDeclaration__(int pos, ref TypeDeclaration result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__classStructInterfaceDeclaration__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__classStructInterfaceDeclaration__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__classStructInterfaceDeclaration__;
        return __GENERATED_PEG__Memeoize_End__classStructInterfaceDeclaration__;
      }

      __GENERATED_PEG__Memeoize_Pos__classStructInterfaceDeclaration__ = pos;
      // attributes needs no initial value because both branches of the following if assign it.
      option<list<CustomAttribute>> attributes;
      option<list<Modifier>> modifiers = null;
      NToken head = default(NToken);
      Identifier identifier = null;
      option<list<TypeParameter>> typeParameterList = null;
      option<list<Expr>> typeBase = null;
      option<list<TypeParameterConstraintClause>> constraints = null;
      VToken<list<TypeMember>> typeBody = null;
      NToken end = default(NToken);

      list<CustomAttribute> attributeList = null;
      int current = __GENERATED_PEG__RULE__attributes__(pos, ref attributeList, text);
      if (current >= 0)
      {
        attributes = new option<list<CustomAttribute>>.Some(attributeList);
      }
      else
      {
        attributes = option<list<CustomAttribute>>.None._N_constant_object;
        // A failed attributes call wrote a negative number into current, so the start position is
        // restored here. The later optional parts avoid this by using a separate next variable.
        current = pos;
      }

      if (current >= 0)
      {
        list<Modifier> modifierList = null;
        int next = __GENERATED_PEG__RULE__modifiers__(current, ref modifierList, text);
        if (next >= 0)
        {
          modifiers = new option<list<Modifier>>.Some(modifierList);
          current = next;
        }
        else
        {
          modifiers = option<list<Modifier>>.None._N_constant_object;
        }
      }

      if (current >= 0)
      {
        int keywordStart = current;
        // Keywords are tried in the order class, interface, struct. Each bounds check uses the
        // index of the keyword's last character: 'class' at 0 in a 5-character text passes because
        // 0 + 4 < 5, and current becomes 5.
        if (current + 4 < text.Length && text[current] == 'c' && text[current + 1] == 'l' && text[current + 2] == 'a' && text[current + 3] == 's' && text[current + 4] == 's')
          current = keywordStart + 5;
        else if (current + 8 < text.Length && text[current] == 'i' && text[current + 1] == 'n' && text[current + 2] == 't' && text[current + 3] == 'e' && text[current + 4] == 'r' && text[current + 5] == 'f' && text[current + 6] == 'a' && text[current + 7] == 'c' && text[current + 8] == 'e')
          current = keywordStart + 9;
        else if (current + 5 < text.Length && text[current] == 's' && text[current + 1] == 't' && text[current + 2] == 'r' && text[current + 3] == 'u' && text[current + 4] == 'c' && text[current + 5] == 't')
          current = keywordStart + 6;
        else
          current = -1;
        // head records the span of the matched keyword, 5, 9 or 6 characters long.
        if (current >= 0)
          head = new NToken(keywordStart, current);
      }

      // Unlike the optional parts, the S rule is required here, so its failure fails the whole
      // declaration.
      if (current >= 0)
        current = __GENERATED_PEG__RULE__S__(current, text);
      if (current >= 0)
        current = __GENERATED_PEG__RULE__identifier__(current, ref identifier, text);

      // Each optional clause below first tries its rule into next and only moves current on
      // success.
      if (current >= 0)
      {
        list<TypeParameter> parameters = null;
        int next = __GENERATED_PEG__RULE__typeParameterList__(current, ref parameters, text);
        if (next >= 0)
        {
          typeParameterList = new option<list<TypeParameter>>.Some(parameters);
          current = next;
        }
        else
        {
          typeParameterList = option<list<TypeParameter>>.None._N_constant_object;
        }
      }

      if (current >= 0)
      {
        list<Expr> baseTypes = null;
        int next = __GENERATED_PEG__RULE__typeBase__(current, ref baseTypes, text);
        if (next >= 0)
        {
          typeBase = new option<list<Expr>>.Some(baseTypes);
          current = next;
        }
        else
        {
          typeBase = option<list<Expr>>.None._N_constant_object;
        }
      }

      if (current >= 0)
      {
        list<TypeParameterConstraintClause> clauses = null;
        int next = __GENERATED_PEG__RULE__typeParameterConstraintsClauses__(current, ref clauses, text);
        if (next >= 0)
        {
          constraints = new option<list<TypeParameterConstraintClause>>.Some(clauses);
          current = next;
        }
        else
        {
          constraints = option<list<TypeParameterConstraintClause>>.None._N_constant_object;
        }
      }

      if (current >= 0)
        current = __GENERATED_PEG__RULE__typeBody__(current, ref typeBody, text);

      if (current >= 0)
      {
        // end runs from the end of the body to the end of the optional semicolon. With no
        // semicolon it is empty, starting and ending at bodyEnd.
        int bodyEnd = current;
        // semicolonOpt never returns a negative value, so this step cannot fail the declaration.
        current = __GENERATED_PEG__RULE__semicolonOpt__(bodyEnd, text);
        if (current >= 0)
          end = new NToken(bodyEnd, current);
      }

      int endPos = current;
      __GENERATED_PEG__Memeoize_Pos__classStructInterfaceDeclaration__ = pos;
      __GENERATED_PEG__Memeoize_End__classStructInterfaceDeclaration__ = endPos;
      if (endPos >= 0)
      {
        result = classStructInterfaceDeclaration(attributes, modifiers, head, identifier, typeParameterList, typeBase, constraints, typeBody, end);
        // The Location starts at pos, so it includes any attributes and modifiers. It ends at
        // end.EndPos, after the optional semicolon and what the s rule consumed after it.
        result.Location = new Location(_parsingSource, pos, end.EndPos);
        __GENERATED_PEG__Memeoize_Res__classStructInterfaceDeclaration__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___classStructInterfaceDeclaration__ < pos)
      {
        __GENERATED_PEG__MaxRollback___classStructInterfaceDeclaration__ = pos;
      }
      return endPos;
    }

    /// <summary>
    /// Matches ':', the s rule and anyType, and passes the colon token and the parsed type to
    /// enumBase. All three steps are required; enumDeclaration treats a failure here as having no
    /// base.
    /// </summary>
    private int __GENERATED_PEG__RULE__enumBase__(int pos, ref Expr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__enumBase__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__enumBase__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__enumBase__;
        return __GENERATED_PEG__Memeoize_End__enumBase__;
      }

      __GENERATED_PEG__Memeoize_Pos__enumBase__ = pos;
      NToken enumBaseStart = default(NToken);
      Expr integralType = null;

      int current = pos < text.Length && text[pos] == ':' ? pos + 1 : -1;
      if (current >= 0)
        enumBaseStart = new NToken(pos, current);
      if (current >= 0)
        current = __GENERATED_PEG__RULE__s__(current, text);
      if (current >= 0)
        current = __GENERATED_PEG__RULE__anyType__(current, ref integralType, text);

      int end = current;
      __GENERATED_PEG__Memeoize_Pos__enumBase__ = pos;
      __GENERATED_PEG__Memeoize_End__enumBase__ = end;
      if (end >= 0)
      {
        result = enumBase(enumBaseStart, integralType);
        // The Location runs from the colon through the end of the parsed type.
        result.Location = new Location(_parsingSource, enumBaseStart.StartPos, integralType.EndPos);
        __GENERATED_PEG__Memeoize_Res__enumBase__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___enumBase__ < pos)
      {
        __GENERATED_PEG__MaxRollback___enumBase__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Matches optional attributes, an identifier and an optional '= constantExpression' part. The
    /// value is all or nothing: if '=' is present but the s rule or the constant expression fails,
    /// value becomes None and current stays just before the '='. For 'A = ;' the member is A with
    /// no value, and the '=' is left for the caller.
    /// </summary>
    private int __GENERATED_PEG__RULE__enumMemberDeclaration__(int pos, ref TypeMember result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__enumMemberDeclaration__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__enumMemberDeclaration__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__enumMemberDeclaration__;
        return __GENERATED_PEG__Memeoize_End__enumMemberDeclaration__;
      }

      __GENERATED_PEG__Memeoize_Pos__enumMemberDeclaration__ = pos;
      option<list<CustomAttribute>> enumMemberAttributes;
      Identifier name = null;
      option<Nemerle.Builtins.Tuple<NToken, Expr>> value = null;

      list<CustomAttribute> attributeList = null;
      int current = __GENERATED_PEG__RULE__attributes__(pos, ref attributeList, text);
      if (current >= 0)
      {
        enumMemberAttributes = new option<list<CustomAttribute>>.Some(attributeList);
      }
      else
      {
        enumMemberAttributes = option<list<CustomAttribute>>.None._N_constant_object;
        current = pos;
      }

      if (current >= 0)
        current = __GENERATED_PEG__RULE__identifier__(current, ref name, text);

      if (current >= 0)
      {
        NToken equal = default(NToken);
        Expr constantExpr = null;
        // Each step of the value part has its own variable, so a partial match never moves
        // current.
        int afterEqual = current < text.Length && text[current] == '=' ? current + 1 : -1;
        if (afterEqual >= 0)
          equal = new NToken(current, afterEqual);
        int afterValue = -1;
        if (afterEqual >= 0)
        {
          int afterSpace = __GENERATED_PEG__RULE__s__(afterEqual, text);
          afterValue = afterSpace < 0 ? -1 : __GENERATED_PEG__RULE__constantExpression__(afterSpace, ref constantExpr, text);
        }
        if (afterValue >= 0)
        {
          // The '=' token and the expression are kept together as one tuple inside Some.
          value = new option<Nemerle.Builtins.Tuple<NToken, Expr>>.Some(new Nemerle.Builtins.Tuple<NToken, Expr>(equal, constantExpr));
          current = afterValue;
        }
        else
        {
          value = option<Nemerle.Builtins.Tuple<NToken, Expr>>.None._N_constant_object;
        }
      }

      int end = current;
      __GENERATED_PEG__Memeoize_Pos__enumMemberDeclaration__ = pos;
      __GENERATED_PEG__Memeoize_End__enumMemberDeclaration__ = end;
      if (end >= 0)
      {
        result = enumMemberDeclaration(enumMemberAttributes, name, value);
        // Unlike typeBody and enumBody, this Location ends at the returned position itself, so it
        // covers whatever the last matched step consumed.
        result.Location = new Location(_parsingSource, pos, end);
        __GENERATED_PEG__Memeoize_Res__enumMemberDeclaration__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___enumMemberDeclaration__ < pos)
      {
        __GENERATED_PEG__MaxRollback___enumMemberDeclaration__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Matches one required enum member, then any number of ', member' pairs, then an optional
    /// trailing ','. The builder gets the first member, the list of (comma, member) pairs and the
    /// trailing comma token, which stays default(NToken) when absent. For 'A, B,' the first member
    /// is A, rest holds one pair of the comma after A with B, and the final comma becomes
    /// trailingComma.
    /// </summary>
    private int __GENERATED_PEG__RULE__enumMemberDeclarations__(int pos, ref list<TypeMember> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__enumMemberDeclarations__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__enumMemberDeclarations__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__enumMemberDeclarations__;
        return __GENERATED_PEG__Memeoize_End__enumMemberDeclarations__;
      }

      __GENERATED_PEG__Memeoize_Pos__enumMemberDeclarations__ = pos;
      TypeMember first = null;
      List<Nemerle.Builtins.Tuple<NToken, TypeMember>> rest = null;
      NToken trailingComma = default(NToken);

      int current = __GENERATED_PEG__RULE__enumMemberDeclaration__(pos, ref first, text);
      if (current >= 0)
      {
        rest = new List<Nemerle.Builtins.Tuple<NToken, TypeMember>>();
        NToken comma = default(NToken);
        TypeMember member = null;
        while (true)
        {
          // A comma counts in the loop only if a member follows it. Otherwise the loop ends with
          // current still on the comma, so the trailing-comma step below can take it.
          int afterComma = current < text.Length && text[current] == ',' ? current + 1 : -1;
          if (afterComma >= 0)
            comma = new NToken(current, afterComma);
          int next = -1;
          if (afterComma >= 0)
          {
            int afterSpace = __GENERATED_PEG__RULE__s__(afterComma, text);
            next = afterSpace < 0 ? -1 : __GENERATED_PEG__RULE__enumMemberDeclaration__(afterSpace, ref member, text);
          }
          if (next < 0)
            break;
          rest.Add(new Nemerle.Builtins.Tuple<NToken, TypeMember>(comma, member));
          current = next;
        }

        if (current >= 0)
        {
          NToken lastComma = default(NToken);
          int afterLastComma = current < text.Length && text[current] == ',' ? current + 1 : -1;
          if (afterLastComma >= 0)
            lastComma = new NToken(current, afterLastComma);
          // The trailing comma is taken only if the s rule succeeds after it; then current moves
          // past both.
          int afterSpace = afterLastComma < 0 ? -1 : __GENERATED_PEG__RULE__s__(afterLastComma, text);
          if (afterSpace >= 0)
          {
            trailingComma = lastComma;
            current = afterSpace;
          }
        }
      }

      int end = current;
      __GENERATED_PEG__Memeoize_Pos__enumMemberDeclarations__ = pos;
      __GENERATED_PEG__Memeoize_End__enumMemberDeclarations__ = end;
      if (end >= 0)
      {
        result = enumMemberDeclarations(first, rest, trailingComma);
        __GENERATED_PEG__Memeoize_Res__enumMemberDeclarations__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___enumMemberDeclarations__ < pos)
      {
        __GENERATED_PEG__MaxRollback___enumMemberDeclarations__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Matches '{', the s rule, an optional member list, '}' and the s rule again. Unlike typeBody,
    /// the members are wrapped in an option. A body whose first member does not match yields None
    /// rather than an empty list, because enumMemberDeclarations fails without a first member.
    /// </summary>
    private int __GENERATED_PEG__RULE__enumBody__(int pos, ref VToken<list<TypeMember>> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__enumBody__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__enumBody__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__enumBody__;
        return __GENERATED_PEG__Memeoize_End__enumBody__;
      }

      __GENERATED_PEG__Memeoize_Pos__enumBody__ = pos;
      NToken enumBodyStart = default(NToken);
      option<list<TypeMember>> enumMemberDeclarations = null;
      NToken enumBodyEnd = default(NToken);

      int current = pos < text.Length && text[pos] == '{' ? pos + 1 : -1;
      if (current >= 0)
        enumBodyStart = new NToken(pos, current);
      if (current >= 0)
        current = __GENERATED_PEG__RULE__s__(current, text);

      if (current >= 0)
      {
        list<TypeMember> members = null;
        int next = __GENERATED_PEG__RULE__enumMemberDeclarations__(current, ref members, text);
        if (next >= 0)
        {
          enumMemberDeclarations = new option<list<TypeMember>>.Some(members);
          current = next;
        }
        else
        {
          // With None, current stays after the s rule, so '}' is looked for right there.
          enumMemberDeclarations = option<list<TypeMember>>.None._N_constant_object;
        }
      }

      if (current >= 0)
      {
        int closeStart = current;
        // The closing brace is required; its absence makes the whole body fail.
        current = closeStart < text.Length && text[closeStart] == '}' ? closeStart + 1 : -1;
        if (current >= 0)
          enumBodyEnd = new NToken(closeStart, current);
      }
      if (current >= 0)
        current = __GENERATED_PEG__RULE__s__(current, text);

      int end = current;
      __GENERATED_PEG__Memeoize_Pos__enumBody__ = pos;
      __GENERATED_PEG__Memeoize_End__enumBody__ = end;
      if (end >= 0)
      {
        result = enumBody(enumBodyStart, enumMemberDeclarations, enumBodyEnd);
        // As in typeBody, the Location spans from '{' through '}' and leaves out the text after
        // the brace.
        result.Location = new Location(_parsingSource, enumBodyStart.StartPos, enumBodyEnd.EndPos);
        __GENERATED_PEG__Memeoize_Res__enumBody__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___enumBody__ < pos)
      {
        __GENERATED_PEG__MaxRollback___enumBody__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Consumes ';' followed by the s rule when both match, and otherwise returns pos unchanged, so
    /// it never fails. If ';' is followed by text the s rule rejects, the semicolon is not consumed
    /// either. It keeps no cache and no MaxRollback entry.
    /// </summary>
    private int __GENERATED_PEG__RULE__semicolonOpt__(int pos, string text)
    {
      int afterSemicolon = pos < text.Length && text[pos] == ';' ? pos + 1 : -1;
      int afterSpace = afterSemicolon < 0 ? -1 : __GENERATED_PEG__RULE__s__(afterSemicolon, text);
      return afterSpace < 0 ? pos : afterSpace;
    }

    /// <summary>
    /// Has the same shape as classStructInterfaceDeclaration, but with the single keyword enum. An
    /// optional enumBase replaces type parameters, bases and constraints, and enumBody replaces
    /// typeBody. The required parts are the keyword, the S rule, the identifier and the body; the
    /// rest become Some or None.
    /// </summary>
    private int __GENERATED_PEG__RULE__enumDeclaration__(int pos, ref TypeDeclaration result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__enumDeclaration__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__enumDeclaration__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__enumDeclaration__;
        return __GENERATED_PEG__Memeoize_End__enumDeclaration__;
      }

      __GENERATED_PEG__Memeoize_Pos__enumDeclaration__ = pos;
      option<list<CustomAttribute>> attributes;
      option<list<Modifier>> modifiers = null;
      NToken head = default(NToken);
      Identifier identifier = null;
      option<Expr> enumBase = null;
      VToken<list<TypeMember>> enumBody = null;
      NToken end = default(NToken);

      list<CustomAttribute> attributeList = null;
      int current = __GENERATED_PEG__RULE__attributes__(pos, ref attributeList, text);
      if (current >= 0)
      {
        attributes = new option<list<CustomAttribute>>.Some(attributeList);
      }
      else
      {
        attributes = option<list<CustomAttribute>>.None._N_constant_object;
        // The failed attributes call left a negative value in current, so matching restarts at
        // pos.
        current = pos;
      }

      if (current >= 0)
      {
        list<Modifier> modifierList = null;
        int next = __GENERATED_PEG__RULE__modifiers__(current, ref modifierList, text);
        if (next >= 0)
        {
          modifiers = new option<list<Modifier>>.Some(modifierList);
          current = next;
        }
        else
        {
          modifiers = option<list<Modifier>>.None._N_constant_object;
        }
      }

      if (current >= 0)
      {
        int keywordStart = current;
        // The keyword enum needs current + 3 < text.Length, meaning all four characters lie inside
        // text. For 'enum E{}' at 0, this gives head 0..4.
        if (current + 3 < text.Length && text[current] == 'e' && text[current + 1] == 'n' && text[current + 2] == 'u' && text[current + 3] == 'm')
          current = keywordStart + 4;
        else
          current = -1;
        if (current >= 0)
          head = new NToken(keywordStart, current);
      }

      if (current >= 0)
        current = __GENERATED_PEG__RULE__S__(current, text);
      if (current >= 0)
        current = __GENERATED_PEG__RULE__identifier__(current, ref identifier, text);

      // A failed enumBase leaves current unchanged. A ':' not followed by a matching type is
      // therefore left for enumBody, which fails because it needs '{' there.
      if (current >= 0)
      {
        Expr baseType = null;
        int next = __GENERATED_PEG__RULE__enumBase__(current, ref baseType, text);
        if (next >= 0)
        {
          enumBase = new option<Expr>.Some(baseType);
          current = next;
        }
        else
        {
          enumBase = option<Expr>.None._N_constant_object;
        }
      }

      if (current >= 0)
        current = __GENERATED_PEG__RULE__enumBody__(current, ref enumBody, text);

      if (current >= 0)
      {
        int bodyEnd = current;
        // semicolonOpt never fails, so end always gets a token here, empty when no ';' follows.
        current = __GENERATED_PEG__RULE__semicolonOpt__(bodyEnd, text);
        if (current >= 0)
          end = new NToken(bodyEnd, current);
      }

      int endPos = current;
      __GENERATED_PEG__Memeoize_Pos__enumDeclaration__ = pos;
      __GENERATED_PEG__Memeoize_End__enumDeclaration__ = endPos;
      if (endPos >= 0)
      {
        result = enumDeclaration(attributes, modifiers, head, identifier, enumBase, enumBody, end);
        // The Location spans from pos, including attributes and modifiers, to the end of the
        // optional semicolon part.
        result.Location = new Location(_parsingSource, pos, end.EndPos);
        __GENERATED_PEG__Memeoize_Res__enumDeclaration__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___enumDeclaration__ < pos)
      {
        __GENERATED_PEG__MaxRollback___enumDeclaration__ = pos;
      }
      return endPos;
    }
  }
}
