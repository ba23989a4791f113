// Parses the C# file given as argument and prints the namespaces and types it declares, or,
// when the parse fails, the furthest position reached and the ids of the rules that stopped there.
using System;
using System.IO;
using System.Linq;
using CSharpParser;
using Nemerle.Core;
using Nemerle.Peg;

// Reads the file named by the single argument, parses it and walks the resulting compilation unit,
// printing each namespace and type on its own line, indented two spaces per nesting level. When
// the parse fails, it prints the furthest position reached instead. The exit code is 0 when the
// tree was printed, 1 for a failed parse and 2 for a wrong argument count.
if (args.Length != 1)
{
  Console.Error.WriteLine("usage: dotnet run --project example/CSharpParser.Example -- File.cs");
  return 2;
}

var parser = new Parser();
var result = parser.Parse(new SourceSnapshot(File.ReadAllText(args[0])));
// Parse yields an option: Some holds the tree, and any other value means the text did not parse.
if (result is option<CompilationUnit>.Some unit)
{
  foreach (var member in unit.Value.Members)
    Print(member, "");
  return 0;
}

var stop = parser.GetMaxRollbackPosAndIds();
Console.WriteLine($"parse failed at position {stop.Field0}; rules: {string.Join(", ", stop.Field1)}");
return 1;

// Namespace nodes of any other kind print nothing.
static void Print(NamespaceNode node, string indent)
{
  if (node is NamespaceNode.Namespace ns)
  {
    Console.WriteLine($"{indent}namespace {Name(ns.Name)}");
    foreach (var member in ns.Members)
      Print(member, indent + "  ");
  }
  else if (node is NamespaceNode.TypeDeclaration type)
    PrintType(type.Declaration, indent);
}

static void PrintType(TypeDeclaration type, string indent)
{
  // Delegates carry no member list, and unmatched variants print as "type" with an empty name; a
  // null member list then yields no nested types.
  var (kind, name, members) = type switch
  {
    TypeDeclaration.Class t => ("class", t.Name, t.Members),
    TypeDeclaration.Struct t => ("struct", t.Name, t.Members),
    TypeDeclaration.Interface t => ("interface", t.Name, t.Members),
    TypeDeclaration.Enum t => ("enum", t.Name, t.Members),
    TypeDeclaration.Delegate t => ("delegate", t.Name, null),
    _ => ("type", null, null)
  };
  Console.WriteLine($"{indent}{kind} {name}");
  foreach (var nested in members?.OfType<TypeMember.NestedType>() ?? Enumerable.Empty<TypeMember.NestedType>())
    PrintType(nested.Declaration, indent + "  ");
}

// A member whose target is an alias skips the dot, because the alias text already ends in "::".
// For example, Member(Member(Alias(global), Ref(System)), Ref(IO)) gives "global::System" + "." +
// "IO".
static string Name(Expr name) => name switch
{
  Expr.Ref r => r.Id.Id,
  Expr.Alias a => a.Id.Id + "::",
  Expr.Member { Target: Expr.Alias a } m => Name(a) + Name(m.Name),
  Expr.Member m => Name(m.Target) + "." + Name(m.Name),
  Expr.GenericType g => Name(g.Target) + "<" + string.Join(", ", g.Args.Select(Name)) + ">",
  _ => name.ToString()
};
