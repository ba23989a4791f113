using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  // The syntax tree's base types. Each area of the tree adds its variants, as nested classes, in
  // a partial file of its own (Tree.Literals.cs, Tree.Expressions.cs, ...).

  public sealed class Identifier : Located
  {
    public readonly string Id;

    public Identifier(string id)
    {
      Id = id;
    }

    public override string ToString() => Id;
  }

  public partial class Expr : Located
  {
    /// <summary>A simple name.</summary>
    public sealed class Ref : Expr
    {
      public readonly Identifier Id;

      public Ref(Identifier id)
      {
        Id = id;
      }
    }

    /// <summary>The alias before "::" in a qualified alias member.</summary>
    public sealed class Alias : Expr
    {
      public readonly Identifier Id;

      public Alias(Identifier id)
      {
        Id = id;
      }
    }

    /// <summary>A member of Target named Name ("Target.Name", or "Target::Name" with an Alias target).</summary>
    public sealed class Member : Expr
    {
      public readonly Expr Target;
      public readonly Expr Name;

      public Member(Expr target, Expr name)
      {
        Target = target;
        Name = name;
      }
    }

    /// <summary>A name with type arguments ("Target&lt;Args&gt;").</summary>
    public sealed class GenericType : Expr
    {
      public readonly Expr Target;
      public readonly list<Expr> Args;

      public GenericType(Expr target, list<Expr> args)
      {
        Target = target;
        Args = args;
      }
    }
  }

  public partial class Literal : Located { }
  public partial class TypeSpecifier : Located { }
  public partial class Statement : Located { }
  public partial class VariableInitializer : Located { }
  public partial class FunctionArgument : Located { }
  public partial class FunctionArgumentModifier : Located { }
  public partial class FormalParameter : Located { }
  public partial class FormalParameterModifier : Located { }
  public partial class QueryExpr : Located { }
  public partial class SwitchCaseEntry : Located { }
  public partial class TryCatchEntry : Located { }
  public partial class TypeMember : Located { }
  public partial class PropertyAccessor : Located { }
  public partial class ConstructorInitializer : Located { }
  public partial class TypeDeclaration : Located { }
  public partial class NamespaceNode : Located { }
  public partial class UsingDirective : Located { }
  public partial class ExternAlias : Located { }
  public partial class CustomAttribute : Located { }
  public partial class CustomAttributeTarget : Located { }
  public partial class TypeParameter : Located { }
  public partial class TypeParameterConstraint : Located { }
  public partial class TypeParameterConstraintClause : Located { }
  public partial class Modifier { }
  public enum OrderDirection { Asc, Desc }
  public partial class CompilationUnit : Located { }
}
