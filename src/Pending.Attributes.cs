// TEMPORARY: semantic actions not written yet (Attributes); each is replaced by its real
// body in Parser.Actions.Attributes.cs and removed from here.
using System.Collections.Generic;
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    private TypeParameterConstraint typeParameterConstraint_ctor(NToken _0, NToken _1, NToken _2) => throw new System.NotImplementedException(); // from Parser.22.cs
    private TypeParameterConstraint typeParameterConstraint_type(NToken _0) => throw new System.NotImplementedException(); // from Parser.22.cs
    private list<CustomAttribute> globalAttributes(List<list<CustomAttribute>> _0) => throw new System.NotImplementedException(); // from Parser.3.cs
    private list<CustomAttribute> globalAttributeSection(NToken _0, CustomAttributeTarget _1, list<Tuple<Location, Expr, list<FunctionArgument>>> _2, NToken _3, NToken _4) => throw new System.NotImplementedException(); // from Parser.3.cs
    private CustomAttributeTarget globalAttributeTarget(NToken _0) => throw new System.NotImplementedException(); // from Parser.3.cs
    private CustomAttributeTarget globalAttributeTargetSpecifier(CustomAttributeTarget _0, NToken _1) => throw new System.NotImplementedException(); // from Parser.3.cs
  }
}
