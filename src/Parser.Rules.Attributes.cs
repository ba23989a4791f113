/*
 * Rule functions for the top of a compilation unit, namespace members, delegates, attributes,
 * modifiers and type parameters, with the keyword tables they scan. Each rule takes a start
 * position and returns the position after its match, or -1 on failure. On success it passes its
 * parts to the action of the same name and usually sets the node's Location. Each rule keeps one
 * memo slot (last start, end, result) and, on failure, its furthest failed start. Parse resets
 * both before every run. Sequences stop at the first -1, and choices try alternatives in order
 * from the same position.
 */
using Nemerle.Core;
using Nemerle.Peg;
using Nemerle.Builtins;
using System.Collections.Generic;

namespace CSharpParser
{
  public partial class Parser
  {
    // The keywords of the choices below. In each array no keyword is a prefix of another, so at
    // most one of them matches at a position, and the order of the array does not matter.
    private static readonly string[] ModifierKeywords = { "new", "public", "protected", "internal", "private", "abstract", "sealed", "static", "readonly", "volatile", "virtual", "override", "extern", "unsafe", "partial" };
    /// <summary>
    /// attributeTarget scans this table in order and takes the first keyword whose characters all
    /// match at the position.
    /// </summary>
    private static readonly string[] AttributeTargetKeywords = { "field", "event", "method", "param", "property", "return", "type" };
    /// <summary>
    /// varianceAnnotation scans this table for the keyword before a type parameter's name.
    /// </summary>
    private static readonly string[] VarianceKeywords = { "in", "out" };
    /// <summary>
    /// parameterModifier scans this table the same way. "this" is here alongside "ref", "out" and
    /// "params".
    /// </summary>
    private static readonly string[] ParameterModifierKeywords = { "ref", "out", "params", "this" };

    #region start: CompilationUnit = initS compilationUnit !any;
    /// <summary>
    /// The entry rule: leading white space (and a pre-processor line), the compilation unit, then
    /// nothing more. Text left over after the unit fails the whole parse.
    /// </summary>
    private int __GENERATED_PEG__RULE__start__(int pos, ref CompilationUnit result, string text)
    {
      // Memo hit: the slot remembers only the last start position this rule was called at. Its end
      // is returned at once; on success the stored result is handed back too. On a remembered
      // failure the result is -1 and result is left as the caller passed it.
      if (__GENERATED_PEG__Memeoize_Pos__start__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__start__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__start__;
        return __GENERATED_PEG__Memeoize_End__start__;
      }

      __GENERATED_PEG__Memeoize_Pos__start__ = pos;
      CompilationUnit unit = null;
      // initS runs first and the compilation unit starts where it ends. A -1 from either step
      // skips the rest and falls through to the failure branch.
      int end = __GENERATED_PEG__RULE__initS__(pos, text);
      if (end >= 0)
        end = __GENERATED_PEG__RULE__compilationUnit__(end, ref unit, text);
      // !any: succeeds only where no character is left.
      if (end >= 0 && __GENERATED_PEG__RULE__any__(end, text) >= 0)
        end = -1;

      // The position is stored a second time because the body may call the same rule at other
      // positions and overwrite the slot. Writing it again keeps position, end and result from
      // this one call together.
      __GENERATED_PEG__Memeoize_Pos__start__ = pos;
      __GENERATED_PEG__Memeoize_End__start__ = end;
      if (end >= 0)
      {
        result = start(unit);
        // The span is the unit's own, so the leading white space and line skipped by initS lie
        // before it.
        result.Location = new Location(_parsingSource, unit.StartPos, unit.EndPos);
        __GENERATED_PEG__Memeoize_Res__start__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___start__ < pos)
      {
        // Reached only when this failure starts beyond every earlier failure of the rule. Failures
        // at 12 and then at 5 leave 12, so the value marks the furthest point where the rule could
        // not go on.
        __GENERATED_PEG__MaxRollback___start__ = pos;
      }
      return end;
    }
    #endregion

    #region compilationUnit: CompilationUnit = externAliasDirectives usingDirectives globalAttributes namespaceMemberDeclarations;
    /// <summary>
    /// All four parts are zero-or-more lists, so this rule matches at any position, consuming
    /// nothing when none of them is there.
    /// </summary>
    private int __GENERATED_PEG__RULE__compilationUnit__(int pos, ref CompilationUnit result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__compilationUnit__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__compilationUnit__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__compilationUnit__;
        return __GENERATED_PEG__Memeoize_End__compilationUnit__;
      }

      __GENERATED_PEG__Memeoize_Pos__compilationUnit__ = pos;
      list<ExternAlias> externAliases = null;
      list<UsingDirective> usingDirectives = null;
      list<CustomAttribute> globalAttributes = null;
      list<NamespaceNode> members = null;
      // Each part starts where the previous one ended. The refs stay null for parts not reached,
      // but the action below runs only after all four have succeeded.
      int end = __GENERATED_PEG__RULE__externAliasDirectives__(pos, ref externAliases, text);
      if (end >= 0)
        end = __GENERATED_PEG__RULE__usingDirectives__(end, ref usingDirectives, text);
      if (end >= 0)
        end = __GENERATED_PEG__RULE__globalAttributes__(end, ref globalAttributes, text);
      if (end >= 0)
        end = __GENERATED_PEG__RULE__namespaceMemberDeclarations__(end, ref members, text);

      __GENERATED_PEG__Memeoize_Pos__compilationUnit__ = pos;
      __GENERATED_PEG__Memeoize_End__compilationUnit__ = end;
      if (end >= 0)
      {
        result = compilationUnit(externAliases, usingDirectives, globalAttributes, members);
        // The span runs from pos, after initS, to the end of the last part.
        result.Location = new Location(_parsingSource, pos, end);
        __GENERATED_PEG__Memeoize_Res__compilationUnit__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___compilationUnit__ < pos)
      {
        __GENERATED_PEG__MaxRollback___compilationUnit__ = pos;
      }
      return end;
    }
    #endregion

    #region namespaceMemberDeclarations: list[NamespaceNode] = namespaceMemberDeclaration*;
    /// <summary>
    /// Zero or more members; the loop stops at the first position where no member parses, and the
    /// caller decides what must come there ('}' in a namespace body, the end of the text at the top).
    /// </summary>
    private int __GENERATED_PEG__RULE__namespaceMemberDeclarations__(int pos, ref list<NamespaceNode> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__namespaceMemberDeclarations__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__namespaceMemberDeclarations__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__namespaceMemberDeclarations__;
        return __GENERATED_PEG__Memeoize_End__namespaceMemberDeclarations__;
      }

      __GENERATED_PEG__Memeoize_Pos__namespaceMemberDeclarations__ = pos;
      // The members are collected in order of appearance. member is overwritten by each successful
      // call before it is added.
      var members = new List<NamespaceNode>();
      NamespaceNode member = null;
      int current = pos;
      // The loop moves forward only while a member consumes text. A member that matched while
      // consuming nothing would leave current unchanged and repeat the same call.
      while (true)
      {
        // Each call moves namespaceMemberDeclaration's single memo slot to the new position. A
        // failed call leaves member as it was and ends the loop.
        int next = __GENERATED_PEG__RULE__namespaceMemberDeclaration__(current, ref member, text);
        if (next < 0)
          break;
        members.Add(member);
        current = next;
      }

