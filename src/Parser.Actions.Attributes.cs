/*
 * Semantic actions for the compilation unit, attributes, modifiers, type parameters and
 * constraints. Each takes the tokens and sub-results a rule matched and returns the tree node or
 * Nemerle list for it, dropping punctuation tokens. Where delegates and type parameters take an
 * optional list, an absent one is replaced by an empty list. Attribute sections are flattened into
 * one list of CustomAttribute, each attribute carrying its section's target and its own location.
 * Keywords are mapped to variants by their exact text: attributeTarget and modifier throw on
 * unknown text, while the two-way choices treat any other text as the second option.
 */
using Nemerle.Core;
using Nemerle.Peg;
using Nemerle.Builtins;
using System.Collections.Generic;

namespace CSharpParser
{
  public partial class Parser
  {
    // start: CompilationUnit = initS compilationUnit !any;
    private CompilationUnit start(CompilationUnit unit)
    {
      return unit;
    }

    private CompilationUnit compilationUnit(list<ExternAlias> externAliases, list<UsingDirective> usingDirectives, list<CustomAttribute> globalAttributes, list<NamespaceNode> members)
    {
      // Parts arrive in source order: extern aliases, using directives, global attributes, then
      // namespace members.
      return new CompilationUnit(externAliases, usingDirectives, globalAttributes, members);
    }

    private list<NamespaceNode> namespaceMemberDeclarations(List<NamespaceNode> members)
    {
      // Turns the List into a Nemerle list in the same order; an empty List gives an empty list.
      return new list<NamespaceNode>(members);
    }

    private NamespaceNode namespaceMemberDeclaration(NamespaceNode member)
    {
      return member;
    }

    private NamespaceNode namespaceTypeDeclaration(TypeDeclaration declaration)
    {
      return new NamespaceNode.TypeDeclaration(declaration);
    }

    private TypeDeclaration typeDeclaration(TypeDeclaration declaration)
    {
      return declaration;
    }

    private TypeDeclaration delegateDeclaration(option<list<CustomAttribute>> attributes, option<list<Modifier>> modifiers, NToken delegateKeyword, Expr returnType, Identifier name, option<list<TypeParameter>> typeParameters, NToken openParen, option<list<FormalParameter>> formalParameters, NToken closeParen, option<list<TypeParameterConstraintClause>> constraints, NToken semicolon)
    {
      // The delegate keyword, parentheses and semicolon are matched but not stored; each missing
      // optional list becomes an empty one.
      return new TypeDeclaration.Delegate(
        ValueOrEmptyList(attributes),
        ValueOrEmptyList(modifiers),
        returnType,
        name,
        ValueOrEmptyList(typeParameters),
        ValueOrEmptyList(formalParameters),
        ValueOrEmptyList(constraints));
    }

    /// <summary>The list an optional list holds, or an empty list.</summary>
    private static list<T> ValueOrEmptyList<T>(option<list<T>> items)
    {
      // Some gives back its own list unchanged; None, or any other option value, yields an empty
      // list.
      return items is option<list<T>>.Some some ? some.Value : new list<T>(new List<T>());
    }

    #region Attributes

    private list<CustomAttribute> attributes(List<list<CustomAttribute>> sections)
    {
      // attributes and globalAttributes flatten their sections the same way: for example, [A,
      // B][C] gives A, B, C.
      return FlattenAttributeSections(sections);
    }

    private list<CustomAttribute> globalAttributes(List<list<CustomAttribute>> sections)
    {
      return FlattenAttributeSections(sections);
    }

    /// <summary>The attributes of all the sections, in source order.</summary>
    private static list<CustomAttribute> FlattenAttributeSections(List<list<CustomAttribute>> sections)
    {
      // Sections are appended one after another, so attributes keep source order within and across
      // sections; no sections give an empty list.
      var all = new List<CustomAttribute>();
      foreach (list<CustomAttribute> section in sections)
        all.AddRange(section);
      return new list<CustomAttribute>(all);
    }

    private list<CustomAttribute> attributeSection(NToken openBracket, option<CustomAttributeTarget> target, list<Tuple<Location, Expr, list<FunctionArgument>>> attributes, NToken trailingComma, NToken closeBracket)
    {
      // The brackets and the trailing comma are dropped; the section's target, or None, is shared
      // by every attribute in the section.
      return MakeCustomAttributes(target, attributes);
    }

