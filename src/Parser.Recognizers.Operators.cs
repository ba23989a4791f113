namespace CSharpParser
{
  // grammar rules
  public partial class Parser
  {
    // CallArguments = '(' s ArgumentList? ')' s
    private int __GENERATED_PEG__RULE__callArguments__(int pos, string text) { var next = ((pos < text.Length) && (text[pos] == '(')) ? pos + 1 : -1; if (next < 0) return -1; next = __GENERATED_PEG__RULE__s__(next, text); if (next < 0) return -1; var afterArguments = __GENERATED_PEG__RULE__argumentList__(next, text); next = afterArguments < 0 ? next : afterArguments; var end = ((next < text.Length) && (text[next] == ')')) ? next + 1 : -1; return end < 0 ? -1 : __GENERATED_PEG__RULE__s__(end, text); }

    // CallOrIndexerExpression = OtherExpression (IndexerArguments / CallArguments)*
    private int __GENERATED_PEG__RULE__callOrIndexerExpression__(int pos, string text) { var end = __GENERATED_PEG__RULE__otherExpression__(pos, text); if (end < 0) return -1; while (true) { var next = __GENERATED_PEG__RULE__indexerArguments__(end, text); if (next < 0) next = __GENERATED_PEG__RULE__callArguments__(end, text); if (next < 0) break; end = next; } return end; }

    // MemberOperator = ('.' / "->") s
    private int __GENERATED_PEG__RULE__memberOperator__(int pos, string text) { var next = ((pos < text.Length) && (text[pos] == '-')) ? (((pos + 1 < text.Length) && (text[pos + 1] == '>')) ? pos + 2 : -1) : ((pos < text.Length) && (text[pos] == '.')) ? pos + 1 : -1; return next < 0 ? -1 : __GENERATED_PEG__RULE__s__(next, text); }

    // MemberExpression = CallOrIndexerExpression (MemberOperator CallOrIndexerExpression)*
    private int __GENERATED_PEG__RULE__memberExpression__(int pos, string text) { var end = __GENERATED_PEG__RULE__callOrIndexerExpression__(pos, text); if (end < 0) return -1; while (true) { var next = __GENERATED_PEG__RULE__memberOperator__(end, text); next = next < 0 ? -1 : __GENERATED_PEG__RULE__callOrIndexerExpression__(next, text); if (next < 0) break; end = next; } return end; }

    // PostfixOperator = ("++" / "--") s
    private int __GENERATED_PEG__RULE__postfixOperator__(int pos, string text) { var next = ((pos + 1 < text.Length) && (text[pos] == '+') && (text[pos + 1] == '+')) ? pos + 2 : ((pos + 1 < text.Length) && (text[pos] == '-') && (text[pos + 1] == '-')) ? pos + 2 : -1; return next < 0 ? -1 : __GENERATED_PEG__RULE__s__(next, text); }

    // PostfixExpression = MemberExpression (PostfixOperator)*
    private int __GENERATED_PEG__RULE__postfixExpression__(int pos, string text) { var end = __GENERATED_PEG__RULE__memberExpression__(pos, text); if (end < 0) return -1; while (true) { var next = __GENERATED_PEG__RULE__postfixOperator__(end, text); if (next < 0) break; end = next; } return end; }

    // PrefixExpression = (PrefixOperator / CastOperator)* PostfixExpression
    private int __GENERATED_PEG__RULE__prefixExpression__(int pos, string text) { var end = pos; while (true) { var next = __GENERATED_PEG__RULE__prefixOperator__(end, text); if (next < 0) next = __GENERATED_PEG__RULE__castOperator__(end, text); if (next < 0) break; end = next; } return end < 0 ? -1 : __GENERATED_PEG__RULE__postfixExpression__(end, text); }

    // BinaryOperator = ("!=" / '%' / '&' '&'? / '*' / '+' / '-' / '/' / '<' ('<' / '=')? / "==" / '>' ('=' / '>')? / "??" / '^' / '|' '|'?) s
    private int __GENERATED_PEG__RULE__binaryOperator__(int pos, string text) { var current = (pos < text.Length) ? text[pos] : '\0'; var following = (pos + 1 < text.Length) ? text[pos + 1] : '\0'; var next = (current == '!') ? ((following == '=') ? pos + 2 : -1) : (current == '%') ? pos + 1 : (current == '&') ? ((following == '&') ? pos + 2 : pos + 1) : (current == '*' || current == '+' || current == '-' || current == '/') ? pos + 1 : (current == '<') ? ((following == '<' || following == '=') ? pos + 2 : pos + 1) : (current == '=') ? ((following == '=') ? pos + 2 : -1) : (current == '>') ? ((following == '=' || following == '>') ? pos + 2 : pos + 1) : (current == '?') ? ((following == '?') ? pos + 2 : -1) : (current == '^') ? pos + 1 : (current == '|') ? ((following == '|') ? pos + 2 : pos + 1) : -1; return next < 0 ? -1 : __GENERATED_PEG__RULE__s__(next, text); }

    // TypeTestingOperator = ("as" / "is") S
    private int __GENERATED_PEG__RULE__typeTestingOperator__(int pos, string text) { var next = ((pos + 1 < text.Length) && (text[pos] == 'a') && (text[pos + 1] == 's')) ? pos + 2 : ((pos + 1 < text.Length) && (text[pos] == 'i') && (text[pos + 1] == 's')) ? pos + 2 : -1; return next < 0 ? -1 : __GENERATED_PEG__RULE__S__(next, text); }
  }
}
