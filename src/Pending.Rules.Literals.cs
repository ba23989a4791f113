// TEMPORARY: grammar rules not written yet (Literals); each fails until its real form is written
// in a rule file of its own and removed from here.
using System.Collections.Generic;
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    private int __GENERATED_PEG__RULE__integerTypeSuffixTerminal__(int pos, string text) => -1;
    private int __GENERATED_PEG__RULE__realLiteral__(int pos, string text) => -1;
    private int __GENERATED_PEG__RULE__integerLiteral__(int pos, string text) => -1;
    private int __GENERATED_PEG__RULE__nullLiteral__(int pos, string text) => -1;
    private int __GENERATED_PEG__RULE__booleanLiteral__(int pos, string text) => -1;
    private int __GENERATED_PEG__RULE__characterLiteral__(int pos, string text) => -1;
    private int __GENERATED_PEG__RULE__simpleName__(int pos, string text) => -1;
    private int __GENERATED_PEG__RULE__qualifiedIdentifier__(int pos, ref Expr result, string text) => -1;
    private int __GENERATED_PEG__RULE__predefinedType__(int pos, ref Expr result, string text) => -1;
    private int __GENERATED_PEG__RULE__typeName__(int pos, ref Expr result, string text) => -1;
    private int __GENERATED_PEG__RULE__anyType__(int pos, ref Expr result, string text) => -1;
    private int __GENERATED_PEG__RULE__typeArguments__(int pos, ref list<Expr> result, string text) => -1;
    private int __GENERATED_PEG__RULE__qualifiedIdentifierPartTypeArguments__(int pos, ref object result, string text) => -1;
    private int __GENERATED_PEG__RULE__qualifiedIdentifierPartOpenTypeArguments__(int pos, ref object result, string text) => -1;
  }
}
