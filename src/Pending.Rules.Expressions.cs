// TEMPORARY: grammar rules not written yet (Expressions); each fails until its real form is written
// in a rule file of its own and removed from here.
using System.Collections.Generic;
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    private int __GENERATED_PEG__RULE__prefixExpression__(int pos, ref Expr result, string text) => -1;
    private int __GENERATED_PEG__RULE__typeTestingOperator__(int pos, ref Tuple<Identifier, int, int> result, string text) => -1;
    private int __GENERATED_PEG__RULE__binaryOperator__(int pos, ref Tuple<Identifier, int, int> result, string text) => -1;
    private int __GENERATED_PEG__RULE__lambdaExpression__(int pos, ref Expr result, string text) => -1;
    private int __GENERATED_PEG__RULE__explicitAnonymousFunctionSignature__(int pos, ref list<FormalParameter> result, string text) => -1;
  }
}
