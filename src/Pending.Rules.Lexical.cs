// TEMPORARY: grammar rules not written yet (Lexical); each fails until its real form is written
// in a rule file of its own and removed from here.
using System.Collections.Generic;
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    private int __GENERATED_PEG__RULE__s__(int pos, string text) => -1;
    private int __GENERATED_PEG__RULE__S__(int pos, string text) => -1;
    private int __GENERATED_PEG__RULE__space__(int pos, string text) => -1;
    private int __GENERATED_PEG__RULE__any__(int pos, string text) => -1;
    private int __GENERATED_PEG__RULE__keyword__(int pos, string text) => -1;
    private int __GENERATED_PEG__RULE__identifierBody__(int pos, string text) => -1;
    private int __GENERATED_PEG__RULE__ppDirective__(int pos, string text) => -1;
    private int __GENERATED_PEG__RULE__identifier__(int pos, ref Identifier result, string text) => -1;
    private int __GENERATED_PEG__RULE__semicolon__(int pos, ref NToken result, string text) => -1;
  }
}