    private list<CustomAttribute> globalAttributeSection(NToken openBracket, CustomAttributeTarget target, list<Tuple<Location, Expr, list<FunctionArgument>>> attributes, NToken trailingComma, NToken closeBracket)
    {
      // A global section always names its target, so the target is wrapped in Some to fit the
      // shared helper.
      return MakeCustomAttributes(new option<CustomAttributeTarget>.Some(target), attributes);
    }

    /// <summary>One node for each attribute of a section, located where its name and arguments are.</summary>
    private static list<CustomAttribute> MakeCustomAttributes(option<CustomAttributeTarget> target, list<Tuple<Location, Expr, list<FunctionArgument>>> attributes)
    {
      var nodes = new List<CustomAttribute>();
      foreach (Tuple<Location, Expr, list<FunctionArgument>> attribute in attributes)
      {
        var node = new CustomAttribute(target, attribute.Field1, attribute.Field2);
        // The location is set after construction, from the span that attribute() recorded over the
        // name and any argument list.
        node.Location = attribute.Field0;
        nodes.Add(node);
      }
      return new list<CustomAttribute>(nodes);
    }

    private CustomAttributeTarget attributeTargetSpecifier(CustomAttributeTarget target, NToken colon)
    {
      return target;
    }

    private CustomAttributeTarget globalAttributeTargetSpecifier(CustomAttributeTarget target, NToken colon)
    {
      return target;
    }

    /// <summary>The target that the keyword names (any of the nine, global or not).</summary>
    private CustomAttributeTarget attributeTarget(NToken keyword)
    {
      // Names are compared as exact, case-sensitive strings, and each call builds a new target
      // node.
      switch (GetText(keyword))
      {
        case "assembly": return new CustomAttributeTarget.Assembly();
        case "module": return new CustomAttributeTarget.Module();
        case "field": return new CustomAttributeTarget.Field();
        case "event": return new CustomAttributeTarget.Event();
        case "method": return new CustomAttributeTarget.Method();
        case "param": return new CustomAttributeTarget.Param();
        case "property": return new CustomAttributeTarget.Property();
        case "return": return new CustomAttributeTarget.Return();
        case "type": return new CustomAttributeTarget.Type();
        // Any text outside the nine keywords throws ArgumentException.
        default: throw new System.ArgumentException("not an attribute target: " + GetText(keyword));
      }
    }

    private CustomAttributeTarget globalAttributeTarget(NToken keyword)
    {
      // Global targets reuse the same mapping, so this method does not by itself restrict them to
      // assembly or module.
      return attributeTarget(keyword);
    }

    private list<Tuple<Location, Expr, list<FunctionArgument>>> attributeList(Tuple<Location, Expr, list<FunctionArgument>> first, List<Tuple<NToken, Tuple<Location, Expr, list<FunctionArgument>>>> rest)
    {
      // Keeps the attributes and drops the commas: the first attribute, plus the second item of
      // each (comma, attribute) pair.
      var attributes = new List<Tuple<Location, Expr, list<FunctionArgument>>> { first };
      foreach (Tuple<NToken, Tuple<Location, Expr, list<FunctionArgument>>> item in rest)
        attributes.Add(item.Field1);
      return new list<Tuple<Location, Expr, list<FunctionArgument>>>(attributes);
    }

    /// <summary>The attribute's name and arguments (none when it has no parentheses), with the span they cover.</summary>
    private Tuple<Location, Expr, list<FunctionArgument>> attribute(Expr name, option<VToken<list<FunctionArgument>>> arguments)
    {
      // With arguments, the span runs from the name's start to the end position carried by the
      // argument token; without them, it ends where the name ends.
      if (arguments is option<VToken<list<FunctionArgument>>>.Some some)
        return new Tuple<Location, Expr, list<FunctionArgument>>(new Location(_parsingSource, name.StartPos, some.Value.EndPos), name, some.Value.Value);
      return new Tuple<Location, Expr, list<FunctionArgument>>(new Location(_parsingSource, name.StartPos, name.EndPos), name, new list<FunctionArgument>(new List<FunctionArgument>()));
    }

    private VToken<list<FunctionArgument>> attributeArguments(NToken openParen, option<list<FunctionArgument>> arguments, NToken closeParen)
    {
      // Empty parentheses give an empty argument list, the same as no parentheses at all. The
      // VToken wrapper is what lets attribute() read where the arguments end.
      list<FunctionArgument> args = arguments is option<list<FunctionArgument>>.Some some ? some.Value : new list<FunctionArgument>(new List<FunctionArgument>());
      return new VToken<list<FunctionArgument>>(args);
    }

