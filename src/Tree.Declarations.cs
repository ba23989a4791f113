/*
 * Immutable syntax-tree nodes for namespaces, using directives, extern aliases, type declarations,
 * type members, accessors and constructor initializers. Each kind is a sealed nested subclass of
 * an abstract partial base, so code that walks the tree chooses the case by testing the type of a
 * NamespaceNode, UsingDirective, TypeDeclaration, TypeMember, PropertyAccessor or
 * ConstructorInitializer. Every constructor only copies its arguments into readonly fields, with
 * no checks and no defaults, so a node holds exactly what its creator passed, null included. The
 * nodes point to the statement and expression nodes (Statement, Expr, FormalParameter,
 * VariableInitializer) and to the attribute, modifier and type-parameter nodes.
 */
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  // Declarations: namespaces, using directives, extern aliases, types and their members. Optional
  // lists that were absent are empty lists; optional single parts are option<T>.

  public abstract partial class NamespaceNode
  {
    /// <summary>"namespace Name { extern aliases, usings, members }".</summary>
    public sealed class Namespace : NamespaceNode
    {
      /// <summary>
      /// Name is an Expr rather than an Identifier, so it can hold a qualified name as a single
      /// node.
      /// </summary>
      public readonly Expr Name;
      public readonly list<ExternAlias> ExternAliases;
      public readonly list<UsingDirective> UsingDirectives;
      /// <summary>
      /// Members can hold both further Namespace nodes and TypeDeclaration wrappers, since both are
      /// NamespaceNode cases.
      /// </summary>
      public readonly list<NamespaceNode> Members;

      public Namespace(Expr name, list<ExternAlias> externAliases, list<UsingDirective> usingDirectives, list<NamespaceNode> members)
      {
        Name = name;
        ExternAliases = externAliases;
        UsingDirectives = usingDirectives;
        Members = members;
      }
    }
  }

  /// <summary>"extern alias Name;".</summary>
  public partial class ExternAlias
  {
    /// <summary>
    /// A single Identifier: the alias name cannot be qualified here.
    /// </summary>
    public readonly Identifier Name;

    public ExternAlias(Identifier name)
    {
      Name = name;
    }
  }

  public abstract partial class UsingDirective
  {
    /// <summary>"using Name;".</summary>
    public sealed class Namespace : UsingDirective
    {
      /// <summary>
      /// An Expr, so the imported name can be qualified.
      /// </summary>
      public readonly Expr Name;

      public Namespace(Expr name)
      {
        Name = name;
      }
    }

    /// <summary>"using Name = Target;".</summary>
    public sealed class Alias : UsingDirective
    {
      public readonly Identifier Name;
      /// <summary>
      /// Name is one Identifier, while Target is an Expr and so can be a qualified name.
      /// </summary>
      public readonly Expr Target;

      public Alias(Identifier name, Expr target)
      {
        Name = name;
        Target = target;
      }
    }
  }

  /// <summary>
  /// A type declaration. Class, Struct, Interface and Enum share one shape; an enum has no type
  /// parameters or constraints, and its base type, when given, is the one item of BaseTypes.
  /// </summary>
  public abstract partial class TypeDeclaration
  {
    /// <summary>
    /// Class, Struct and Interface have the same fields and constructor. The kind is known only
    /// from the runtime subclass, so any code that needs it must test the type.
    /// </summary>
    public sealed class Class : TypeDeclaration
    {
      public readonly list<CustomAttribute> Attributes;
      public readonly list<Modifier> Modifiers;
      public readonly Identifier Name;
      public readonly list<TypeParameter> TypeParameters;
      /// <summary>
      /// Base class and interfaces share this one list, and nothing in the node marks which item is
      /// which.
      /// </summary>
      public readonly list<Expr> BaseTypes;
      /// <summary>
      /// One TypeParameterConstraintClause for each where clause.
      /// </summary>
      public readonly list<TypeParameterConstraintClause> Constraints;
      public readonly list<TypeMember> Members;

      /// <summary>
      /// Arguments are stored in the order they are given. Attributes and Modifiers are both lists
      /// of different element types, so swapping them does not compile.
      /// </summary>
      public Class(list<CustomAttribute> attributes, list<Modifier> modifiers, Identifier name, list<TypeParameter> typeParameters, list<Expr> baseTypes, list<TypeParameterConstraintClause> constraints, list<TypeMember> members)
      {
        Attributes = attributes;
        Modifiers = modifiers;
        Name = name;
        TypeParameters = typeParameters;
        BaseTypes = baseTypes;
        Constraints = constraints;
        Members = members;
      }
    }

    /// <summary>
    /// Same shape as Class, and its constructor takes the same parameters in the same order.
    /// </summary>
    public sealed class Struct : TypeDeclaration
    {
      public readonly list<CustomAttribute> Attributes;
      public readonly list<Modifier> Modifiers;
      public readonly Identifier Name;
      public readonly list<TypeParameter> TypeParameters;
      public readonly list<Expr> BaseTypes;
      public readonly list<TypeParameterConstraintClause> Constraints;
      public readonly list<TypeMember> Members;

      public Struct(list<CustomAttribute> attributes, list<Modifier> modifiers, Identifier name, list<TypeParameter> typeParameters, list<Expr> baseTypes, list<TypeParameterConstraintClause> constraints, list<TypeMember> members)
      {
        Attributes = attributes;
        Modifiers = modifiers;
        Name = name;
        TypeParameters = typeParameters;
        BaseTypes = baseTypes;
        Constraints = constraints;
        Members = members;
      }
    }

    /// <summary>
    /// Same shape as Class. Members reuses the TypeMember cases.
    /// </summary>
    public sealed class Interface : TypeDeclaration
    {
      public readonly list<CustomAttribute> Attributes;
      public readonly list<Modifier> Modifiers;
      public readonly Identifier Name;
      public readonly list<TypeParameter> TypeParameters;
      public readonly list<Expr> BaseTypes;
      public readonly list<TypeParameterConstraintClause> Constraints;
      public readonly list<TypeMember> Members;

      public Interface(list<CustomAttribute> attributes, list<Modifier> modifiers, Identifier name, list<TypeParameter> typeParameters, list<Expr> baseTypes, list<TypeParameterConstraintClause> constraints, list<TypeMember> members)
      {
        Attributes = attributes;
        Modifiers = modifiers;
        Name = name;
        TypeParameters = typeParameters;
        BaseTypes = baseTypes;
        Constraints = constraints;
        Members = members;
      }
    }

    /// <summary>Members are EnumMember nodes.</summary>
    public sealed class Enum : TypeDeclaration
    {
      public readonly list<CustomAttribute> Attributes;
      public readonly list<Modifier> Modifiers;
      public readonly Identifier Name;
      public readonly list<TypeParameter> TypeParameters;
      public readonly list<Expr> BaseTypes;
      public readonly list<TypeParameterConstraintClause> Constraints;
      /// <summary>
      /// Typed as list&lt;TypeMember&gt;, so the type does not enforce the EnumMember kind. Code
      /// that reads the members has to cast or match each one.
      /// </summary>
      public readonly list<TypeMember> Members;

      public Enum(list<CustomAttribute> attributes, list<Modifier> modifiers, Identifier name, list<TypeParameter> typeParameters, list<Expr> baseTypes, list<TypeParameterConstraintClause> constraints, list<TypeMember> members)
      {
        Attributes = attributes;
        Modifiers = modifiers;
        Name = name;
        TypeParameters = typeParameters;
        BaseTypes = baseTypes;
        Constraints = constraints;
        Members = members;
      }
    }
  }

  public abstract partial class TypeMember
  {
    /// <summary>"const Type a = 1, b = 2;".</summary>
    public sealed class Constant : TypeMember
    {
      public readonly list<CustomAttribute> Attributes;
      public readonly list<Modifier> Modifiers;
      public readonly Expr Type;
      /// <summary>
      /// Each declarator is a VToken wrapping a (name, value) pair. This is the same type that the
      /// constantDeclarator rule returns, so local and member constants can share declarator nodes.
      /// </summary>
      public readonly list<VToken<Tuple<Identifier, Expr>>> Declarators;

      public Constant(list<CustomAttribute> attributes, list<Modifier> modifiers, Expr type, list<VToken<Tuple<Identifier, Expr>>> declarators)
      {
        Attributes = attributes;
        Modifiers = modifiers;
        Type = type;
        Declarators = declarators;
      }
    }

    /// <summary>"Type a = 1, b;" (each declarator: name and initializer).</summary>
    public sealed class Field : TypeMember
    {
      public readonly list<CustomAttribute> Attributes;
      public readonly list<Modifier> Modifiers;
      public readonly Expr Type;
      /// <summary>
      /// Each declarator pairs a name with a VariableInitializer rather than a bare Expr.
      /// </summary>
      public readonly list<VToken<Tuple<Identifier, VariableInitializer>>> Declarators;

      public Field(list<CustomAttribute> attributes, list<Modifier> modifiers, Expr type, list<VToken<Tuple<Identifier, VariableInitializer>>> declarators)
      {
        Attributes = attributes;
        Modifiers = modifiers;
        Type = type;
        Declarators = declarators;
      }
    }

    /// <summary>A method; Name is qualified for an explicit interface member ("IFoo.Bar").</summary>
    public sealed class Method : TypeMember
    {
      public readonly list<CustomAttribute> Attributes;
      public readonly list<Modifier> Modifiers;
      public readonly Expr ReturnType;
      /// <summary>
      /// An Expr rather than an Identifier, so a qualified explicit-interface name fits in one
      /// node.
      /// </summary>
      public readonly Expr Name;
      public readonly list<TypeParameter> TypeParameters;
      public readonly list<FormalParameter> Parameters;
      public readonly list<TypeParameterConstraintClause> Constraints;
      public readonly Statement Body;

      /// <summary>
      /// returnType and name are both Expr, so the compiler does not catch the two passed in the
      /// wrong order.
      /// </summary>
      public Method(list<CustomAttribute> attributes, list<Modifier> modifiers, Expr returnType, Expr name, list<TypeParameter> typeParameters, list<FormalParameter> parameters, list<TypeParameterConstraintClause> constraints, Statement body)
      {
        Attributes = attributes;
        Modifiers = modifiers;
        ReturnType = returnType;
        Name = name;
        TypeParameters = typeParameters;
        Parameters = parameters;
        Constraints = constraints;
        Body = body;
      }
    }

    /// <summary>A property with its get and set accessors (each None when not written).</summary>
    public sealed class Property : TypeMember
    {
      public readonly list<CustomAttribute> Attributes;
      public readonly list<Modifier> Modifiers;
      public readonly Expr Type;
      public readonly Expr Name;
      /// <summary>
      /// Getter and Setter are independent options, so either one, both or neither can be None.
      /// </summary>
      public readonly option<PropertyAccessor> Getter;
      public readonly option<PropertyAccessor> Setter;

      /// <summary>
      /// type and name are both Expr, and getter and setter are both
      /// option&lt;PropertyAccessor&gt;, so neither pair is checked for order by the compiler.
      /// </summary>
      public Property(list<CustomAttribute> attributes, list<Modifier> modifiers, Expr type, Expr name, option<PropertyAccessor> getter, option<PropertyAccessor> setter)
      {
        Attributes = attributes;
        Modifiers = modifiers;
        Type = type;
        Name = name;
        Getter = getter;
        Setter = setter;
      }
    }

    /// <summary>An event with add and remove accessors.</summary>
    public sealed class Event : TypeMember
    {
      public readonly list<CustomAttribute> Attributes;
      public readonly list<Modifier> Modifiers;
      public readonly Expr Type;
      public readonly Expr Name;
      /// <summary>
      /// Unlike Property, both accessors are plain fields, not options.
      /// </summary>
      public readonly PropertyAccessor Adder;
      public readonly PropertyAccessor Remover;

      /// <summary>
      /// adder and remover share one type, so passing them in the wrong order still compiles.
      /// </summary>
      public Event(list<CustomAttribute> attributes, list<Modifier> modifiers, Expr type, Expr name, PropertyAccessor adder, PropertyAccessor remover)
      {
        Attributes = attributes;
        Modifiers = modifiers;
        Type = type;
        Name = name;
        Adder = adder;
        Remover = remover;
      }
    }

    /// <summary>A field-like event: "event Type a, b = x;".</summary>
    public sealed class EventField : TypeMember
    {
      public readonly list<CustomAttribute> Attributes;
      public readonly list<Modifier> Modifiers;
      public readonly Expr Type;
      /// <summary>
      /// The same declarator shape as Field, so a field-like event can carry an initializer for
      /// each name.
      /// </summary>
      public readonly list<VToken<Tuple<Identifier, VariableInitializer>>> Declarators;

      public EventField(list<CustomAttribute> attributes, list<Modifier> modifiers, Expr type, list<VToken<Tuple<Identifier, VariableInitializer>>> declarators)
      {
        Attributes = attributes;
        Modifiers = modifiers;
        Type = type;
        Declarators = declarators;
      }
    }

    /// <summary>"Type [InterfaceType.]this[parameters] { get; set; }".</summary>
    public sealed class Indexer : TypeMember
    {
      public readonly list<CustomAttribute> Attributes;
      public readonly list<Modifier> Modifiers;
      public readonly Expr Type;
      /// <summary>
      /// None for a plain indexer. Some holds the interface type when the indexer is declared
      /// explicitly.
      /// </summary>
      public readonly option<Expr> InterfaceType;
      /// <summary>
      /// The parameters written between the brackets.
      /// </summary>
      public readonly list<FormalParameter> Parameters;
      public readonly option<PropertyAccessor> Getter;
      public readonly option<PropertyAccessor> Setter;

      /// <summary>
      /// getter and setter have the same option type, so their order is not checked by the
      /// compiler.
      /// </summary>
      public Indexer(list<CustomAttribute> attributes, list<Modifier> modifiers, Expr type, option<Expr> interfaceType, list<FormalParameter> parameters, option<PropertyAccessor> getter, option<PropertyAccessor> setter)
      {
        Attributes = attributes;
        Modifiers = modifiers;
        Type = type;
        InterfaceType = interfaceType;
        Parameters = parameters;
        Getter = getter;
        Setter = setter;
      }
    }

    /// <summary>
    /// An operator: Name is the operator ("+", "==", "true", ...) or, for a conversion,
    /// "implicit" / "explicit"; ReturnType is the result type (the target type of a conversion).
    /// </summary>
    public sealed class Operator : TypeMember
    {
      public readonly list<CustomAttribute> Attributes;
      public readonly list<Modifier> Modifiers;
      /// <summary>
      /// An Identifier, even when the name is an operator symbol such as "+".
      /// </summary>
      public readonly Identifier Name;
      public readonly Expr ReturnType;
      public readonly list<FormalParameter> Parameters;
      public readonly Statement Body;

      /// <summary>
      /// Unlike Method, the name comes before the return type here. Because the two are Identifier
      /// and Expr, putting them in the wrong order does not compile.
      /// </summary>
      public Operator(list<CustomAttribute> attributes, list<Modifier> modifiers, Identifier name, Expr returnType, list<FormalParameter> parameters, Statement body)
      {
        Attributes = attributes;
        Modifiers = modifiers;
        Name = name;
        ReturnType = returnType;
        Parameters = parameters;
        Body = body;
      }
    }

    public sealed class Constructor : TypeMember
    {
      public readonly list<CustomAttribute> Attributes;
      public readonly list<Modifier> Modifiers;
      public readonly Identifier Name;
      public readonly list<FormalParameter> Parameters;
      /// <summary>
      /// None when no ": this(...)" or ": base(...)" is written.
      /// </summary>
      public readonly option<ConstructorInitializer> Initializer;
      public readonly Statement Body;

      public Constructor(list<CustomAttribute> attributes, list<Modifier> modifiers, Identifier name, list<FormalParameter> parameters, option<ConstructorInitializer> initializer, Statement body)
      {
        Attributes = attributes;
        Modifiers = modifiers;
        Name = name;
        Parameters = parameters;
        Initializer = initializer;
        Body = body;
      }
    }

    /// <summary>"~Name() body".</summary>
    public sealed class Destructor : TypeMember
    {
      public readonly list<CustomAttribute> Attributes;
      public readonly list<Modifier> Modifiers;
      public readonly Identifier Name;
      /// <summary>
      /// Stored as a list like any other member's parameters.
      /// </summary>
      public readonly list<FormalParameter> Parameters;
      public readonly Statement Body;

      public Destructor(list<CustomAttribute> attributes, list<Modifier> modifiers, Identifier name, list<FormalParameter> parameters, Statement body)
      {
        Attributes = attributes;
        Modifiers = modifiers;
        Name = name;
        Parameters = parameters;
        Body = body;
      }
    }

    /// <summary>"fixed Type a[Size], b[Size];" (each declarator: name and size).</summary>
    public sealed class FixedSizeBuffer : TypeMember
    {
      public readonly list<CustomAttribute> Attributes;
      public readonly list<Modifier> Modifiers;
      public readonly Expr ElementType;
      /// <summary>
      /// Each pair holds a buffer name and its size expression.
      /// </summary>
      public readonly list<VToken<Tuple<Identifier, Expr>>> Declarators;

      public FixedSizeBuffer(list<CustomAttribute> attributes, list<Modifier> modifiers, Expr elementType, list<VToken<Tuple<Identifier, Expr>>> declarators)
      {
        Attributes = attributes;
        Modifiers = modifiers;
        ElementType = elementType;
        Declarators = declarators;
      }
    }

    /// <summary>"Name" or "Name = Value" in an enum body.</summary>
    public sealed class EnumMember : TypeMember
    {
      public readonly list<CustomAttribute> Attributes;
      public readonly Identifier Name;
      /// <summary>
      /// None when the member has no "= Value".
      /// </summary>
      public readonly option<Expr> Value;

      public EnumMember(list<CustomAttribute> attributes, Identifier name, option<Expr> value)
      {
        Attributes = attributes;
        Name = name;
        Value = value;
      }
    }

    /// <summary>A type declared inside a type.</summary>
    public sealed class NestedType : TypeMember
    {
      /// <summary>
      /// Wraps a full declaration, the same way NamespaceNode.TypeDeclaration does at namespace
      /// level.
      /// </summary>
      public readonly TypeDeclaration Declaration;

      public NestedType(TypeDeclaration declaration)
      {
        Declaration = declaration;
      }
    }
  }

  /// <summary>A get / set accessor (property, indexer) or an add / remove accessor (event).</summary>
  public abstract partial class PropertyAccessor
  {
    public sealed class Get : PropertyAccessor
    {
      /// <summary>
      /// Get and Set have the same fields. Only the subclass tells the two accessors apart.
      /// </summary>
      public readonly list<CustomAttribute> Attributes;
      public readonly list<Modifier> Modifiers;
      public readonly Statement Body;

      public Get(list<CustomAttribute> attributes, list<Modifier> modifiers, Statement body)
      {
        Attributes = attributes;
        Modifiers = modifiers;
        Body = body;
      }
    }

    public sealed class Set : PropertyAccessor
    {
      public readonly list<CustomAttribute> Attributes;
      public readonly list<Modifier> Modifiers;
      public readonly Statement Body;

      public Set(list<CustomAttribute> attributes, list<Modifier> modifiers, Statement body)
      {
        Attributes = attributes;
        Modifiers = modifiers;
        Body = body;
      }
    }

    /// <summary>Modifiers is always empty: the grammar allows none here.</summary>
    public sealed class Add : PropertyAccessor
    {
      public readonly list<CustomAttribute> Attributes;
      public readonly list<Modifier> Modifiers;
      public readonly Statement Body;

      public Add(list<CustomAttribute> attributes, list<Modifier> modifiers, Statement body)
      {
        Attributes = attributes;
        Modifiers = modifiers;
        Body = body;
      }
    }

    /// <summary>Modifiers is always empty: the grammar allows none here.</summary>
    public sealed class Remove : PropertyAccessor
    {
      public readonly list<CustomAttribute> Attributes;
      public readonly list<Modifier> Modifiers;
      public readonly Statement Body;

      public Remove(list<CustomAttribute> attributes, list<Modifier> modifiers, Statement body)
      {
        Attributes = attributes;
        Modifiers = modifiers;
        Body = body;
      }
    }
  }

  /// <summary>": this(arguments)" or ": base(arguments)" before a constructor body.</summary>
  public abstract partial class ConstructorInitializer
  {
    public sealed class This : ConstructorInitializer
    {
      /// <summary>
      /// This and Base each hold only their argument list, and the subclass alone marks which
      /// constructor is called.
      /// </summary>
      public readonly list<FunctionArgument> Arguments;

      public This(list<FunctionArgument> arguments)
      {
        Arguments = arguments;
      }
    }

    public sealed class Base : ConstructorInitializer
    {
      public readonly list<FunctionArgument> Arguments;

      public Base(list<FunctionArgument> arguments)
      {
        Arguments = arguments;
      }
    }
  }
}
