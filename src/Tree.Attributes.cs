using Nemerle.Core;

namespace CSharpParser
{
  // The nodes of the compilation unit, attributes, modifiers and type parameters, plus the
  // namespace member that holds a type declaration and the delegate declaration. An absent
  // optional list (no attributes, no type parameters, ...) is an empty list.

  /// <summary>A whole source file.</summary>
  public partial class CompilationUnit
  {
    public readonly list<ExternAlias> ExternAliases;
    public readonly list<UsingDirective> UsingDirectives;
    public readonly list<CustomAttribute> GlobalAttributes;
    public readonly list<NamespaceNode> Members;

    public CompilationUnit(list<ExternAlias> externAliases, list<UsingDirective> usingDirectives, list<CustomAttribute> globalAttributes, list<NamespaceNode> members)
    {
      ExternAliases = externAliases;
      UsingDirectives = usingDirectives;
      GlobalAttributes = globalAttributes;
      Members = members;
    }
  }

  /// <summary>One attribute of a section: "[Target: Name(Args)]". Target is None when the section names none.</summary>
  public partial class CustomAttribute
  {
    public readonly option<CustomAttributeTarget> Target;
    public readonly Expr Name;
    public readonly list<FunctionArgument> Args;

    public CustomAttribute(option<CustomAttributeTarget> target, Expr name, list<FunctionArgument> args)
    {
      Target = target;
      Name = name;
      Args = args;
    }
  }

  /// <summary>What an attribute section applies to ("assembly:", "return:", ...).</summary>
  public abstract partial class CustomAttributeTarget
  {
    public sealed class Assembly : CustomAttributeTarget { }
    public sealed class Module : CustomAttributeTarget { }
    public sealed class Field : CustomAttributeTarget { }
    public sealed class Event : CustomAttributeTarget { }
    public sealed class Method : CustomAttributeTarget { }
    public sealed class Param : CustomAttributeTarget { }
    public sealed class Property : CustomAttributeTarget { }
    public sealed class Return : CustomAttributeTarget { }
    public sealed class Type : CustomAttributeTarget { }
  }

  /// <summary>A declaration modifier keyword.</summary>
  public abstract partial class Modifier
  {
    public sealed class New : Modifier { }
    public sealed class Public : Modifier { }
    public sealed class Protected : Modifier { }
    public sealed class Internal : Modifier { }
    public sealed class Private : Modifier { }
    public sealed class Abstract : Modifier { }
    public sealed class Sealed : Modifier { }
    public sealed class Static : Modifier { }
    public sealed class Readonly : Modifier { }
    public sealed class Volatile : Modifier { }
    public sealed class Virtual : Modifier { }
    public sealed class Override : Modifier { }
    public sealed class Extern : Modifier { }
    public sealed class Unsafe : Modifier { }
    public sealed class Partial : Modifier { }
  }

  /// <summary>The variance annotation of a type parameter: none, "in" or "out".</summary>
  public enum TypeParameterVariance { Normal, In, Out }

  /// <summary>A type parameter: "[Attributes] in/out Name".</summary>
  public partial class TypeParameter
  {
    public readonly list<CustomAttribute> Attributes;
    public readonly TypeParameterVariance Variance;
    public readonly Identifier Name;

    public TypeParameter(list<CustomAttribute> attributes, TypeParameterVariance variance, Identifier name)
    {
      Attributes = attributes;
      Variance = variance;
      Name = name;
    }
  }

  /// <summary>One constraint of a "where" clause.</summary>
  public abstract partial class TypeParameterConstraint
  {
    /// <summary>"class".</summary>
    public sealed class Class : TypeParameterConstraint { }

    /// <summary>"struct".</summary>
    public sealed class Struct : TypeParameterConstraint { }

    /// <summary>"new()".</summary>
    public sealed class DefaultCtor : TypeParameterConstraint { }

    /// <summary>A base class or interface.</summary>
    public sealed class Base : TypeParameterConstraint
    {
      public readonly Expr Type;

      public Base(Expr type)
      {
        Type = type;
      }
    }
  }

  /// <summary>"where ParameterName : Constraints".</summary>
  public partial class TypeParameterConstraintClause
  {
    public readonly Identifier ParameterName;
    public readonly list<TypeParameterConstraint> Constraints;

    public TypeParameterConstraintClause(Identifier parameterName, list<TypeParameterConstraint> constraints)
    {
      ParameterName = parameterName;
      Constraints = constraints;
    }
  }

  public partial class NamespaceNode
  {
    /// <summary>A type declared directly in a namespace or in the compilation unit.</summary>
    public sealed class TypeDeclaration : NamespaceNode
    {
      public readonly CSharpParser.TypeDeclaration Declaration;

      public TypeDeclaration(CSharpParser.TypeDeclaration declaration)
      {
        Declaration = declaration;
      }
    }
  }

  public partial class TypeDeclaration
  {
    /// <summary>"delegate ReturnType Name&lt;TypeParameters&gt;(FormalParameters) Constraints;".</summary>
    public sealed class Delegate : TypeDeclaration
    {
      public readonly list<CustomAttribute> Attributes;
      public readonly list<Modifier> Modifiers;
      public readonly Expr ReturnType;
      public readonly Identifier Name;
      public readonly list<TypeParameter> TypeParameters;
      public readonly list<FormalParameter> FormalParameters;
      public readonly list<TypeParameterConstraintClause> Constraints;

      public Delegate(list<CustomAttribute> attributes, list<Modifier> modifiers, Expr returnType, Identifier name, list<TypeParameter> typeParameters, list<FormalParameter> formalParameters, list<TypeParameterConstraintClause> constraints)
      {
        Attributes = attributes;
        Modifiers = modifiers;
        ReturnType = returnType;
        Name = name;
        TypeParameters = typeParameters;
        FormalParameters = formalParameters;
        Constraints = constraints;
      }
    }
  }
}