    #endregion

    #region Modifiers

    private list<Modifier> modifiers(List<Modifier> items)
    {
      return new list<Modifier>(items);
    }

    private Modifier modifier(NToken keyword)
    {
      // Each keyword maps to one variant; order and repeats are kept as written in the modifiers
      // list.
      switch (GetText(keyword))
      {
        case "new": return new Modifier.New();
        case "public": return new Modifier.Public();
        case "protected": return new Modifier.Protected();
        case "internal": return new Modifier.Internal();
        case "private": return new Modifier.Private();
        case "abstract": return new Modifier.Abstract();
        case "sealed": return new Modifier.Sealed();
        case "static": return new Modifier.Static();
        case "readonly": return new Modifier.Readonly();
        case "volatile": return new Modifier.Volatile();
        case "virtual": return new Modifier.Virtual();
        case "override": return new Modifier.Override();
        case "extern": return new Modifier.Extern();
        case "unsafe": return new Modifier.Unsafe();
        case "partial": return new Modifier.Partial();
        default: throw new System.ArgumentException("not a modifier: " + GetText(keyword));
      }
    }

    /// <summary>"ref", "out", "params" or "this" before a formal parameter.</summary>
    private FormalParameterModifier parameterModifier(NToken keyword)
    {
      // Formal parameters share the keyword mapping of explicitAnonymousFunctionParameterModifier.
      return explicitAnonymousFunctionParameterModifier(keyword);
    }

    #endregion

    #region Type parameters and constraints

    private list<TypeParameter> typeParameterList(NToken openAngle, TypeParameter first, List<Tuple<NToken, TypeParameter>> rest, NToken closeAngle)
    {
      // As in attributeList, the separators are dropped; the result is never empty, since first is
      // always added.
      var parameters = new List<TypeParameter> { first };
      foreach (Tuple<NToken, TypeParameter> item in rest)
        parameters.Add(item.Field1);
      return new list<TypeParameter>(parameters);
    }

    private TypeParameter typeParameter(option<list<CustomAttribute>> attributes, option<TypeParameterVariance> variance, Identifier name)
    {
      // Without in or out, the type parameter is invariant (Normal).
      TypeParameterVariance v = variance is option<TypeParameterVariance>.Some some ? some.Value : TypeParameterVariance.Normal;
      return new TypeParameter(ValueOrEmptyList(attributes), v, name);
    }

    private TypeParameterVariance varianceAnnotation(NToken keyword)
    {
      // Any text other than "in" is taken as out.
      return GetText(keyword) == "in" ? TypeParameterVariance.In : TypeParameterVariance.Out;
    }

    private list<TypeParameterConstraintClause> typeParameterConstraintsClauses(List<TypeParameterConstraintClause> clauses)
    {
      return new list<TypeParameterConstraintClause>(clauses);
    }

    private TypeParameterConstraintClause typeParameterConstraintsClause(NToken whereKeyword, Identifier parameterName, NToken colon, list<TypeParameterConstraint> constraints)
    {
      // The where keyword and the colon are dropped; the clause keeps the parameter name and its
      // constraints in order.
      return new TypeParameterConstraintClause(parameterName, constraints);
    }

    private list<TypeParameterConstraint> typeParameterConstraints(TypeParameterConstraint first, List<Tuple<NToken, TypeParameterConstraint>> rest)
    {
      var constraints = new List<TypeParameterConstraint> { first };
      foreach (Tuple<NToken, TypeParameterConstraint> item in rest)
        constraints.Add(item.Field1);
      return new list<TypeParameterConstraint>(constraints);
    }

    private TypeParameterConstraint typeParameterConstraint(TypeParameterConstraint constraint)
    {
      return constraint;
    }

    private TypeParameterConstraint typeParameterConstraint_ctor(NToken newKeyword, NToken openParen, NToken closeParen)
    {
      // new() carries no data, so all three of its tokens are ignored.
      return new TypeParameterConstraint.DefaultCtor();
    }

    /// <summary>"class" or "struct".</summary>
    private TypeParameterConstraint typeParameterConstraint_type(NToken keyword)
    {
      // Any text other than "class" yields Struct.
      if (GetText(keyword) == "class")
        return new TypeParameterConstraint.Class();
      return new TypeParameterConstraint.Struct();
    }

    private TypeParameterConstraint typeParameterConstraint_base(Expr type)
    {
      return new TypeParameterConstraint.Base(type);
    }

    #endregion
  }
}
