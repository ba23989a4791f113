/*
 * Parses one small namespace holding a class and a method through Parsing.Parse. It then walks the
 * tree from the namespace down to statements and expressions, asserting the kind and text of each
 * node on the way.
 */
using System.Linq;
using CSharpParser;
using static CSharpParser.Tests.Parsing;

namespace CSharpParser.Tests
{
  public class ParseTests
  {
    [Fact]
    public void ParsesNamespaceClassAndMethodToTree()
    {
      var unit = Parse(@"
namespace Demo.App
{
  public class Counter
  {
    int Add(int a, int b)
    {
      int sum = a + b * 2;
      if (sum > 10)
        return sum;
      return Add(sum, 1);
    }
  }
}");
      // A dotted namespace name is stored as a member access: Demo is the target and App the
      // member name.
      var ns = Assert.IsType<NamespaceNode.Namespace>(Assert.Single(unit.Members));
      var nsName = Assert.IsType<Expr.Member>(ns.Name);
      Assert.Equal("Demo", Assert.IsType<Expr.Ref>(nsName.Target).Id.Id);
      Assert.Equal("App", Assert.IsType<Expr.Ref>(nsName.Name).Id.Id);

      var type = Assert.IsType<NamespaceNode.TypeDeclaration>(Assert.Single(ns.Members));
      var cls = Assert.IsType<TypeDeclaration.Class>(type.Declaration);
      Assert.Equal("Counter", cls.Name.Id);
      Assert.IsType<Modifier.Public>(Assert.Single(cls.Modifiers));

      var method = Assert.IsType<TypeMember.Method>(Assert.Single(cls.Members));
      Assert.Equal(new[] { "a", "b" }, method.Parameters.Select(p => p.Name.Id));
      var body = Assert.IsType<Statement.Block>(method.Body);
      Assert.Equal(3, body.Statements.Count);

      // Field0 of the declared variable is its name and Field1 its initializer.
      var declaration = Assert.IsType<Statement.VariableDecl>(body.Statements[0]);
      var sum = Assert.Single(declaration.Variables).Value;
      Assert.Equal("sum", sum.Field0.Id);
      var plus = Assert.IsType<Expr.Binary>(Assert.IsType<VariableInitializer.Simple>(sum.Field1).Value);
      Assert.Equal("+", plus.Op.Id);
      // * binds tighter than +, so it sits on the right side of the sum in a + b * 2.
      Assert.Equal("*", Assert.IsType<Expr.Binary>(plus.Right).Op.Id);

      var test = Assert.IsType<Statement.If>(body.Statements[1]);
      Assert.Equal(">", Assert.IsType<Expr.Binary>(test.Condition).Op.Id);
      Assert.IsType<Statement.Return>(test.Then);

      var call = Assert.IsType<Expr.Call>(Assert.IsType<Statement.Return>(body.Statements[2]).Value);
      Assert.Equal("Add", Assert.IsType<Expr.Ref>(call.Target).Id.Id);
      Assert.Equal(2, call.Args.Count);
    }
  }
}
