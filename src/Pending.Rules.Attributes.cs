// TEMPORARY: grammar rules not written yet (Attributes); each fails until its real form is written
// in a rule file of its own and removed from here.
using System.Collections.Generic;
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    private int __GENERATED_PEG__RULE__start__(int pos, ref CompilationUnit result, string text) => -1;
    private int __GENERATED_PEG__RULE__attributes__(int pos, ref list<CustomAttribute> result, string text) => -1;
    private int __GENERATED_PEG__RULE__modifiers__(int pos, ref list<Modifier> result, string text) => -1;
    private int __GENERATED_PEG__RULE__typeParameterList__(int pos, ref list<TypeParameter> result, string text) => -1;
    private int __GENERATED_PEG__RULE__typeParameterConstraintsClauses__(int pos, ref list<TypeParameterConstraintClause> result, string text) => -1;
    private int __GENERATED_PEG__RULE__typeDeclaration__(int pos, ref TypeDeclaration result, string text) => -1;
    private int __GENERATED_PEG__RULE__parameterModifier__(int pos, ref FormalParameterModifier result, string text) => -1;
    private int __GENERATED_PEG__RULE__namespaceMemberDeclarations__(int pos, ref list<NamespaceNode> result, string text) => -1;
    private int __GENERATED_PEG__RULE__attributeList__(int pos, ref list<Tuple<Location, Expr, list<FunctionArgument>>> result, string text) => -1;
  }
}