      // The star never fails, so end is current: pos itself when no member parses, for example at
      // the '}' of an empty namespace body.
      int end = current;
      __GENERATED_PEG__Memeoize_Pos__namespaceMemberDeclarations__ = pos;
      __GENERATED_PEG__Memeoize_End__namespaceMemberDeclarations__ = end;
      if (end >= 0)
      {
        result = namespaceMemberDeclarations(members);
        __GENERATED_PEG__Memeoize_Res__namespaceMemberDeclarations__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___namespaceMemberDeclarations__ < pos)
      {
        __GENERATED_PEG__MaxRollback___namespaceMemberDeclarations__ = pos;
      }
      return end;
    }
    #endregion

    #region namespaceMemberDeclaration: NamespaceNode = namespaceDeclaration / namespaceTypeDeclaration;
    private int __GENERATED_PEG__RULE__namespaceMemberDeclaration__(int pos, ref NamespaceNode result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__namespaceMemberDeclaration__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__namespaceMemberDeclaration__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__namespaceMemberDeclaration__;
        return __GENERATED_PEG__Memeoize_End__namespaceMemberDeclaration__;
      }

      __GENERATED_PEG__Memeoize_Pos__namespaceMemberDeclaration__ = pos;
      NamespaceNode member = null;
      // A namespace declaration is tried first. A type declaration is tried from the same pos only
      // when that fails.
      int end = __GENERATED_PEG__RULE__namespaceDeclaration__(pos, ref member, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__namespaceTypeDeclaration__(pos, ref member, text);

      __GENERATED_PEG__Memeoize_Pos__namespaceMemberDeclaration__ = pos;
      __GENERATED_PEG__Memeoize_End__namespaceMemberDeclaration__ = end;
      if (end >= 0)
      {
        result = namespaceMemberDeclaration(member);
        // The location copies the chosen member's span, so both alternatives must have set a
        // location on their nodes.
        result.Location = new Location(_parsingSource, member.StartPos, member.EndPos);
        __GENERATED_PEG__Memeoize_Res__namespaceMemberDeclaration__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___namespaceMemberDeclaration__ < pos)
      {
        __GENERATED_PEG__MaxRollback___namespaceMemberDeclaration__ = pos;
      }
      return end;
    }
    #endregion

    #region namespaceTypeDeclaration: NamespaceNode.TypeDeclaration = typeDeclaration;
    private int __GENERATED_PEG__RULE__namespaceTypeDeclaration__(int pos, ref NamespaceNode result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__namespaceTypeDeclaration__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__namespaceTypeDeclaration__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__namespaceTypeDeclaration__;
        return __GENERATED_PEG__Memeoize_End__namespaceTypeDeclaration__;
      }

      __GENERATED_PEG__Memeoize_Pos__namespaceTypeDeclaration__ = pos;
      TypeDeclaration declaration = null;
      // The only part is the type declaration, so this rule succeeds exactly where typeDeclaration
      // does and ends at the same position.
      int end = __GENERATED_PEG__RULE__typeDeclaration__(pos, ref declaration, text);

      __GENERATED_PEG__Memeoize_Pos__namespaceTypeDeclaration__ = pos;
      __GENERATED_PEG__Memeoize_End__namespaceTypeDeclaration__ = end;
      if (end >= 0)
      {
        result = namespaceTypeDeclaration(declaration);
        // The wrapper takes the declaration's span as its own.
        result.Location = new Location(_parsingSource, declaration.StartPos, declaration.EndPos);
        __GENERATED_PEG__Memeoize_Res__namespaceTypeDeclaration__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___namespaceTypeDeclaration__ < pos)
      {
        __GENERATED_PEG__MaxRollback___namespaceTypeDeclaration__ = pos;
      }
      return end;
    }
    #endregion

    #region typeDeclaration: TypeDeclaration = classStructInterfaceDeclaration / enumDeclaration / delegateDeclaration;
    /// <summary>
    /// The three alternatives all begin with attributes? modifiers?, which are memoized, so the
    /// later alternatives do not parse them again at the same position.
    /// </summary>
    private int __GENERATED_PEG__RULE__typeDeclaration__(int pos, ref TypeDeclaration result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__typeDeclaration__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeDeclaration__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeDeclaration__;
        return __GENERATED_PEG__Memeoize_End__typeDeclaration__;
      }

      __GENERATED_PEG__Memeoize_Pos__typeDeclaration__ = pos;
      TypeDeclaration declaration = null;
      // Class, struct or interface first, then enum, then delegate. The first to succeed wins and
      // the rest are not tried.
      int end = __GENERATED_PEG__RULE__classStructInterfaceDeclaration__(pos, ref declaration, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__enumDeclaration__(pos, ref declaration, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__delegateDeclaration__(pos, ref declaration, text);

      __GENERATED_PEG__Memeoize_Pos__typeDeclaration__ = pos;
      __GENERATED_PEG__Memeoize_End__typeDeclaration__ = end;
      if (end >= 0)
      {
        result = typeDeclaration(declaration);
        result.Location = new Location(_parsingSource, declaration.StartPos, declaration.EndPos);
        __GENERATED_PEG__Memeoize_Res__typeDeclaration__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeDeclaration__ < pos)
      {
        __GENERATED_PEG__MaxRollback___typeDeclaration__ = pos;
      }
      return end;
    }
    #endregion

    #region delegateDeclaration: TypeDeclaration.Delegate = attributes? modifiers? "delegate"S anyType identifier typeParameterList? "("s formalParameterList? ")"s typeParameterConstraintsClauses? ";"s;
    /// <summary>
    /// A delegate type. The location runs from pos, so it includes the attributes and modifiers,
    /// to the end of the ';'.
    /// </summary>
    private int __GENERATED_PEG__RULE__delegateDeclaration__(int pos, ref TypeDeclaration result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__delegateDeclaration__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__delegateDeclaration__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__delegateDeclaration__;
        return __GENERATED_PEG__Memeoize_End__delegateDeclaration__;
      }

      __GENERATED_PEG__Memeoize_Pos__delegateDeclaration__ = pos;
      // These two need no initial value, since each is set on both branches below. The later
      // options start null and stay null if an earlier step fails; the action runs only on
      // success, when every one of them is Some or None.
      option<list<CustomAttribute>> attributes;
      option<list<Modifier>> modifiers;
      NToken head = default(NToken);
      Expr returnType = null;
      Identifier name = null;
      option<list<TypeParameter>> typeParameters = null;
      NToken openParen = default(NToken);
      option<list<FormalParameter>> formalParameters = null;
      NToken closeParen = default(NToken);
      option<list<TypeParameterConstraintClause>> constraints = null;
      NToken semicolon = default(NToken);

      // The attributes and the modifiers are optional: when they fail, current stays where it was.
      list<CustomAttribute> attributeList = null;
      // For "[A] public delegate void D();" attributes ends after "[A] " and modifiers after
      // "public ", and the keyword test starts there. Without attributes or modifiers the keyword
      // test starts at pos.
      int current = __GENERATED_PEG__RULE__attributes__(pos, ref attributeList, text);
      if (current >= 0)
      {
        attributes = new option<list<CustomAttribute>>.Some(attributeList);
      }
      else
      {
        attributes = option<list<CustomAttribute>>.None._N_constant_object;
        current = pos;
      }

      list<Modifier> modifierList = null;
      // modifiers starts after any attributes. On failure afterModifiers is -1 and current is
      // kept.
      int afterModifiers = __GENERATED_PEG__RULE__modifiers__(current, ref modifierList, text);
      if (afterModifiers >= 0)
      {
        modifiers = new option<list<Modifier>>.Some(modifierList);
        current = afterModifiers;
      }
      else
      {
        modifiers = option<list<Modifier>>.None._N_constant_object;
      }

      // "delegate": the bounds test covers its last character before any is read.
      {
        int keywordStart = current;
        // For a keyword at 0 in a text of length 8, the test 0 + 7 < 8 lets index 7 be the last
        // character read. On any mismatch current becomes -1 and every later step is skipped.
        if (current + 7 < text.Length && text[current] == 'd' && text[current + 1] == 'e' && text[current + 2] == 'l' && text[current + 3] == 'e' && text[current + 4] == 'g' && text[current + 5] == 'a' && text[current + 6] == 't' && text[current + 7] == 'e')
          current = keywordStart + 8;
        else
          current = -1;
        if (current >= 0)
          head = new NToken(keywordStart, current);
      }
      if (current >= 0)
        current = __GENERATED_PEG__RULE__S__(current, text);
      if (current >= 0)
        current = __GENERATED_PEG__RULE__anyType__(current, ref returnType, text);
      if (current >= 0)
        current = __GENERATED_PEG__RULE__identifier__(current, ref name, text);

      if (current >= 0)
      {
        list<TypeParameter> parameterList = null;
        // A failed type parameter list leaves current unchanged, so "D(" goes straight on to the
        // '(' test.
        int next = __GENERATED_PEG__RULE__typeParameterList__(current, ref parameterList, text);
        if (next >= 0)
        {
          typeParameters = new option<list<TypeParameter>>.Some(parameterList);
          current = next;
        }
        else
        {
          typeParameters = option<list<TypeParameter>>.None._N_constant_object;
        }
      }

      if (current >= 0)
      {
        // The bound is tested before the character is read. A text that ends right after the name
        // fails here with -1 and does not throw.
        int next = current < text.Length && text[current] == '(' ? current + 1 : -1;
        if (next >= 0)
          openParen = new NToken(current, next);
        current = next;
      }
      if (current >= 0)
        current = __GENERATED_PEG__RULE__s__(current, text);

      if (current >= 0)
      {
        // "()" fails formalParameterList, and the option is then None.
        list<FormalParameter> parameterList = null;
        // "void D(int x)" gives Some with one parameter, and current moves to the ')'.
        int next = __GENERATED_PEG__RULE__formalParameterList__(current, ref parameterList, text);
        if (next >= 0)
        {
          formalParameters = new option<list<FormalParameter>>.Some(parameterList);
          current = next;
        }
        else
        {
          formalParameters = option<list<FormalParameter>>.None._N_constant_object;
        }
      }

      if (current >= 0)
      {
        int next = current < text.Length && text[current] == ')' ? current + 1 : -1;
        if (next >= 0)
          closeParen = new NToken(current, next);
        current = next;
      }
      if (current >= 0)
        current = __GENERATED_PEG__RULE__s__(current, text);

      if (current >= 0)
      {
        list<TypeParameterConstraintClause> clauses = null;
        // Constraint clauses come after the ')' and are optional. "where T : class" is read here;
        // without one, current stays at the ';'.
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
      {
        // The ';' is required, and its token's EndPos ends the node's span.
        int next = current < text.Length && text[current] == ';' ? current + 1 : -1;
        if (next >= 0)
          semicolon = new NToken(current, next);
        current = next;
      }
      if (current >= 0)
        current = __GENERATED_PEG__RULE__s__(current, text);

      int end = current;
      __GENERATED_PEG__Memeoize_Pos__delegateDeclaration__ = pos;
      __GENERATED_PEG__Memeoize_End__delegateDeclaration__ = end;
      if (end >= 0)
      {
        result = delegateDeclaration(attributes, modifiers, head, returnType, name, typeParameters, openParen, formalParameters, closeParen, constraints, semicolon);
        result.Location = new Location(_parsingSource, pos, semicolon.EndPos);
        __GENERATED_PEG__Memeoize_Res__delegateDeclaration__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___delegateDeclaration__ < pos)
      {
        __GENERATED_PEG__MaxRollback___delegateDeclaration__ = pos;
      }
      return end;
    }
    #endregion

    #region attributes: list[CustomAttribute] = attributeSection+;
    /// <summary>
    /// One or more sections, their attributes in one list. With no section at pos the rule fails,
    /// which its callers (all of the form attributes?) take as None.
    /// </summary>
    private int __GENERATED_PEG__RULE__attributes__(int pos, ref list<CustomAttribute> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__attributes__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__attributes__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__attributes__;
        return __GENERATED_PEG__Memeoize_End__attributes__;
      }

      __GENERATED_PEG__Memeoize_Pos__attributes__ = pos;
      // Each section adds its own list, so "[A][B, C]" collects [[A], [B, C]] for the action.
      var sections = new List<list<CustomAttribute>>();
      list<CustomAttribute> section = null;
      int current = pos;
      while (true)
      {
        // Each call moves attributeSection's memo slot to the next position. A failed call ends
        // the loop without touching section.
        int next = __GENERATED_PEG__RULE__attributeSection__(current, ref section, text);
        if (next < 0)
          break;
        sections.Add(section);
        current = next;
      }

      // With no section, current is still pos but end becomes -1, so "attributes?" in the callers
      // sees None and does not move.
      int end = sections.Count > 0 ? current : -1;
      __GENERATED_PEG__Memeoize_Pos__attributes__ = pos;
      __GENERATED_PEG__Memeoize_End__attributes__ = end;
      if (end >= 0)
      {
        result = attributes(sections);
        __GENERATED_PEG__Memeoize_Res__attributes__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___attributes__ < pos)
      {
        __GENERATED_PEG__MaxRollback___attributes__ = pos;
      }
      return end;
    }
    #endregion

    #region attributeSection: list[CustomAttribute] = "["s attributeTargetSpecifier? attributeList ","s? "]"s;
    /// <summary>
    /// One bracketed section; every attribute in it gets the section's target. The result is a
    /// list, so no location is set here: each attribute carries its own.
    /// </summary>
    private int __GENERATED_PEG__RULE__attributeSection__(int pos, ref list<CustomAttribute> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__attributeSection__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__attributeSection__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__attributeSection__;
        return __GENERATED_PEG__Memeoize_End__attributeSection__;
      }

      __GENERATED_PEG__Memeoize_Pos__attributeSection__ = pos;
      NToken openBracket = default(NToken);
      option<CustomAttributeTarget> target = null;
      list<Tuple<Location, Expr, list<FunctionArgument>>> attributeList = null;
      NToken trailingComma = default(NToken);
      NToken closeBracket = default(NToken);

      // '[' is tested at pos with the bound first, so a text that ends at pos fails.
      int current = pos < text.Length && text[pos] == '[' ? pos + 1 : -1;
      if (current >= 0)
        openBracket = new NToken(pos, current);
      if (current >= 0)
        current = __GENERATED_PEG__RULE__s__(current, text);

      if (current >= 0)
      {
        CustomAttributeTarget specifier = null;
        // When no ':' follows the keyword, the specifier fails, target becomes None and current
        // stays, so attributeList reads from the same place. "[return: X]" gives target return and
        // the attribute X.
        int next = __GENERATED_PEG__RULE__attributeTargetSpecifier__(current, ref specifier, text);
        if (next >= 0)
        {
          target = new option<CustomAttributeTarget>.Some(specifier);
          current = next;
        }
        else
        {
          target = option<CustomAttributeTarget>.None._N_constant_object;
        }
      }

      // At least one attribute is required, so "[]" fails the whole section.
      if (current >= 0)
        current = __GENERATED_PEG__RULE__attributeList__(current, ref attributeList, text);

      if (current >= 0)
      {
        // The trailing comma is optional: when it is missing, current does not move and the token
        // stays empty.
        int afterComma = current < text.Length && text[current] == ',' ? current + 1 : -1;
        // s is tried only after a comma. In "[A, ]" attributeList stops before the ','; the comma
        // token spans it, and current moves past the space to the ']'.
        int afterSpace = afterComma < 0 ? -1 : __GENERATED_PEG__RULE__s__(afterComma, text);
        if (afterSpace >= 0)
        {
          trailingComma = new NToken(current, afterComma);
          current = afterSpace;
        }
      }

      if (current >= 0)
      {
        // The ']' is required. A missing one fails the section, and attributes then stops at the
        // previous section.
        int next = current < text.Length && text[current] == ']' ? current + 1 : -1;
        if (next >= 0)
          closeBracket = new NToken(current, next);
        current = next;
      }
      if (current >= 0)
        current = __GENERATED_PEG__RULE__s__(current, text);

      int end = current;
      __GENERATED_PEG__Memeoize_Pos__attributeSection__ = pos;
      __GENERATED_PEG__Memeoize_End__attributeSection__ = end;
      if (end >= 0)
      {
        result = attributeSection(openBracket, target, attributeList, trailingComma, closeBracket);
        __GENERATED_PEG__Memeoize_Res__attributeSection__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___attributeSection__ < pos)
      {
        __GENERATED_PEG__MaxRollback___attributeSection__ = pos;
      }
      return end;
    }
    #endregion

    #region attributeTargetSpecifier: CustomAttributeTarget = attributeTarget ":"s;
    private int __GENERATED_PEG__RULE__attributeTargetSpecifier__(int pos, ref CustomAttributeTarget result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__attributeTargetSpecifier__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__attributeTargetSpecifier__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__attributeTargetSpecifier__;
        return __GENERATED_PEG__Memeoize_End__attributeTargetSpecifier__;
      }

      __GENERATED_PEG__Memeoize_Pos__attributeTargetSpecifier__ = pos;
      CustomAttributeTarget target = null;
      NToken colon = default(NToken);
      // The target keyword comes first. When it fails, the ':' test is skipped and the rule fails.
      int end = __GENERATED_PEG__RULE__attributeTarget__(pos, ref target, text);
      if (end >= 0)
      {
        // The ':' must come right where attributeTarget stopped, that is, after the keyword and
        // whatever its S consumed.
        int next = end < text.Length && text[end] == ':' ? end + 1 : -1;
        if (next >= 0)
          colon = new NToken(end, next);
        end = next;
      }
      if (end >= 0)
        end = __GENERATED_PEG__RULE__s__(end, text);

      __GENERATED_PEG__Memeoize_Pos__attributeTargetSpecifier__ = pos;
      __GENERATED_PEG__Memeoize_End__attributeTargetSpecifier__ = end;
      if (end >= 0)
      {
        result = attributeTargetSpecifier(target, colon);
        // The span runs from the keyword to the colon, leaving out the white space s consumed
        // after it.
        result.Location = new Location(_parsingSource, target.StartPos, colon.EndPos);
        __GENERATED_PEG__Memeoize_Res__attributeTargetSpecifier__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___attributeTargetSpecifier__ < pos)
      {
        __GENERATED_PEG__MaxRollback___attributeTargetSpecifier__ = pos;
      }
      return end;
    }
    #endregion

    #region attributeTarget: CustomAttributeTarget = ("field" / "event" / "method" / "param" / "property" / "return" / "type") S;
    /// <summary>
    /// The targets allowed inside a namespace; "assembly" and "module" belong to
    /// globalAttributeTarget only. The location covers the keyword alone.
    /// </summary>
    private int __GENERATED_PEG__RULE__attributeTarget__(int pos, ref CustomAttributeTarget result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__attributeTarget__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__attributeTarget__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__attributeTarget__;
        return __GENERATED_PEG__Memeoize_End__attributeTarget__;
      }

      __GENERATED_PEG__Memeoize_Pos__attributeTarget__ = pos;
      NToken keyword = default(NToken);
      int keywordEnd = -1;
      // The candidates are tried in table order, and the first whose characters all match wins.
      foreach (string candidate in AttributeTargetKeywords)
      {
        // The length test comes first, so text[pos + k] never reads past the text. "type" at pos
        // 10 of a 12-character text gives 14 > 12, so e = -1 and the candidate is skipped.
        int e = pos + candidate.Length <= text.Length ? pos + candidate.Length : -1;
        for (int k = 0; e >= 0 && k < candidate.Length; ++k)
        {
          if (text[pos + k] != candidate[k])
            e = -1;
        }
        if (e >= 0)
        {
          keywordEnd = e;
          break;
        }
      }
      if (keywordEnd >= 0)
        keyword = new NToken(pos, keywordEnd);
      // When no keyword matched, S is not called and the rule fails. A match that runs on into a
      // longer word fails S, and no other keyword is tried.
      int end = keywordEnd < 0 ? -1 : __GENERATED_PEG__RULE__S__(keywordEnd, text);

      __GENERATED_PEG__Memeoize_Pos__attributeTarget__ = pos;
      __GENERATED_PEG__Memeoize_End__attributeTarget__ = end;
      if (end >= 0)
      {
        result = attributeTarget(keyword);
        result.Location = new Location(_parsingSource, keyword.StartPos, keyword.EndPos);
        __GENERATED_PEG__Memeoize_Res__attributeTarget__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___attributeTarget__ < pos)
      {
        __GENERATED_PEG__MaxRollback___attributeTarget__ = pos;
      }
      return end;
    }
    #endregion

    #region attributeList: list[Tuple[Location, Expr, list[FunctionArgument]]] = attribute (","s attribute)*;
    /// <summary>
    /// A comma after the last attribute is left unconsumed, for the section's optional trailing
    /// comma.
    /// </summary>
    private int __GENERATED_PEG__RULE__attributeList__(int pos, ref list<Tuple<Location, Expr, list<FunctionArgument>>> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__attributeList__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__attributeList__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__attributeList__;
        return __GENERATED_PEG__Memeoize_End__attributeList__;
      }

      __GENERATED_PEG__Memeoize_Pos__attributeList__ = pos;
      Tuple<Location, Expr, list<FunctionArgument>> first = null;
      List<Tuple<NToken, Tuple<Location, Expr, list<FunctionArgument>>>> rest = null;
      // A failed first attribute leaves end at -1. The loop is skipped and rest stays null, which
      // the action never sees because it runs only on success.
      int end = __GENERATED_PEG__RULE__attribute__(pos, ref first, text);
      if (end >= 0)
      {
        rest = new List<Tuple<NToken, Tuple<Location, Expr, list<FunctionArgument>>>>();
        NToken comma = default(NToken);
        Tuple<Location, Expr, list<FunctionArgument>> item = null;
        while (true)
        {
          // Each pass tries ',' s attribute from end. "A, B" adds (',', B); in "A, ]" the
          // attribute after the comma fails and end stays before the ','.
          int next = end < text.Length && text[end] == ',' ? end + 1 : -1;
          if (next >= 0)
          {
            comma = new NToken(end, next);
            next = __GENERATED_PEG__RULE__s__(next, text);
          }
          if (next >= 0)
            next = __GENERATED_PEG__RULE__attribute__(next, ref item, text);
          // comma and item are overwritten on every pass, and a tuple is built from them only
          // after the whole pass succeeded.
          if (next < 0)
            break;
          rest.Add(new Tuple<NToken, Tuple<Location, Expr, list<FunctionArgument>>>(comma, item));
          end = next;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__attributeList__ = pos;
      __GENERATED_PEG__Memeoize_End__attributeList__ = end;
      if (end >= 0)
      {
        result = attributeList(first, rest);
        __GENERATED_PEG__Memeoize_Res__attributeList__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___attributeList__ < pos)
      {
        __GENERATED_PEG__MaxRollback___attributeList__ = pos;
      }
      return end;
    }
    #endregion

    #region attribute: Tuple[Location, Expr, list[FunctionArgument]] = qualifiedIdentifier attributeArguments?;
    /// <summary>
    /// The result is a tuple, not a node: the action puts the span of the name and arguments in
    /// it, and the section gives it to the attribute node it builds.
    /// </summary>
    private int __GENERATED_PEG__RULE__attribute__(int pos, ref Tuple<Location, Expr, list<FunctionArgument>> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__attribute__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__attribute__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__attribute__;
        return __GENERATED_PEG__Memeoize_End__attribute__;
      }

      __GENERATED_PEG__Memeoize_Pos__attribute__ = pos;
      Expr name = null;
      option<VToken<list<FunctionArgument>>> arguments = null;
      // qualifiedIdentifier reads the name, for example "System.Obsolete". When it fails the
      // arguments are not tried.
      int end = __GENERATED_PEG__RULE__qualifiedIdentifier__(pos, ref name, text);
      if (end >= 0)
      {
        VToken<list<FunctionArgument>> argumentList = null;
        // The arguments are optional. "Obsolete" alone gives None, and "Obsolete("x")" gives Some
        // with end past the ')' and the white space after it.
        int next = __GENERATED_PEG__RULE__attributeArguments__(end, ref argumentList, text);
        if (next >= 0)
        {
          arguments = new option<VToken<list<FunctionArgument>>>.Some(argumentList);
          end = next;
        }
        else
        {
          arguments = option<VToken<list<FunctionArgument>>>.None._N_constant_object;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__attribute__ = pos;
      __GENERATED_PEG__Memeoize_End__attribute__ = end;
      if (end >= 0)
      {
        result = attribute(name, arguments);
        __GENERATED_PEG__Memeoize_Res__attribute__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___attribute__ < pos)
      {
        __GENERATED_PEG__MaxRollback___attribute__ = pos;
      }
      return end;
    }
    #endregion

    #region attributeArguments: VToken[list[FunctionArgument]] = "("s argumentList? ")"s;
    /// <summary>
    /// The arguments in parentheses ("()" gives an empty list). The location spans the
    /// parentheses, without the white space after them.
    /// </summary>
    private int __GENERATED_PEG__RULE__attributeArguments__(int pos, ref VToken<list<FunctionArgument>> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__attributeArguments__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__attributeArguments__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__attributeArguments__;
        return __GENERATED_PEG__Memeoize_End__attributeArguments__;
      }

      __GENERATED_PEG__Memeoize_Pos__attributeArguments__ = pos;
      NToken openParen = default(NToken);
      option<list<FunctionArgument>> arguments = null;
      NToken closeParen = default(NToken);

      // The '(' is tested at pos with the bound first. On failure attribute falls back to None for
      // the arguments.
      int current = pos < text.Length && text[pos] == '(' ? pos + 1 : -1;
      if (current >= 0)
        openParen = new NToken(pos, current);
      if (current >= 0)
        current = __GENERATED_PEG__RULE__s__(current, text);

      if (current >= 0)
      {
        list<FunctionArgument> argumentList = null;
        // On "()" argumentList fails at the ')' and current stays, so the ')' test below still
        // succeeds.
        int next = __GENERATED_PEG__RULE__argumentList__(current, ref argumentList, text);
        if (next >= 0)
        {
          arguments = new option<list<FunctionArgument>>.Some(argumentList);
          current = next;
        }
        else
        {
          arguments = option<list<FunctionArgument>>.None._N_constant_object;
        }
      }

      if (current >= 0)
      {
        // A missing ')', as in "Obsolete(1", fails this rule. attribute then takes None and leaves
        // the '(' unconsumed.
        int next = current < text.Length && text[current] == ')' ? current + 1 : -1;
        if (next >= 0)
          closeParen = new NToken(current, next);
        current = next;
      }
      if (current >= 0)
        current = __GENERATED_PEG__RULE__s__(current, text);

      int end = current;
      __GENERATED_PEG__Memeoize_Pos__attributeArguments__ = pos;
      __GENERATED_PEG__Memeoize_End__attributeArguments__ = end;
      if (end >= 0)
      {
        result = attributeArguments(openParen, arguments, closeParen);
        result.Location = new Location(_parsingSource, openParen.StartPos, closeParen.EndPos);
        __GENERATED_PEG__Memeoize_Res__attributeArguments__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___attributeArguments__ < pos)
      {
        __GENERATED_PEG__MaxRollback___attributeArguments__ = pos;
      }
      return end;
    }
    #endregion

    #region modifiers: list[Modifier] = modifier+;
    private int __GENERATED_PEG__RULE__modifiers__(int pos, ref list<Modifier> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__modifiers__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__modifiers__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__modifiers__;
        return __GENERATED_PEG__Memeoize_End__modifiers__;
      }

      __GENERATED_PEG__Memeoize_Pos__modifiers__ = pos;
      // Each successful modifier consumes at least its keyword, so current advances. The loop ends
      // at the first word that is not a modifier: "public static class" gives two items with
      // current at "class".
      var items = new List<Modifier>();
      Modifier item = null;
      int current = pos;
      while (true)
      {
        // Each call moves modifier's memo slot to the next position, and a failed call leaves item
        // unchanged.
        int next = __GENERATED_PEG__RULE__modifier__(current, ref item, text);
        if (next < 0)
          break;
        items.Add(item);
        current = next;
      }

      // One modifier at least: with none the rule fails, and its callers take that as None.
      int end = items.Count > 0 ? current : -1;
      __GENERATED_PEG__Memeoize_Pos__modifiers__ = pos;
      __GENERATED_PEG__Memeoize_End__modifiers__ = end;
      if (end >= 0)
      {
        result = modifiers(items);
        __GENERATED_PEG__Memeoize_Res__modifiers__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___modifiers__ < pos)
      {
        __GENERATED_PEG__MaxRollback___modifiers__ = pos;
      }
      return end;
    }
    #endregion

    #region modifier: Modifier = ("new" / "public" / "protected" / "internal" / "private" / "abstract" / "sealed" / "static" / "readonly" / "volatile" / "virtual" / "override" / "extern" / "unsafe" / "partial") S;
    /// <summary>
    /// One modifier keyword. S rejects a keyword that runs on into an identifier ("newValue"). A
    /// Modifier is not a located node, so no location is set.
    /// </summary>
    private int __GENERATED_PEG__RULE__modifier__(int pos, ref Modifier result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__modifier__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__modifier__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__modifier__;
        return __GENERATED_PEG__Memeoize_End__modifier__;
      }

      __GENERATED_PEG__Memeoize_Pos__modifier__ = pos;
      NToken keyword = default(NToken);
      int keywordEnd = -1;
      foreach (string candidate in ModifierKeywords)
      {
        // The length test guards the character reads. "readonly" at pos 3 of a 10-character text
        // gives 11 > 10, so e = -1 and the next candidate is tried.
        int e = pos + candidate.Length <= text.Length ? pos + candidate.Length : -1;
        for (int k = 0; e >= 0 && k < candidate.Length; ++k)
        {
          if (text[pos + k] != candidate[k])
            e = -1;
        }
        if (e >= 0)
        {
          keywordEnd = e;
          break;
        }
      }
      if (keywordEnd >= 0)
        keyword = new NToken(pos, keywordEnd);
      // A keyword that matches but fails S, such as the start of "publicKey", fails the rule at
      // once, because the loop above has already stopped at that keyword.
      int end = keywordEnd < 0 ? -1 : __GENERATED_PEG__RULE__S__(keywordEnd, text);

      __GENERATED_PEG__Memeoize_Pos__modifier__ = pos;
      __GENERATED_PEG__Memeoize_End__modifier__ = end;
      if (end >= 0)
      {
        result = modifier(keyword);
        __GENERATED_PEG__Memeoize_Res__modifier__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___modifier__ < pos)
      {
        __GENERATED_PEG__MaxRollback___modifier__ = pos;
      }
      return end;
    }
    #endregion

    #region parameterModifier: FormalParameterModifier = ("ref" / "out" / "params" / "this") S;
    /// <summary>The location covers the keyword alone.</summary>
    private int __GENERATED_PEG__RULE__parameterModifier__(int pos, ref FormalParameterModifier result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__parameterModifier__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__parameterModifier__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__parameterModifier__;
        return __GENERATED_PEG__Memeoize_End__parameterModifier__;
      }

      __GENERATED_PEG__Memeoize_Pos__parameterModifier__ = pos;
      NToken keyword = default(NToken);
      int keywordEnd = -1;
      // "this string s" at 0: "ref", "out" and "params" mismatch on their first character, and
      // "this" matches, giving keywordEnd 4.
      foreach (string candidate in ParameterModifierKeywords)
      {
        int e = pos + candidate.Length <= text.Length ? pos + candidate.Length : -1;
        for (int k = 0; e >= 0 && k < candidate.Length; ++k)
        {
          if (text[pos + k] != candidate[k])
            e = -1;
        }
        if (e >= 0)
        {
          keywordEnd = e;
          break;
        }
      }
      if (keywordEnd >= 0)
        keyword = new NToken(pos, keywordEnd);
      // S must follow, so "outer" or "thisValue" at pos is not taken as a modifier.
      int end = keywordEnd < 0 ? -1 : __GENERATED_PEG__RULE__S__(keywordEnd, text);

      __GENERATED_PEG__Memeoize_Pos__parameterModifier__ = pos;
      __GENERATED_PEG__Memeoize_End__parameterModifier__ = end;
      if (end >= 0)
      {
        result = parameterModifier(keyword);
        result.Location = new Location(_parsingSource, keyword.StartPos, keyword.EndPos);
        __GENERATED_PEG__Memeoize_Res__parameterModifier__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___parameterModifier__ < pos)
      {
        __GENERATED_PEG__MaxRollback___parameterModifier__ = pos;
      }
      return end;
    }
    #endregion

    #region typeParameterList: list[TypeParameter] = "<"s typeParameter (","s typeParameter)* ">"s;
    private int __GENERATED_PEG__RULE__typeParameterList__(int pos, ref list<TypeParameter> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__typeParameterList__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeParameterList__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeParameterList__;
        return __GENERATED_PEG__Memeoize_End__typeParameterList__;
      }

      __GENERATED_PEG__Memeoize_Pos__typeParameterList__ = pos;
      NToken openAngle = default(NToken);
      TypeParameter first = null;
      List<Tuple<NToken, TypeParameter>> rest = null;
      NToken closeAngle = default(NToken);

      // "<T, U>" gives the '<' token, first T, rest [(',', U)] and the '>' token. "<>" fails
      // because the first type parameter is required.
      int current = pos < text.Length && text[pos] == '<' ? pos + 1 : -1;
      if (current >= 0)
        openAngle = new NToken(pos, current);
      if (current >= 0)
        current = __GENERATED_PEG__RULE__s__(current, text);
      // A failure here or at any later step sets current to -1. The rest of the sequence is
      // skipped and the caller's "typeParameterList?" sees None.
      if (current >= 0)
        current = __GENERATED_PEG__RULE__typeParameter__(current, ref first, text);
      if (current >= 0)
      {
        rest = new List<Tuple<NToken, TypeParameter>>();
        NToken comma = default(NToken);
        TypeParameter parameter = null;
        while (true)
        {
          // A ',' not followed by a type parameter fails the pass and current stays before it, so
          // "<T,>" then fails at the '>' test.
          int next = current < text.Length && text[current] == ',' ? current + 1 : -1;
          if (next >= 0)
          {
            comma = new NToken(current, next);
            next = __GENERATED_PEG__RULE__s__(next, text);
          }
          if (next >= 0)
            next = __GENERATED_PEG__RULE__typeParameter__(next, ref parameter, text);
          if (next < 0)
            break;
          rest.Add(new Tuple<NToken, TypeParameter>(comma, parameter));
          current = next;
        }
      }
      // The '>' is required. A list cut off before it fails as a whole.
      if (current >= 0)
      {
        int next = current < text.Length && text[current] == '>' ? current + 1 : -1;
        if (next >= 0)
          closeAngle = new NToken(current, next);
        current = next;
      }
      if (current >= 0)
        current = __GENERATED_PEG__RULE__s__(current, text);

      int end = current;
      __GENERATED_PEG__Memeoize_Pos__typeParameterList__ = pos;
      __GENERATED_PEG__Memeoize_End__typeParameterList__ = end;
      if (end >= 0)
      {
        result = typeParameterList(openAngle, first, rest, closeAngle);
        __GENERATED_PEG__Memeoize_Res__typeParameterList__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeParameterList__ < pos)
      {
        __GENERATED_PEG__MaxRollback___typeParameterList__ = pos;
      }
      return end;
    }
    #endregion

    #region typeParameter: TypeParameter = attributes? varianceAnnotation? identifier;
    /// <summary>The location runs from pos, so it includes the attributes, to the end of the name.</summary>
    private int __GENERATED_PEG__RULE__typeParameter__(int pos, ref TypeParameter result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__typeParameter__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeParameter__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeParameter__;
        return __GENERATED_PEG__Memeoize_End__typeParameter__;
      }

      __GENERATED_PEG__Memeoize_Pos__typeParameter__ = pos;
      option<list<CustomAttribute>> attributes;
      option<TypeParameterVariance> variance;
      Identifier name = null;

      list<CustomAttribute> attributeList = null;
      // Attributes come first and are optional. "[A] out T" reads "[A] ", then "out", then T.
      int current = __GENERATED_PEG__RULE__attributes__(pos, ref attributeList, text);
      if (current >= 0)
      {
        attributes = new option<list<CustomAttribute>>.Some(attributeList);
      }
      else
      {
        attributes = option<list<CustomAttribute>>.None._N_constant_object;
        current = pos;
      }

      // annotation is read only when varianceAnnotation succeeded. Otherwise variance is None and
      // its initial Normal value is not used.
      TypeParameterVariance annotation = TypeParameterVariance.Normal;
      int afterVariance = __GENERATED_PEG__RULE__varianceAnnotation__(current, ref annotation, text);
      if (afterVariance >= 0)
      {
        variance = new option<TypeParameterVariance>.Some(annotation);
        current = afterVariance;
      }
      else
      {
        variance = option<TypeParameterVariance>.None._N_constant_object;
      }

      // The name is required, so a failure here fails the type parameter even when attributes or a
      // variance were read.
      int end = __GENERATED_PEG__RULE__identifier__(current, ref name, text);

      __GENERATED_PEG__Memeoize_Pos__typeParameter__ = pos;
      __GENERATED_PEG__Memeoize_End__typeParameter__ = end;
      if (end >= 0)
      {
        result = typeParameter(attributes, variance, name);
        result.Location = new Location(_parsingSource, pos, name.EndPos);
        __GENERATED_PEG__Memeoize_Res__typeParameter__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeParameter__ < pos)
      {
        __GENERATED_PEG__MaxRollback___typeParameter__ = pos;
      }
      return end;
    }
    #endregion

    #region varianceAnnotation: TypeParameterVariance = ("in" / "out") S;
    /// <summary>The result is an enum, not a node, so no location is set.</summary>
    private int __GENERATED_PEG__RULE__varianceAnnotation__(int pos, ref TypeParameterVariance result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__varianceAnnotation__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__varianceAnnotation__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__varianceAnnotation__;
        return __GENERATED_PEG__Memeoize_End__varianceAnnotation__;
      }

      __GENERATED_PEG__Memeoize_Pos__varianceAnnotation__ = pos;
      NToken keyword = default(NToken);
      int keywordEnd = -1;
      // "in T" matches "in" and ends at 2. For a name such as "inner", "in" matches but S fails,
      // so the rule fails, variance is None and identifier reads "inner".
      foreach (string candidate in VarianceKeywords)
      {
        int e = pos + candidate.Length <= text.Length ? pos + candidate.Length : -1;
        for (int k = 0; e >= 0 && k < candidate.Length; ++k)
        {
          if (text[pos + k] != candidate[k])
            e = -1;
        }
        if (e >= 0)
        {
          keywordEnd = e;
          break;
        }
      }
      if (keywordEnd >= 0)
        keyword = new NToken(pos, keywordEnd);
      // The keyword token is built only for a match. When nothing matched, S is skipped and the
      // rule fails.
      int end = keywordEnd < 0 ? -1 : __GENERATED_PEG__RULE__S__(keywordEnd, text);

      __GENERATED_PEG__Memeoize_Pos__varianceAnnotation__ = pos;
      __GENERATED_PEG__Memeoize_End__varianceAnnotation__ = end;
      if (end >= 0)
      {
        result = varianceAnnotation(keyword);
        __GENERATED_PEG__Memeoize_Res__varianceAnnotation__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___varianceAnnotation__ < pos)
      {
        __GENERATED_PEG__MaxRollback___varianceAnnotation__ = pos;
      }
      return end;
    }
    #endregion

    #region typeParameterConstraintsClauses: list[TypeParameterConstraintClause] = typeParameterConstraintsClause+;
    private int __GENERATED_PEG__RULE__typeParameterConstraintsClauses__(int pos, ref list<TypeParameterConstraintClause> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__typeParameterConstraintsClauses__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeParameterConstraintsClauses__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeParameterConstraintsClauses__;
        return __GENERATED_PEG__Memeoize_End__typeParameterConstraintsClauses__;
      }

      __GENERATED_PEG__Memeoize_Pos__typeParameterConstraintsClauses__ = pos;
      var clauses = new List<TypeParameterConstraintClause>();
      TypeParameterConstraintClause clause = null;
      int current = pos;
      while (true)
      {
        // Each clause begins with "where", so "where T : class where U : new()" gives two clauses
        // and stops at the next token that is not "where".
        int next = __GENERATED_PEG__RULE__typeParameterConstraintsClause__(current, ref clause, text);
        if (next < 0)
          break;
        clauses.Add(clause);
        current = next;
      }

      // One clause at least: with none the rule fails, and its callers take that as None.
      int end = clauses.Count > 0 ? current : -1;
      __GENERATED_PEG__Memeoize_Pos__typeParameterConstraintsClauses__ = pos;
      __GENERATED_PEG__Memeoize_End__typeParameterConstraintsClauses__ = end;
      if (end >= 0)
      {
        result = typeParameterConstraintsClauses(clauses);
        __GENERATED_PEG__Memeoize_Res__typeParameterConstraintsClauses__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeParameterConstraintsClauses__ < pos)
      {
        __GENERATED_PEG__MaxRollback___typeParameterConstraintsClauses__ = pos;
      }
      return end;
    }
    #endregion

    #region typeParameterConstraintsClause: TypeParameterConstraintClause = "where"S identifier ":"s typeParameterConstraints;
    /// <summary>The location runs from "where" to the end of the last constraint.</summary>
    private int __GENERATED_PEG__RULE__typeParameterConstraintsClause__(int pos, ref TypeParameterConstraintClause result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__typeParameterConstraintsClause__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeParameterConstraintsClause__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeParameterConstraintsClause__;
        return __GENERATED_PEG__Memeoize_End__typeParameterConstraintsClause__;
      }

      __GENERATED_PEG__Memeoize_Pos__typeParameterConstraintsClause__ = pos;
      NToken whereKeyword = default(NToken);
      Identifier parameterName = null;
      NToken colon = default(NToken);
      list<TypeParameterConstraint> constraints = null;

      // The test needs pos + 4 < text.Length, so index pos + 4, the keyword's last character, is
      // valid before any character is read.
      int current = pos + 4 < text.Length && text[pos] == 'w' && text[pos + 1] == 'h' && text[pos + 2] == 'e' && text[pos + 3] == 'r' && text[pos + 4] == 'e' ? pos + 5 : -1;
      if (current >= 0)
        whereKeyword = new NToken(pos, current);
      if (current >= 0)
        current = __GENERATED_PEG__RULE__S__(current, text);
      if (current >= 0)
        current = __GENERATED_PEG__RULE__identifier__(current, ref parameterName, text);
      if (current >= 0)
      {
        int next = current < text.Length && text[current] == ':' ? current + 1 : -1;
        if (next >= 0)
          colon = new NToken(current, next);
        current = next;
      }
      if (current >= 0)
        current = __GENERATED_PEG__RULE__s__(current, text);
      if (current >= 0)
        current = __GENERATED_PEG__RULE__typeParameterConstraints__(current, ref constraints, text);

      int end = current;
      __GENERATED_PEG__Memeoize_Pos__typeParameterConstraintsClause__ = pos;
      __GENERATED_PEG__Memeoize_End__typeParameterConstraintsClause__ = end;
      if (end >= 0)
      {
        result = typeParameterConstraintsClause(whereKeyword, parameterName, colon, constraints);
        // constraints has at least one item, because typeParameterConstraints requires its first
        // constraint. The index Count - 1 is therefore valid and picks the last constraint.
        result.Location = new Location(_parsingSource, whereKeyword.StartPos, constraints[constraints.Count - 1].EndPos);
        __GENERATED_PEG__Memeoize_Res__typeParameterConstraintsClause__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeParameterConstraintsClause__ < pos)
      {
        __GENERATED_PEG__MaxRollback___typeParameterConstraintsClause__ = pos;
      }
      return end;
    }
    #endregion

    #region typeParameterConstraints: list[TypeParameterConstraint] = typeParameterConstraint (","s typeParameterConstraint)*;
    private int __GENERATED_PEG__RULE__typeParameterConstraints__(int pos, ref list<TypeParameterConstraint> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__typeParameterConstraints__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeParameterConstraints__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeParameterConstraints__;
        return __GENERATED_PEG__Memeoize_End__typeParameterConstraints__;
      }

      __GENERATED_PEG__Memeoize_Pos__typeParameterConstraints__ = pos;
      TypeParameterConstraint first = null;
      List<Tuple<NToken, TypeParameterConstraint>> rest = null;
      // "class, new()" gives first class and rest [(',', new())]. A failed first constraint leaves
      // end at -1.
      int end = __GENERATED_PEG__RULE__typeParameterConstraint__(pos, ref first, text);
      if (end >= 0)
      {
        rest = new List<Tuple<NToken, TypeParameterConstraint>>();
        NToken comma = default(NToken);
        TypeParameterConstraint constraint = null;
        while (true)
        {
          // Each pass tries ',' s constraint. A comma with no constraint after it fails the pass,
          // and end stays before the comma.
          int next = end < text.Length && text[end] == ',' ? end + 1 : -1;
          if (next >= 0)
          {
            comma = new NToken(end, next);
            next = __GENERATED_PEG__RULE__s__(next, text);
          }
          if (next >= 0)
            next = __GENERATED_PEG__RULE__typeParameterConstraint__(next, ref constraint, text);
          if (next < 0)
            break;
          rest.Add(new Tuple<NToken, TypeParameterConstraint>(comma, constraint));
          end = next;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__typeParameterConstraints__ = pos;
      __GENERATED_PEG__Memeoize_End__typeParameterConstraints__ = end;
      if (end >= 0)
      {
        result = typeParameterConstraints(first, rest);
        __GENERATED_PEG__Memeoize_Res__typeParameterConstraints__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeParameterConstraints__ < pos)
      {
        __GENERATED_PEG__MaxRollback___typeParameterConstraints__ = pos;
      }
      return end;
    }
    #endregion

    #region typeParameterConstraint: TypeParameterConstraint = typeParameterConstraint_ctor / typeParameterConstraint_type / typeParameterConstraint_base;
    /// <summary>
    /// "new()", then "class" / "struct", then a type. A type whose name only begins with "class"
    /// or "struct" fails the keyword's S and is read by the last alternative.
    /// </summary>
    private int __GENERATED_PEG__RULE__typeParameterConstraint__(int pos, ref TypeParameterConstraint result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__typeParameterConstraint__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeParameterConstraint__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeParameterConstraint__;
        return __GENERATED_PEG__Memeoize_End__typeParameterConstraint__;
      }

      __GENERATED_PEG__Memeoize_Pos__typeParameterConstraint__ = pos;
      TypeParameterConstraint constraint = null;
      // At the first failure end is -1 and the next alternative starts again from pos.
      int end = __GENERATED_PEG__RULE__typeParameterConstraint_ctor__(pos, ref constraint, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__typeParameterConstraint_type__(pos, ref constraint, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__typeParameterConstraint_base__(pos, ref constraint, text);

      __GENERATED_PEG__Memeoize_Pos__typeParameterConstraint__ = pos;
      __GENERATED_PEG__Memeoize_End__typeParameterConstraint__ = end;
      if (end >= 0)
      {
        result = typeParameterConstraint(constraint);
        // The node takes the span of the alternative that matched, so each of the three must have
        // set its node's location.
        result.Location = new Location(_parsingSource, constraint.StartPos, constraint.EndPos);
        __GENERATED_PEG__Memeoize_Res__typeParameterConstraint__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeParameterConstraint__ < pos)
      {
        __GENERATED_PEG__MaxRollback___typeParameterConstraint__ = pos;
      }
      return end;
    }
    #endregion

    #region typeParameterConstraint_base: TypeParameterConstraint.Base = anyType;
    private int __GENERATED_PEG__RULE__typeParameterConstraint_base__(int pos, ref TypeParameterConstraint result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__typeParameterConstraint_base__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeParameterConstraint_base__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeParameterConstraint_base__;
        return __GENERATED_PEG__Memeoize_End__typeParameterConstraint_base__;
      }

      __GENERATED_PEG__Memeoize_Pos__typeParameterConstraint_base__ = pos;
      Expr type = null;
      // Any type is accepted here, for example "IComparable<T>". This alternative is tried after
      // the "new()" and "class"/"struct" forms have failed.
      int end = __GENERATED_PEG__RULE__anyType__(pos, ref type, text);

      __GENERATED_PEG__Memeoize_Pos__typeParameterConstraint_base__ = pos;
      __GENERATED_PEG__Memeoize_End__typeParameterConstraint_base__ = end;
      if (end >= 0)
      {
        result = typeParameterConstraint_base(type);
        // The span is the type's own, as set by anyType.
        result.Location = new Location(_parsingSource, type.StartPos, type.EndPos);
        __GENERATED_PEG__Memeoize_Res__typeParameterConstraint_base__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeParameterConstraint_base__ < pos)
      {
        __GENERATED_PEG__MaxRollback___typeParameterConstraint_base__ = pos;
      }
      return end;
    }
    #endregion
  }
}
