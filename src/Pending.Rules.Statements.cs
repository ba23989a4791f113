// TEMPORARY: grammar rules not written yet (Statements); each fails until its real form is written
// in a rule file of its own and removed from here.
using System.Collections.Generic;
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    private int __GENERATED_PEG__RULE__emptyStatement__(int pos, ref Statement result, string text) => -1;
    private int __GENERATED_PEG__RULE__expressionStatement__(int pos, ref Statement result, string text) => -1;
    private int __GENERATED_PEG__RULE__declarationStatement__(int pos, ref Statement result, string text) => -1;
    private int __GENERATED_PEG__RULE__ifStatement__(int pos, ref Statement result, string text) => -1;
    private int __GENERATED_PEG__RULE__labeledStatement__(int pos, ref Statement result, string text) => -1;
    private int __GENERATED_PEG__RULE__constantDeclarators__(int pos, ref list<VToken<Tuple<Identifier, Expr>>> result, string text) => -1;
  }
}
