using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  // The syntax tree of expressions, arguments, initializers and formal parameters. Operators are
  // kept as Identifiers whose Id is the operator's text ("+", "<<=", "++", ...).

  public partial class Expr
  {
    /// <summary>"this".</summary>
    public sealed class This : Expr { }

    /// <summary>"base".</summary>
    public sealed class Base : Expr { }

    /// <summary>"(Inner)".</summary>
    public sealed class Parenthesized : Expr
    {
      public readonly Expr Inner;

      public Parenthesized(Expr inner)
      {
        Inner = inner;
      }
    }

    /// <summary>"Target(Args)".</summary>
    public sealed class Call : Expr
    {
      public readonly Expr Target;
      public readonly list<FunctionArgument> Args;

      public Call(Expr target, list<FunctionArgument> args)
      {
        Target = target;
        Args = args;
      }
    }

    /// <summary>"Target[Args]".</summary>
    public sealed class Indexer : Expr
    {
      public readonly Expr Target;
      public readonly list<FunctionArgument> Args;

      public Indexer(Expr target, list<FunctionArgument> args)
      {
        Target = target;
        Args = args;
      }
    }

    /// <summary>"Target-&gt;Name": a member through a pointer ("." is Expr.Member).</summary>
    public sealed class PointerMember : Expr
    {
      public readonly Expr Target;
      public readonly Expr Name;

      public PointerMember(Expr target, Expr name)
      {
        Target = target;
        Name = name;
      }
    }

    /// <summary>A unary prefix operator: + - ! ~ ++ -- * (indirection) &amp; (address-of).</summary>
    public sealed class Prefix : Expr
    {
      public readonly Identifier Op;
      public readonly Expr Operand;

      public Prefix(Identifier op, Expr operand)
      {
        Op = op;
        Operand = operand;
      }
    }

    /// <summary>A postfix operator: ++ or --.</summary>
    public sealed class Postfix : Expr
    {
      public readonly Expr Operand;
      public readonly Identifier Op;

      public Postfix(Expr operand, Identifier op)
      {
        Operand = operand;
        Op = op;
      }
    }

    /// <summary>A binary operator: || &amp;&amp; | ^ &amp; == != &lt; &gt; &lt;= &gt;= &lt;&lt; &gt;&gt; + - * / % ??.</summary>
    public sealed class Binary : Expr
    {
      public readonly Expr Left;
      public readonly Identifier Op;
      public readonly Expr Right;

      public Binary(Expr left, Identifier op, Expr right)
      {
        Left = left;
        Op = op;
        Right = right;
      }
    }

    /// <summary>"Operand is Type".</summary>
    public sealed class Is : Expr
    {
      public readonly Expr Operand;
      public readonly Expr Type;

      public Is(Expr operand, Expr type)
      {
        Operand = operand;
        Type = type;
      }
    }

    /// <summary>"Operand as Type".</summary>
    public sealed class As : Expr
    {
      public readonly Expr Operand;
      public readonly Expr Type;

      public As(Expr operand, Expr type)
      {
        Operand = operand;
        Type = type;
      }
    }

    /// <summary>"(Type)Operand".</summary>
    public sealed class Cast : Expr
    {
      public readonly Expr Type;
      public readonly Expr Operand;

      public Cast(Expr type, Expr operand)
      {
        Type = type;
        Operand = operand;
      }
    }

    /// <summary>"Target Op Value", Op being = += -= *= /= %= &amp;= |= ^= &lt;&lt;= or &gt;&gt;=.</summary>
    public sealed class Assign : Expr
    {
      public readonly Expr Target;
      public readonly Identifier Op;
      public readonly Expr Value;

      public Assign(Expr target, Identifier op, Expr value)
      {
        Target = target;
        Op = op;
        Value = value;
      }
    }

    /// <summary>"Condition ? WhenTrue : WhenFalse".</summary>
    public sealed class Conditional : Expr
    {
      public readonly Expr Condition;
      public readonly Expr WhenTrue;
      public readonly Expr WhenFalse;

      public Conditional(Expr condition, Expr whenTrue, Expr whenFalse)
      {
        Condition = condition;
        WhenTrue = whenTrue;
        WhenFalse = whenFalse;
      }
    }

    /// <summary>
    /// "new Type(Args) Initializer?" or "new Type Initializer" (Args then empty); Initializer is a
    /// VariableInitializer.Complex.
    /// </summary>
    public sealed class NewObject : Expr
    {
      public readonly Expr Type;
      public readonly list<FunctionArgument> Args;
      public readonly option<VariableInitializer> Initializer;

      public NewObject(Expr type, list<FunctionArgument> args, option<VariableInitializer> initializer)
      {
        Type = type;
        Args = args;
        Initializer = initializer;
      }
    }

    /// <summary>
    /// An array creation. "new T[Sizes] Ranks Initializer?" has Sizes; "new T Ranks Initializer"
    /// has no Sizes, and its first rank specifier gives the array's own dimensions; "new[]
    /// Initializer" has no ElementType (an implicitly typed array) and one rank specifier.
    /// </summary>
    public sealed class NewArray : Expr
    {
      public readonly option<Expr> ElementType;
      public readonly list<Expr> Sizes;
      public readonly list<TypeSpecifier> Ranks;
      public readonly option<VariableInitializer> Initializer;

      public NewArray(option<Expr> elementType, list<Expr> sizes, list<TypeSpecifier> ranks, option<VariableInitializer> initializer)
      {
        ElementType = elementType;
        Sizes = sizes;
        Ranks = ranks;
        Initializer = initializer;
      }
    }

    /// <summary>"new { ... }": an anonymous object; Initializer is a VariableInitializer.Complex.</summary>
    public sealed class NewAnonymous : Expr
    {
      public readonly VariableInitializer Initializer;

      public NewAnonymous(VariableInitializer initializer)
      {
        Initializer = initializer;
      }
    }

    /// <summary>"typeof(Type)".</summary>
    public sealed class TypeOf : Expr
    {
      public readonly Expr Type;

      public TypeOf(Expr type)
      {
        Type = type;
      }
    }

    /// <summary>"sizeof(Type)".</summary>
    public sealed class SizeOf : Expr
    {
      public readonly Expr Type;

      public SizeOf(Expr type)
      {
        Type = type;
      }
    }

    /// <summary>"default(Type)".</summary>
    public sealed class Default : Expr
    {
      public readonly Expr Type;

      public Default(Expr type)
      {
        Type = type;
      }
    }

    /// <summary>"checked(Inner)".</summary>
    public sealed class Checked : Expr
    {
      public readonly Expr Inner;

      public Checked(Expr inner)
      {
        Inner = inner;
      }
    }

    /// <summary>"unchecked(Inner)".</summary>
    public sealed class Unchecked : Expr
    {
      public readonly Expr Inner;

      public Unchecked(Expr inner)
      {
        Inner = inner;
      }
    }

    /// <summary>
    /// "Parameters =&gt; Body". Body is an Expr for an expression body, a Statement for a block
    /// body. Implicitly typed parameters have no Type.
    /// </summary>
    public sealed class Lambda : Expr
    {
      public readonly list<FormalParameter> Parameters;
      public readonly Located Body;

      public Lambda(list<FormalParameter> parameters, Located body)
      {
        Parameters = parameters;
        Body = body;
      }
    }

    /// <summary>"delegate (Parameters)? Body"; Parameters is None when the list is left out.</summary>
    public sealed class AnonymousMethod : Expr
    {
      public readonly option<list<FormalParameter>> Parameters;
      public readonly Statement Body;

      public AnonymousMethod(option<list<FormalParameter>> parameters, Statement body)
      {
        Parameters = parameters;
        Body = body;
      }
    }
  }

  /// <summary>An argument of a call, an indexer or an object creation: "Name: Modifier Value".</summary>
  public partial class FunctionArgument
  {
    public readonly option<Identifier> Name;
    public readonly option<FunctionArgumentModifier> Modifier;
    public readonly Expr Value;

    public FunctionArgument(option<Identifier> name, option<FunctionArgumentModifier> modifier, Expr value)
    {
      Name = name;
      Modifier = modifier;
      Value = value;
    }
  }

  public abstract partial class FunctionArgumentModifier
  {
    public sealed class Ref : FunctionArgumentModifier { }

    public sealed class Out : FunctionArgumentModifier { }
  }

  /// <summary>
  /// A parameter of a method, an indexer, a delegate, an anonymous method or a lambda. Type is None
  /// for an implicitly typed lambda parameter; Attributes is empty when there are none.
  /// </summary>
  public partial class FormalParameter
  {
    public readonly list<CustomAttribute> Attributes;
    public readonly option<FormalParameterModifier> Modifier;
    public readonly option<Expr> Type;
    public readonly Identifier Name;
    public readonly option<Expr> DefaultValue;

    public FormalParameter(list<CustomAttribute> attributes, option<FormalParameterModifier> modifier, option<Expr> type, Identifier name, option<Expr> defaultValue)
    {
      Attributes = attributes;
      Modifier = modifier;
      Type = type;
      Name = name;
      DefaultValue = defaultValue;
    }
  }

  public abstract partial class FormalParameterModifier
  {
    public sealed class Ref : FormalParameterModifier { }

    public sealed class Out : FormalParameterModifier { }

    public sealed class Params : FormalParameterModifier { }

    public sealed class This : FormalParameterModifier { }
  }

  public abstract partial class VariableInitializer
  {
    /// <summary>An expression.</summary>
    public sealed class Simple : VariableInitializer
    {
      public readonly Expr Value;

      public Simple(Expr value)
      {
        Value = value;
      }
    }

    /// <summary>"Name = Value" in an object or anonymous object initializer.</summary>
    public sealed class Property : VariableInitializer
    {
      public readonly Identifier Name;
      public readonly VariableInitializer Value;

      public Property(Identifier name, VariableInitializer value)
      {
        Name = name;
        Value = value;
      }
    }

    /// <summary>"{ Items }": an array, collection, object or anonymous object initializer.</summary>
    public sealed class Complex : VariableInitializer
    {
      public readonly list<VariableInitializer> Items;

      public Complex(list<VariableInitializer> items)
      {
        Items = items;
      }
    }

    /// <summary>"stackalloc Type[Size]".</summary>
    public sealed class StackAlloc : VariableInitializer
    {
      public readonly Expr Type;
      public readonly Expr Size;

      public StackAlloc(Expr type, Expr size)
      {
        Type = type;
        Size = size;
      }
    }
  }
}
