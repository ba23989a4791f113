/*
 * Builds tree nodes for namespaces, using directives, extern aliases, type declarations and their
 * members from what each declaration rule matched; keywords, braces, separators and semicolons are
 * dropped. The nested DeclarationParts helpers do the shared conversions: option to list,
 * (separator, item) sequences to item lists, null to None and back, and chaining member access
 * with locations. Accessor pairs travel as tuples ordered (get, set) or (add, remove), whatever
 * order they were written in. Property and indexer nodes turn a null half back into None. Dotted,
 * aliased and generic member names are folded left into nested Expr.Member nodes.
 */
using System.Collections.Generic;
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  // Semantic actions of the declaration rules (Parser.Rules.Namespaces.cs,
  // Parser.Rules.Members.*.cs, Parser.Rules.TypeDeclarations.cs). Absent optional lists become
  // empty lists.
  public partial class Parser
  {
    /// <summary>Small conversions shared by the declaration actions.</summary>
    private static class DeclarationParts
    {
      /// <summary>The list, or an empty one when the option is None.</summary>
      public static list<T> ListOf<T>(option<list<T>> items)
      {
        // None yields Empty<T>(), a list built from a zero-length array.
        return items is option<list<T>>.Some some ? some.Value : Empty<T>();
      }

      /// <summary>The first item followed by the items of the (separator, item) pairs.</summary>
      public static list<T> ListOf<T>(T first, List<Tuple<NToken, T>> rest)
      {
        // first is added before the loop, so the result has at least one item. For example, A, B,
        // C arrives as A plus [(',', B), (',', C)] and gives [A, B, C].
        var items = new List<T> { first };
        foreach (var item in rest)
          items.Add(item.Field1);
        return new list<T>(items);
      }

      public static list<T> Empty<T>()
      {
        return new list<T>(new T[0]);
      }

      public static option<T> OptionOf<T>(T value) where T : class
      {
        // Null becomes the None value held in _N_constant_object, and anything else becomes Some.
        // This turns a null accessor from a tuple, or an absent enum value, into None.
        return value == null ? option<T>.None._N_constant_object : new option<T>.Some(value);
      }

      public static T ValueOrNull<T>(option<T> value) where T : class
      {
        // The inverse of OptionOf: None becomes null, so a missing accessor can occupy a tuple
        // slot.
        return value is option<T>.Some some ? some.Value : null;
      }

      /// <summary>"target.name", located from the start of target to the end of name.</summary>
      public static Expr MemberOf(SourceSnapshot source, Expr target, Expr name)
      {
        var member = new Expr.Member(target, name);
        // The span runs from target's start to name's end, so each fold of a dotted name widens
        // it: for A.B.C, the outer member covers all of A.B.C.
        member.Location = new Location(source, target.StartPos, name.EndPos);
        return member;
      }
    }

    #region Namespaces, using directives, extern aliases (Parser.Rules.Namespaces.cs)

    private ExternAlias externAliasDirective(NToken externKeyword, NToken aliasKeyword, Identifier name, NToken semicolon)
    {
      // The extern and alias keywords and the semicolon only confirm the form; the node keeps just
      // the name.
      return new ExternAlias(name);
    }

    private list<ExternAlias> externAliasDirectives(List<ExternAlias> directives)
    {
      return new list<ExternAlias>(directives);
    }

    private UsingDirective usingAliasDirective(NToken usingKeyword, Identifier alias, NToken equals, Expr target, NToken semicolon)
    {
      // For using X = Y;, the node keeps alias X and target Y; the keyword, '=' and ';' are
      // dropped.
      return new UsingDirective.Alias(alias, target);
    }

    private UsingDirective usingNamespaceDirective(NToken usingKeyword, Expr name, NToken semicolon)
    {
      return new UsingDirective.Namespace(name);
    }

    private UsingDirective usingDirective(UsingDirective directive)
    {
      return directive;
    }

    private list<UsingDirective> usingDirectives(List<UsingDirective> directives)
    {
      return new list<UsingDirective>(directives);
    }

    private Tuple<list<ExternAlias>, list<UsingDirective>, list<NamespaceNode>> namespaceBody(NToken openBrace, list<ExternAlias> externAliases, list<UsingDirective> usingDirectives, list<NamespaceNode> members, NToken closeBrace)
    {
      // The braces are dropped; the three parts are handed on as one tuple for
      // namespaceDeclaration to unpack.
      return new Tuple<list<ExternAlias>, list<UsingDirective>, list<NamespaceNode>>(externAliases, usingDirectives, members);
    }

    private NamespaceNode namespaceDeclaration(NToken namespaceKeyword, Expr name, Tuple<list<ExternAlias>, list<UsingDirective>, list<NamespaceNode>> body, NToken semicolon)
    {
      // Body fields 0, 1 and 2 are the extern aliases, the using directives and the members, in
      // that order.
      return new NamespaceNode.Namespace(name, body.Field0, body.Field1, body.Field2);
    }

    #endregion

    #region Types (Parser.Rules.Members.Methods.cs, Parser.Rules.TypeDeclarations.cs)

    private list<Expr> typeBase(NToken colon, Expr firstType, List<Tuple<NToken, Expr>> otherTypes)
    {
      return DeclarationParts.ListOf(firstType, otherTypes);
    }

    /// <summary>The keyword token ("class", "struct" or "interface") picks the variant.</summary>
    private TypeDeclaration classStructInterfaceDeclaration(option<list<CustomAttribute>> attributes, option<list<Modifier>> modifiers, NToken keyword, Identifier name, option<list<TypeParameter>> typeParameters, option<list<Expr>> baseTypes, option<list<TypeParameterConstraintClause>> constraints, VToken<list<TypeMember>> body, NToken semicolon)
    {
      // All optional parts become lists before the switch, so the three variants get identical
      // arguments.
      var attributeList = DeclarationParts.ListOf(attributes);
      var modifierList = DeclarationParts.ListOf(modifiers);
      var typeParameterList = DeclarationParts.ListOf(typeParameters);
      var baseTypeList = DeclarationParts.ListOf(baseTypes);
      var constraintList = DeclarationParts.ListOf(constraints);
      // Matching is on the exact keyword text; any other text throws ArgumentException.
      switch (GetText(keyword))
      {
        case "class":
          return new TypeDeclaration.Class(attributeList, modifierList, name, typeParameterList, baseTypeList, constraintList, body.Value);
        case "struct":
          return new TypeDeclaration.Struct(attributeList, modifierList, name, typeParameterList, baseTypeList, constraintList, body.Value);
        case "interface":
          return new TypeDeclaration.Interface(attributeList, modifierList, name, typeParameterList, baseTypeList, constraintList, body.Value);
        default:
          throw new System.ArgumentException("not class, struct or interface: " + GetText(keyword));
      }
    }

    private VToken<list<TypeMember>> typeBody(NToken openBrace, list<TypeMember> members, NToken closeBrace)
    {
      // The members travel wrapped in a VToken; each declaration reads them back through Value.
      return new VToken<list<TypeMember>>(members);
    }

    private list<TypeMember> typeMemberDeclarations(List<TypeMember> members)
    {
      return new list<TypeMember>(members);
    }

    private TypeDeclaration enumDeclaration(option<list<CustomAttribute>> attributes, option<list<Modifier>> modifiers, NToken enumKeyword, Identifier name, option<Expr> baseType, VToken<list<TypeMember>> body, NToken semicolon)
    {
      // A base type, when present, becomes a one-item base list, so enum E : byte gives [byte]. An
      // enum is always given empty type-parameter and constraint lists.
      var baseTypes = baseType is option<Expr>.Some some ? new list<Expr>(new[] { some.Value }) : DeclarationParts.Empty<Expr>();
      return new TypeDeclaration.Enum(DeclarationParts.ListOf(attributes), DeclarationParts.ListOf(modifiers), name, DeclarationParts.Empty<TypeParameter>(), baseTypes, DeclarationParts.Empty<TypeParameterConstraintClause>(), body.Value);
    }

    private Expr enumBase(NToken colon, Expr baseType)
    {
      return baseType;
    }

    private VToken<list<TypeMember>> enumBody(NToken openBrace, option<list<TypeMember>> members, NToken closeBrace)
    {
      // An empty body, as in enum E { }, gives an empty member list.
      return new VToken<list<TypeMember>>(DeclarationParts.ListOf(members));
    }

    private TypeMember enumMemberDeclaration(option<list<CustomAttribute>> attributes, Identifier name, option<Tuple<NToken, Expr>> value)
    {
      // Only the expression after '=' is kept; when there is no value, null is passed to OptionOf,
      // which gives None.
      var valueExpr = DeclarationParts.OptionOf(value is option<Tuple<NToken, Expr>>.Some some ? some.Value.Field1 : null);
      return new TypeMember.EnumMember(DeclarationParts.ListOf(attributes), name, valueExpr);
    }

    private list<TypeMember> enumMemberDeclarations(TypeMember first, List<Tuple<NToken, TypeMember>> rest, NToken trailingComma)
    {
      // The trailing comma is ignored, so enum E { A, B, } and enum E { A, B } give the same two
      // members.
      return DeclarationParts.ListOf(first, rest);
    }

    #endregion

    #region Members (Parser.Rules.Members.*.cs)

    private TypeMember typeMemberDeclaration(TypeMember member)
    {
      return member;
    }

    private TypeMember nestedTypeDeclaration(TypeDeclaration declaration)
    {
      return new TypeMember.NestedType(declaration);
    }

    private Statement methodBody(Statement body)
    {
      return body;
    }

    private TypeMember constantDeclaration(option<list<CustomAttribute>> attributes, option<list<Modifier>> modifiers, NToken constKeyword, Expr type, list<VToken<Tuple<Identifier, Expr>>> declarators, NToken semicolon)
    {
      // The declarators are stored as matched, each a VToken pairing a name with its constant
      // expression.
      return new TypeMember.Constant(DeclarationParts.ListOf(attributes), DeclarationParts.ListOf(modifiers), type, declarators);
    }

    private TypeMember fieldDeclaration(option<list<CustomAttribute>> attributes, option<list<Modifier>> modifiers, Expr type, list<VToken<Tuple<Identifier, VariableInitializer>>> declarators, NToken semicolon)
    {
      return new TypeMember.Field(DeclarationParts.ListOf(attributes), DeclarationParts.ListOf(modifiers), type, declarators);
    }

    private TypeMember methodDeclaration(option<list<CustomAttribute>> attributes, option<list<Modifier>> modifiers, Expr returnType, Expr name, option<list<TypeParameter>> typeParameters, NToken openParen, option<list<FormalParameter>> parameters, NToken closeParen, option<list<TypeParameterConstraintClause>> constraints, Statement body)
    {
      // The parentheses are dropped, every optional list becomes an empty list, and the body
      // statement is stored as given.
      return new TypeMember.Method(DeclarationParts.ListOf(attributes), DeclarationParts.ListOf(modifiers), returnType, name, DeclarationParts.ListOf(typeParameters), DeclarationParts.ListOf(parameters), DeclarationParts.ListOf(constraints), body);
    }

    private TypeMember propertyDeclaration(option<list<CustomAttribute>> attributes, option<list<Modifier>> modifiers, Expr type, Expr name, NToken openBrace, Tuple<PropertyAccessor, PropertyAccessor> accessors, NToken closeBrace)
    {
      // accessors holds (get, set), with null for a missing one. OptionOf turns each null back
      // into None, so a get-only property gets Some for get and None for set.
      return new TypeMember.Property(DeclarationParts.ListOf(attributes), DeclarationParts.ListOf(modifiers), type, name, DeclarationParts.OptionOf(accessors.Field0), DeclarationParts.OptionOf(accessors.Field1));
    }

    private TypeMember constructorDeclaration(option<list<CustomAttribute>> attributes, option<list<Modifier>> modifiers, Identifier name, NToken openParen, option<list<FormalParameter>> parameters, NToken closeParen, option<ConstructorInitializer> initializer, Statement body)
    {
      // The initializer stays an option, while the optional parameter list becomes a list.
      return new TypeMember.Constructor(DeclarationParts.ListOf(attributes), DeclarationParts.ListOf(modifiers), name, DeclarationParts.ListOf(parameters), initializer, body);
    }

    /// <summary>The keyword token ("this" or "base") picks the variant.</summary>
    private ConstructorInitializer constructorInitializer(NToken colon, NToken keyword, NToken openParen, option<list<FunctionArgument>> arguments, NToken closeParen)
    {
      // Any text other than "this" is taken as base; no arguments, as in : base(), gives an empty
      // argument list.
      if (GetText(keyword) == "this")
        return new ConstructorInitializer.This(DeclarationParts.ListOf(arguments));
      return new ConstructorInitializer.Base(DeclarationParts.ListOf(arguments));
    }

    private TypeMember destructorDeclaration(option<list<CustomAttribute>> attributes, option<list<Modifier>> modifiers, NToken tilde, Identifier name, NToken openParen, option<list<FormalParameter>> parameters, NToken closeParen, Statement body)
    {
      // The tilde and the parentheses are dropped; the name is kept as written.
      return new TypeMember.Destructor(DeclarationParts.ListOf(attributes), DeclarationParts.ListOf(modifiers), name, DeclarationParts.ListOf(parameters), body);
    }

    private TypeMember indexerDeclaration(option<list<CustomAttribute>> attributes, option<list<Modifier>> modifiers, Expr type, option<Tuple<Expr, NToken>> interfaceType, NToken thisKeyword, NToken openBracket, option<list<FormalParameter>> parameters, NToken closeBracket, NToken openBrace, Tuple<PropertyAccessor, PropertyAccessor> accessors, NToken closeBrace)
    {
      // From the explicit-interface part, only the interface type is kept and the token after it
      // is dropped; without that part, OptionOf(null) gives None.
      var interfaceName = DeclarationParts.OptionOf(interfaceType is option<Tuple<Expr, NToken>>.Some some ? some.Value.Field0 : null);
      // The accessors become options the same way as in propertyDeclaration.
      return new TypeMember.Indexer(DeclarationParts.ListOf(attributes), DeclarationParts.ListOf(modifiers), type, interfaceName, DeclarationParts.ListOf(parameters), DeclarationParts.OptionOf(accessors.Field0), DeclarationParts.OptionOf(accessors.Field1));
    }

    private TypeMember fixedSizeBufferDeclaration(option<list<CustomAttribute>> attributes, option<list<Modifier>> modifiers, NToken fixedKeyword, Expr elementType, list<VToken<Tuple<Identifier, Expr>>> declarators, NToken semicolon)
    {
      return new TypeMember.FixedSizeBuffer(DeclarationParts.ListOf(attributes), DeclarationParts.ListOf(modifiers), elementType, declarators);
    }

    private VToken<Tuple<Identifier, Expr>> fixedSizeBufferDeclarator(Identifier name, NToken openBracket, Expr size, NToken closeBracket)
    {
      // Pairs the buffer's name with its size expression, so buf[16] gives (buf, 16).
      return new VToken<Tuple<Identifier, Expr>>(new Tuple<Identifier, Expr>(name, size));
    }

    private list<VToken<Tuple<Identifier, Expr>>> fixedSizeBufferDeclarators(VToken<Tuple<Identifier, Expr>> first, List<Tuple<NToken, VToken<Tuple<Identifier, Expr>>>> rest)
    {
      // The commas between declarators are dropped.
      return DeclarationParts.ListOf(first, rest);
    }

    #endregion

    #region Events (Parser.Rules.Members.Events.cs)

    private TypeMember eventDeclaration(TypeMember declaration)
    {
      return declaration;
    }

    private TypeMember eventDeclaration_1(option<list<CustomAttribute>> attributes, option<list<Modifier>> modifiers, NToken eventKeyword, Expr type, Expr name, NToken openBrace, Tuple<PropertyAccessor, PropertyAccessor> accessors, NToken closeBrace)
    {
      // Unlike property accessors, event accessors are stored directly rather than as options;
      // both eventAccessorDeclarations_1 and _2 fill both slots with the accessors they were
      // given.
      return new TypeMember.Event(DeclarationParts.ListOf(attributes), DeclarationParts.ListOf(modifiers), type, name, accessors.Field0, accessors.Field1);
    }

    private TypeMember eventDeclaration_2(option<list<CustomAttribute>> attributes, option<list<Modifier>> modifiers, NToken eventKeyword, Expr type, list<VToken<Tuple<Identifier, VariableInitializer>>> declarators, NToken semicolon)
    {
      // A field-like event, such as event H a, b;, keeps its declarators as matched.
      return new TypeMember.EventField(DeclarationParts.ListOf(attributes), DeclarationParts.ListOf(modifiers), type, declarators);
    }

    /// <summary>The accessors as (add, remove).</summary>
    private Tuple<PropertyAccessor, PropertyAccessor> eventAccessorDeclarations(Tuple<PropertyAccessor, PropertyAccessor> accessors)
    {
      return accessors;
    }

    private Tuple<PropertyAccessor, PropertyAccessor> eventAccessorDeclarations_1(PropertyAccessor add, PropertyAccessor remove)
    {
      return new Tuple<PropertyAccessor, PropertyAccessor>(add, remove);
    }

    /// <summary>Written remove first; given back as (add, remove) all the same.</summary>
    private Tuple<PropertyAccessor, PropertyAccessor> eventAccessorDeclarations_2(PropertyAccessor remove, PropertyAccessor add)
    {
      return new Tuple<PropertyAccessor, PropertyAccessor>(add, remove);
    }

    private PropertyAccessor addAccessorDeclaration(option<list<CustomAttribute>> attributes, NToken addKeyword, Statement body)
    {
      // Add and remove accessors take no modifiers here, so an empty modifier list is passed to
      // fit the shared PropertyAccessor shape.
      return new PropertyAccessor.Add(DeclarationParts.ListOf(attributes), DeclarationParts.Empty<Modifier>(), body);
    }

    private PropertyAccessor removeAccessorDeclaration(option<list<CustomAttribute>> attributes, NToken removeKeyword, Statement body)
    {
      return new PropertyAccessor.Remove(DeclarationParts.ListOf(attributes), DeclarationParts.Empty<Modifier>(), body);
    }

    #endregion

    #region Property accessors (Parser.Rules.Members.Operators.cs)

    /// <summary>The accessors as (get, set); a missing one is null.</summary>
    private Tuple<PropertyAccessor, PropertyAccessor> accessorDeclarations(Tuple<PropertyAccessor, PropertyAccessor> accessors)
    {
      return accessors;
    }

    private Tuple<PropertyAccessor, PropertyAccessor> accessorDeclarations_1(PropertyAccessor getter, option<PropertyAccessor> setter)
    {
      // A missing setter becomes null in the tuple; propertyDeclaration and indexerDeclaration
      // turn it back into None.
      return new Tuple<PropertyAccessor, PropertyAccessor>(getter, DeclarationParts.ValueOrNull(setter));
    }

    /// <summary>Written set first; given back as (get, set) all the same.</summary>
    private Tuple<PropertyAccessor, PropertyAccessor> accessorDeclarations_2(PropertyAccessor setter, option<PropertyAccessor> getter)
    {
      // The getter is optional here, so a set-only property arrives as (null, set).
      return new Tuple<PropertyAccessor, PropertyAccessor>(DeclarationParts.ValueOrNull(getter), setter);
    }

    private PropertyAccessor getAccessorDeclaration(option<list<CustomAttribute>> attributes, option<list<Modifier>> modifiers, NToken getKeyword, Statement body)
    {
      return new PropertyAccessor.Get(DeclarationParts.ListOf(attributes), DeclarationParts.ListOf(modifiers), body);
    }

    private PropertyAccessor setAccessorDeclaration(option<list<CustomAttribute>> attributes, option<list<Modifier>> modifiers, NToken setKeyword, Statement body)
    {
      return new PropertyAccessor.Set(DeclarationParts.ListOf(attributes), DeclarationParts.ListOf(modifiers), body);
    }

    #endregion

    #region Operators (Parser.Rules.Members.Events.cs, Parser.Rules.Members.Operators.cs)

    private TypeMember operatorDeclaration(option<list<CustomAttribute>> attributes, option<list<Modifier>> modifiers, Tuple<Identifier, Expr> declarator, NToken openParen, option<list<FormalParameter>> parameters, NToken closeParen, Statement body)
    {
      // The declarator supplies the name in Field0 and the return type in Field1.
      return new TypeMember.Operator(DeclarationParts.ListOf(attributes), DeclarationParts.ListOf(modifiers), declarator.Field0, declarator.Field1, DeclarationParts.ListOf(parameters), body);
    }

    /// <summary>The operator's name and its return type.</summary>
    private Tuple<Identifier, Expr> operatorDeclarator(Tuple<Identifier, Expr> declarator)
    {
      return declarator;
    }

    private Tuple<Identifier, Expr> overloadableOperatorDeclarator(Expr returnType, NToken operatorKeyword, Identifier name)
    {
      // The tuple holds the name before the return type, the reverse of source order: int operator
      // + gives (+, int).
      return new Tuple<Identifier, Expr>(name, returnType);
    }

    /// <summary>A conversion operator is named by its kind, "implicit" or "explicit".</summary>
    private Tuple<Identifier, Expr> conversionOperatorDeclarator(NToken kind, NToken operatorKeyword, Expr targetType)
    {
      var name = new Identifier(GetText(kind));
      // The identifier takes the span of the implicit or explicit keyword.
      name.Location = new Location(_parsingSource, kind.StartPos, kind.EndPos);
      return new Tuple<Identifier, Expr>(name, targetType);
    }

    private Identifier overloadableOperator(NToken op)
    {
      // Unlike conversionOperatorDeclarator, this method sets no location on the identifier.
      return new Identifier(GetText(op));
    }

    #endregion

    #region Member names (Parser.Rules.Members.Operators.cs)

    /// <summary>
    /// Builds the part's name right away: Expr.Ref of the identifier, wrapped in Expr.GenericType
    /// when closed type arguments follow (a list&lt;Expr&gt;) or in Expr.OpenGenericType when open
    /// ones do ("&lt;,&gt;": their count, an int). The tuple carries that Expr in place of the
    /// raw arguments.
    /// </summary>
    private Tuple<Identifier, object> typeMemberIdentifierPart(Identifier name, option<object> typeArguments)
    {
      var reference = new Expr.Ref(name);
      // The bare Ref shares the identifier's location, which stays the part's location when no
      // type arguments follow.
      reference.Location = name.Location;
      Expr part = reference;
      if (typeArguments is option<object>.Some some)
      {
        // Closed type arguments arrive as list<Expr>. Any other value is cast to int as the
        // open-argument count, and a value of another type makes that cast throw
        // InvalidCastException.
        if (some.Value is list<Expr> arguments)
          part = new Expr.GenericType(reference, arguments);
        else
          part = new Expr.OpenGenericType(reference, (int)some.Value);
        // The rule has stored this part's end just before calling this action.
        int end = __GENERATED_PEG__Memeoize_End__typeMemberIdentifierPart__;
        // With type arguments, the span widens from the identifier's start to the stored end,
        // covering the whole part.
        part.Location = new Location(_parsingSource, name.StartPos, end);
      }
      // typeMemberIdentifier reads Field1 back with a cast to Expr.
      return new Tuple<Identifier, object>(name, part);
    }

    /// <summary>
    /// "alias::A.B&lt;T&gt;.C" becomes
    /// Member(Member(Member(Alias(alias), Ref(A)), GenericType(Ref(B), [T])), Ref(C)).
    /// </summary>
    private Expr typeMemberIdentifier(option<Tuple<Identifier, NToken>> alias, Tuple<Identifier, object> firstPart, List<Tuple<NToken, Tuple<Identifier, object>>> otherParts)
    {
      // Folding runs left to right: each later part becomes the name of a Member whose target is
      // everything before it.
      var name = (Expr)firstPart.Field1;
      if (alias is option<Tuple<Identifier, NToken>>.Some some)
      {
        var aliasExpr = new Expr.Alias(some.Value.Field0);
        aliasExpr.Location = some.Value.Field0.Location;
        // The alias wraps the first part before the other parts are folded in, so alias::A becomes
        // Member(Alias(alias), Ref(A)).
        name = DeclarationParts.MemberOf(_parsingSource, aliasExpr, name);
      }
      // The separator tokens between parts are dropped, and only each part's built Expr is used.
      foreach (var part in otherParts)
        name = DeclarationParts.MemberOf(_parsingSource, name, (Expr)part.Field1.Field1);
      return name;
    }

    #endregion
  }
}
