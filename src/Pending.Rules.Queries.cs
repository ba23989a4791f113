// TEMPORARY: grammar rules not written yet (Queries); each fails until its real form is written
// in a rule file of its own and removed from here.
using System.Collections.Generic;
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    private int __GENERATED_PEG__RULE__queryExpression__(int pos, string text) => -1;
    private int __GENERATED_PEG__RULE__fromClause__(int pos, ref QueryExpr result, string text) => -1;
    private int __GENERATED_PEG__RULE__whereClause__(int pos, ref QueryExpr result, string text) => -1;
    private int __GENERATED_PEG__RULE__letClause__(int pos, ref QueryExpr result, string text) => -1;
    private int __GENERATED_PEG__RULE__joinClause__(int pos, ref QueryExpr result, string text) => -1;
    private int __GENERATED_PEG__RULE__ordering__(int pos, ref Tuple<Expr, OrderDirection> result, string text) => -1;
  }
}
