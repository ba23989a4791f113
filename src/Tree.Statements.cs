using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  // Statements, switch sections and catch clauses. An optional part that is absent is null, and a
  // list that is absent is empty.

  public abstract partial class Statement
  {
    /// <summary>";"</summary>
    public sealed class Empty : Statement
    {
      public Empty() { }
    }

    /// <summary>"{ Statements }"</summary>
    public sealed class Block : Statement
    {
      public readonly list<Statement> Statements;

      public Block(list<Statement> statements)
      {
        Statements = statements;
      }
    }

    /// <summary>An expression used as a statement: "Expr;"</summary>
    public sealed class Expression : Statement
    {
      public readonly Expr Expr;

      public Expression(Expr expr)
      {
        Expr = expr;
      }
    }

    /// <summary>"Label: Body"</summary>
    public sealed class Labeled : Statement
    {
      public readonly Identifier Label;
      public readonly Statement Body;

      public Labeled(Identifier label, Statement body)
      {
        Label = label;
        Body = body;
      }
    }

    /// <summary>
    /// Local variables: "VariableType a = 1, b". VariableType is null for "var"; each variable is
    /// its name and its initializer (null when it has none).
    /// </summary>
    public sealed class VariableDecl : Statement
    {
      public readonly Expr VariableType;
      public readonly list<VToken<Tuple<Identifier, VariableInitializer>>> Variables;

      public VariableDecl(Expr variableType, list<VToken<Tuple<Identifier, VariableInitializer>>> variables)
      {
        VariableType = variableType;
        Variables = variables;
      }
    }

    /// <summary>Local constants: "const ConstantType a = 1, b = 2", each a name and its value.</summary>
    public sealed class ConstantDecl : Statement
    {
      public readonly Expr ConstantType;
      public readonly list<VToken<Tuple<Identifier, Expr>>> Constants;

      public ConstantDecl(Expr constantType, list<VToken<Tuple<Identifier, Expr>>> constants)
      {
        ConstantType = constantType;
        Constants = constants;
      }
    }

    /// <summary>"if (Condition) Then else Else"; Else is null without an else part.</summary>
    public sealed class If : Statement
    {
      public readonly Expr Condition;
      public readonly Statement Then;
      public readonly Statement Else;

      public If(Expr condition, Statement then, Statement @else)
      {
        Condition = condition;
        Then = then;
        Else = @else;
      }
    }

    /// <summary>"switch (Expr) { Sections }"</summary>
    public sealed class Switch : Statement
    {
      public readonly Expr Expr;
      public readonly list<SwitchCaseEntry> Sections;

      public Switch(Expr expr, list<SwitchCaseEntry> sections)
      {
        Expr = expr;
        Sections = sections;
      }
    }

    /// <summary>"while (Condition) Body"</summary>
    public sealed class While : Statement
    {
      public readonly Expr Condition;
      public readonly Statement Body;

      public While(Expr condition, Statement body)
      {
        Condition = condition;
        Body = body;
      }
    }

    /// <summary>"do Body while (Condition);"</summary>
    public sealed class DoWhile : Statement
    {
      public readonly Statement Body;
      public readonly Expr Condition;

      public DoWhile(Statement body, Expr condition)
      {
        Body = body;
        Condition = condition;
      }
    }

    /// <summary>
    /// "for (init; Condition; Iterators) Body". The initializer is either a declaration
    /// (Declaration, with Initializers empty) or expressions (Initializers, with Declaration null);
    /// without one, Declaration is null and Initializers empty. Condition is null when absent.
    /// </summary>
    public sealed class For : Statement
    {
      public readonly VariableDecl Declaration;
      public readonly list<Expr> Initializers;
      public readonly Expr Condition;
      public readonly list<Expr> Iterators;
      public readonly Statement Body;

      public For(VariableDecl declaration, list<Expr> initializers, Expr condition, list<Expr> iterators, Statement body)
      {
        Declaration = declaration;
        Initializers = initializers;
        Condition = condition;
        Iterators = iterators;
        Body = body;
      }
    }

    /// <summary>"foreach (VariableType Variable in Collection) Body"; VariableType is null for "var".</summary>
    public sealed class Foreach : Statement
    {
      public readonly Expr VariableType;
      public readonly Identifier Variable;
      public readonly Expr Collection;
      public readonly Statement Body;

      public Foreach(Expr variableType, Identifier variable, Expr collection, Statement body)
      {
        VariableType = variableType;
        Variable = variable;
        Collection = collection;
        Body = body;
      }
    }

    /// <summary>"break;"</summary>
    public sealed class Break : Statement
    {
      public Break() { }
    }

    /// <summary>"continue;"</summary>
    public sealed class Continue : Statement
    {
      public Continue() { }
    }

    /// <summary>"goto Label;"</summary>
    public sealed class Goto : Statement
    {
      public readonly Identifier Label;

      public Goto(Identifier label)
      {
        Label = label;
      }
    }

    /// <summary>"goto case Value;"</summary>
    public sealed class GotoCase : Statement
    {
      public readonly Expr Value;

      public GotoCase(Expr value)
      {
        Value = value;
      }
    }

    /// <summary>"goto default;"</summary>
    public sealed class GotoDefault : Statement
    {
      public GotoDefault() { }
    }

    /// <summary>"return Value;"; Value is null in "return;".</summary>
    public sealed class Return : Statement
    {
      public readonly Expr Value;

      public Return(Expr value)
      {
        Value = value;
      }
    }

    /// <summary>"throw Value;"; Value is null in a rethrow "throw;".</summary>
    public sealed class Throw : Statement
    {
      public readonly Expr Value;

      public Throw(Expr value)
      {
        Value = value;
      }
    }

    /// <summary>"try Body Catches finally Finally"; Finally is null without a finally block.</summary>
    public sealed class Try : Statement
    {
      public readonly Statement Body;
      public readonly list<TryCatchEntry> Catches;
      public readonly Statement Finally;

      public Try(Statement body, list<TryCatchEntry> catches, Statement @finally)
      {
        Body = body;
        Catches = catches;
        Finally = @finally;
      }
    }

    /// <summary>"checked Body"</summary>
    public sealed class Checked : Statement
    {
      public readonly Statement Body;

      public Checked(Statement body)
      {
        Body = body;
      }
    }

    /// <summary>"unchecked Body"</summary>
    public sealed class Unchecked : Statement
    {
      public readonly Statement Body;

      public Unchecked(Statement body)
      {
        Body = body;
      }
    }

    /// <summary>"lock (Target) Body"</summary>
    public sealed class Lock : Statement
    {
      public readonly Expr Target;
      public readonly Statement Body;

      public Lock(Expr target, Statement body)
      {
        Target = target;
        Body = body;
      }
    }

    /// <summary>
    /// "using (resource) Body": the resource is either a declaration (Declaration, with Resource
    /// null) or an expression (Resource, with Declaration null).
    /// </summary>
    public sealed class Using : Statement
    {
      public readonly VariableDecl Declaration;
      public readonly Expr Resource;
      public readonly Statement Body;

      public Using(VariableDecl declaration, Expr resource, Statement body)
      {
        Declaration = declaration;
        Resource = resource;
        Body = body;
      }
    }

    /// <summary>"yield return Value;"</summary>
    public sealed class YieldReturn : Statement
    {
      public readonly Expr Value;

      public YieldReturn(Expr value)
      {
        Value = value;
      }
    }

    /// <summary>"yield break;"</summary>
    public sealed class YieldBreak : Statement
    {
      public YieldBreak() { }
    }

    /// <summary>"unsafe Body", Body a block.</summary>
    public sealed class UnSafe : Statement
    {
      public readonly Statement Body;

      public UnSafe(Statement body)
      {
        Body = body;
      }
    }

    /// <summary>"fixed (Declaration) Body"</summary>
    public sealed class Fixed : Statement
    {
      public readonly VariableDecl Declaration;
      public readonly Statement Body;

      public Fixed(VariableDecl declaration, Statement body)
      {
        Declaration = declaration;
        Body = body;
      }
    }

    /// <summary>
    /// Text that no statement rule could read, skipped by recovery: the skipped Text and the id of
    /// the rule that recovered.
    /// </summary>
    public sealed class Error : Statement
    {
      public readonly string Text;
      public readonly int RuleId;

      public Error(string text, int ruleId)
      {
        Text = text;
        RuleId = ruleId;
      }
    }
  }

  public abstract partial class SwitchCaseEntry
  {
    /// <summary>"case Value: Body"</summary>
    public sealed class Case : SwitchCaseEntry
    {
      public readonly Expr Value;
      public readonly list<Statement> Body;

      public Case(Expr value, list<Statement> body)
      {
        Value = value;
        Body = body;
      }
    }

    /// <summary>"default: Body"</summary>
    public sealed class Default : SwitchCaseEntry
    {
      public readonly list<Statement> Body;

      public Default(list<Statement> body)
      {
        Body = body;
      }
    }
  }

  public abstract partial class TryCatchEntry
  {
    /// <summary>
    /// "catch (ExceptionType Variable) Body". ExceptionType is null in a bare "catch Body", and
    /// Variable is null when the exception is not named.
    /// </summary>
    public sealed class Catch : TryCatchEntry
    {
      public readonly Expr ExceptionType;
      public readonly Identifier Variable;
      public readonly Statement Body;

      public Catch(Expr exceptionType, Identifier variable, Statement body)
      {
        ExceptionType = exceptionType;
        Variable = variable;
        Body = body;
      }
    }
  }
}
