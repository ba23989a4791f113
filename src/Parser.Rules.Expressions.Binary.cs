/*
 * Parses the type-suffix, binary, conditional, assignment, default-argument, formal-parameter and
 * type-parameter-constraint rules of a C# PEG grammar over one input string. Every rule has the
 * same calling contract: it takes a start position, returns the end position on success or a
 * negative number on failure, and writes the built node through a ref argument only on success.
 * Each rule has a single-slot cache of the last position it was asked about, its end and its node,
 * so a repeat call at the same position returns at once. Rules call each other down the chain
 * expression → assignmentExpression → conditionalExpression → binaryOperatorExpression, and back
 * into expression for nested operands.
 */
namespace CSharpParser
{
  using System.Collections.Generic;
  using Nemerle.Builtins;
  using Nemerle.Core;
  using Nemerle.Peg;

  public partial class Parser
  {
    // typeSpecifier: TypeSpecifier = rankSpecifier
    //              / pointerSpecifier;
    private int __GENERATED_PEG__RULE__typeSpecifier__(int pos, ref TypeSpecifier result, string text)
    {
      // Cache hit: the stored end is returned even when it is negative, so a failure at this
      // position is also remembered and not retried.
      if (__GENERATED_PEG__Memeoize_Pos__typeSpecifier__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeSpecifier__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeSpecifier__;
        return __GENERATED_PEG__Memeoize_End__typeSpecifier__;
      }

      // The cache position is recorded before any sub-rule runs, so a call back into this rule at
      // the same position during the attempt finds the slot already claimed.
      __GENERATED_PEG__Memeoize_Pos__typeSpecifier__ = pos;
      TypeSpecifier specifier = null;
      // Ordered choice: pointerSpecifier is tried only when rankSpecifier fails, both starting at
      // the same pos.
      int end = __GENERATED_PEG__RULE__rankSpecifier__(pos, ref specifier, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__pointerSpecifier__(pos, ref specifier, text);

      // The position is written again because the sub-rules may have used this rule's cache slot
      // for another position, which would leave the position and end out of step.
      __GENERATED_PEG__Memeoize_Pos__typeSpecifier__ = pos;
      __GENERATED_PEG__Memeoize_End__typeSpecifier__ = end;
      if (end >= 0)
      {
        result = typeSpecifier(specifier);
        // The location spans only the chosen specifier's own start and end.
        result.Location = new Nemerle.Peg.Location(_parsingSource, specifier.StartPos, specifier.EndPos);
        __GENERATED_PEG__Memeoize_Res__typeSpecifier__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeSpecifier__ < pos)
        __GENERATED_PEG__MaxRollback___typeSpecifier__ = pos;
      return end;
    }

    // anyTypeNullableHack: Expr = anyNonArrayTypeNullableHack typeSpecifier*;
    private int __GENERATED_PEG__RULE__anyTypeNullableHack__(int pos, ref Expr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__anyTypeNullableHack__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__anyTypeNullableHack__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__anyTypeNullableHack__;
        return __GENERATED_PEG__Memeoize_End__anyTypeNullableHack__;
      }

      __GENERATED_PEG__Memeoize_Pos__anyTypeNullableHack__ = pos;
      Expr baseType = null;
      List<TypeSpecifier> specifiers = null;
      // The base type is required, and specifiers are only collected after it matches.
      int end = __GENERATED_PEG__RULE__anyNonArrayTypeNullableHack__(pos, ref baseType, text);
      if (end >= 0)
      {
        specifiers = new List<TypeSpecifier>();
        TypeSpecifier specifier = null;
        // Zero or more specifiers: each match continues from the previous end, and the first
        // failure stops the loop without failing the rule. For example, a base type followed by
        // two rank specifiers yields a list of two, and a bare base type yields an empty list.
        while (true)
        {
          int next = __GENERATED_PEG__RULE__typeSpecifier__(end, ref specifier, text);
          if (next < 0)
            break;
          specifiers.Add(specifier);
          end = next;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__anyTypeNullableHack__ = pos;
      __GENERATED_PEG__Memeoize_End__anyTypeNullableHack__ = end;
      if (end >= 0)
      {
        result = anyTypeNullableHack(baseType, specifiers);
        // The location runs from the base type's start to the end of the last specifier, so the
        // suffixes are included.
        result.Location = new Nemerle.Peg.Location(_parsingSource, baseType.StartPos, end);
        __GENERATED_PEG__Memeoize_Res__anyTypeNullableHack__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___anyTypeNullableHack__ < pos)
        __GENERATED_PEG__MaxRollback___anyTypeNullableHack__ = pos;
      return end;
    }

    // anyTypeNullableHackAccess: Expr = anyTypeNullableHack;
    private int __GENERATED_PEG__RULE__anyTypeNullableHackAccess__(int pos, ref Expr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__anyTypeNullableHackAccess__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__anyTypeNullableHackAccess__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__anyTypeNullableHackAccess__;
        return __GENERATED_PEG__Memeoize_End__anyTypeNullableHackAccess__;
      }

      __GENERATED_PEG__Memeoize_Pos__anyTypeNullableHackAccess__ = pos;
      Expr typeExpr = null;
      // This rule only wraps anyTypeNullableHack, giving it its own cache slot and node builder.
      int end = __GENERATED_PEG__RULE__anyTypeNullableHack__(pos, ref typeExpr, text);

      __GENERATED_PEG__Memeoize_Pos__anyTypeNullableHackAccess__ = pos;
      __GENERATED_PEG__Memeoize_End__anyTypeNullableHackAccess__ = end;
      if (end >= 0)
      {
        result = anyTypeNullableHackAccess(typeExpr);
        result.Location = new Nemerle.Peg.Location(_parsingSource, typeExpr.StartPos, typeExpr.EndPos);
        __GENERATED_PEG__Memeoize_Res__anyTypeNullableHackAccess__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___anyTypeNullableHackAccess__ < pos)
        __GENERATED_PEG__MaxRollback___anyTypeNullableHackAccess__ = pos;
      return end;
    }

    // binaryOperatorExpression: Expr = prefixExpression (binaryOperator prefixExpression / typeTestingOperator anyTypeNullableHackAccess)*;
    private int __GENERATED_PEG__RULE__binaryOperatorExpression__(int pos, ref Expr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__binaryOperatorExpression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__binaryOperatorExpression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__binaryOperatorExpression__;
        return __GENERATED_PEG__Memeoize_End__binaryOperatorExpression__;
      }

      __GENERATED_PEG__Memeoize_Pos__binaryOperatorExpression__ = pos;
      Expr first = null;
      // Each entry pairs an operator, given as an Identifier with two ints, with the operand that
      // follows it, in source order.
      List<Tuple<Tuple<Identifier, int, int>, Expr>> operations = null;
      int end = __GENERATED_PEG__RULE__prefixExpression__(pos, ref first, text);
      if (end >= 0)
      {
        // The list is created only once the first operand has matched, so a failed rule never
        // builds it.
        operations = new List<Tuple<Tuple<Identifier, int, int>, Expr>>();
        Tuple<Identifier, int, int> op = default(Tuple<Identifier, int, int>);
        Expr operand = null;
        while (true)
        {
          // Each loop pass tries a binary operator followed by a prefix expression first, both
          // starting from the current end.
          int next = __GENERATED_PEG__RULE__binaryOperator__(end, ref op, text);
          if (next >= 0)
            next = __GENERATED_PEG__RULE__prefixExpression__(next, ref operand, text);
          // Only when that pair fails is a type-testing operator followed by a type tried, again
          // from the same end, so the two alternatives never mix halves.
          if (next < 0)
          {
            next = __GENERATED_PEG__RULE__typeTestingOperator__(end, ref op, text);
            if (next >= 0)
              next = __GENERATED_PEG__RULE__anyTypeNullableHackAccess__(next, ref operand, text);
          }
          // When neither alternative matches the loop stops, leaving end after the last complete
          // pair. A trailing operator with no operand is therefore left unconsumed, and the rule
          // still succeeds.
          if (next < 0)
            break;
          operations.Add(new Tuple<Tuple<Identifier, int, int>, Expr>(op, operand));
          end = next;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__binaryOperatorExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__binaryOperatorExpression__ = end;
      if (end >= 0)
      {
        // The flat operand and operator list is handed as a whole to binaryOperatorExpression;
        // this loop applies no precedence or grouping.
        result = binaryOperatorExpression(first, operations);
        result.Location = new Nemerle.Peg.Location(_parsingSource, first.StartPos, end);
        __GENERATED_PEG__Memeoize_Res__binaryOperatorExpression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___binaryOperatorExpression__ < pos)
        __GENERATED_PEG__MaxRollback___binaryOperatorExpression__ = pos;
      return end;
    }

    // conditionalExpression: Expr = binaryOperatorExpression ('?' s expression ':' s expression)?;
    private int __GENERATED_PEG__RULE__conditionalExpression__(int pos, ref Expr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__conditionalExpression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__conditionalExpression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__conditionalExpression__;
        return __GENERATED_PEG__Memeoize_End__conditionalExpression__;
      }

      __GENERATED_PEG__Memeoize_Pos__conditionalExpression__ = pos;
      Expr condition = null;
      option<Tuple<NToken, Expr, NToken, Expr>> branches = null;
      // The condition part is required; the whole '? expr : expr' tail is optional and is taken
      // all-or-nothing.
      int end = __GENERATED_PEG__RULE__binaryOperatorExpression__(pos, ref condition, text);
      if (end >= 0)
      {
        NToken question = default(NToken);
        NToken colon = default(NToken);
        Expr whenTrue = null;
        Expr whenFalse = null;

        // The '?' is matched by direct character comparison, with a bounds check so that a
        // position at the end of the text fails instead of indexing past it.
        int next = end < text.Length && text[end] == '?' ? end + 1 : -1;
        if (next >= 0)
        {
          question = new NToken(end, next);
          next = __GENERATED_PEG__RULE__s__(next, text);
        }
        if (next >= 0)
          next = __GENERATED_PEG__RULE__expression__(next, ref whenTrue, text);
        if (next >= 0)
        {
          // The colon is checked the same way, and its token is recorded only when it is present.
          int colonEnd = next < text.Length && text[next] == ':' ? next + 1 : -1;
          if (colonEnd >= 0)
            colon = new NToken(next, colonEnd);
          next = colonEnd;
        }
        if (next >= 0)
          next = __GENERATED_PEG__RULE__s__(next, text);
        if (next >= 0)
          next = __GENERATED_PEG__RULE__expression__(next, ref whenFalse, text);

        // If any step of the tail fails, end keeps the value from binaryOperatorExpression and
        // branches becomes None. For example, "a ? b" with no colon parses as just "a" and leaves
        // "? b" unconsumed. Tokens already set for a partial tail are discarded.
        if (next >= 0)
        {
          branches = new option<Tuple<NToken, Expr, NToken, Expr>>.Some(new Tuple<NToken, Expr, NToken, Expr>(question, whenTrue, colon, whenFalse));
          end = next;
        }
        else
          branches = option<Tuple<NToken, Expr, NToken, Expr>>.None._N_constant_object;
      }

      __GENERATED_PEG__Memeoize_Pos__conditionalExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__conditionalExpression__ = end;
      if (end >= 0)
      {
        result = conditionalExpression(condition, branches);
        // The location starts at the condition and reaches the end of the false branch when the
        // tail matched.
        result.Location = new Nemerle.Peg.Location(_parsingSource, condition.StartPos, end);
        __GENERATED_PEG__Memeoize_Res__conditionalExpression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___conditionalExpression__ < pos)
        __GENERATED_PEG__MaxRollback___conditionalExpression__ = pos;
      return end;
    }

    // assignmentOperator: Identifier = ("%=" / "&=" / "*=" / "+=" / "-=" / "/=" / "<<=" / "=" / ">>=" / "^=" / "|=") s;
    private int __GENERATED_PEG__RULE__assignmentOperator__(int pos, ref Identifier result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__assignmentOperator__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__assignmentOperator__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__assignmentOperator__;
        return __GENERATED_PEG__Memeoize_End__assignmentOperator__;
      }

      __GENERATED_PEG__Memeoize_Pos__assignmentOperator__ = pos;
      NToken op = default(NToken);
      int opEnd = -1;
      // The operator is recognised by the character at pos, so each case only has to check the
      // characters that follow it.
      if (pos < text.Length)
      {
        switch (text[pos])
        {
          case '%':
          case '&':
          case '*':
          case '+':
          case '-':
          case '/':
          case '^':
          case '|':
            // Two-character operators such as "+=" need pos + 1 inside the text and an '=' there;
            // at pos 4 that gives opEnd 6.
            if (pos + 1 < text.Length && text[pos + 1] == '=')
              opEnd = pos + 2;
            break;
          case '<':
            // The shift operators need three characters: for "<<=" at pos 10, text[11] is '<' and
            // text[12] is '=', so opEnd is 13.
            if (pos + 2 < text.Length && text[pos + 1] == '<' && text[pos + 2] == '=')
              opEnd = pos + 3;
            break;
          case '>':
            if (pos + 2 < text.Length && text[pos + 1] == '>' && text[pos + 2] == '=')
              opEnd = pos + 3;
            break;
          case '=':
            // A lone '=' matches with no look at the following character.
            opEnd = pos + 1;
            break;
        }
      }
      if (opEnd >= 0)
        op = new NToken(pos, opEnd);
      // The s rule runs only after an operator has matched, and its end becomes the rule's end.
      int end = opEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(opEnd, text);

      __GENERATED_PEG__Memeoize_Pos__assignmentOperator__ = pos;
      __GENERATED_PEG__Memeoize_End__assignmentOperator__ = end;
      if (end >= 0)
      {
        result = assignmentOperator(op);
        // The location covers the operator characters only, not whatever the s rule consumed after
        // them.
        result.Location = new Nemerle.Peg.Location(_parsingSource, op.StartPos, op.EndPos);
        __GENERATED_PEG__Memeoize_Res__assignmentOperator__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___assignmentOperator__ < pos)
        __GENERATED_PEG__MaxRollback___assignmentOperator__ = pos;
      return end;
    }

    // assignmentExpression: Expr = conditionalExpression (assignmentOperator expression)?;
    private int __GENERATED_PEG__RULE__assignmentExpression__(int pos, ref Expr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__assignmentExpression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__assignmentExpression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__assignmentExpression__;
        return __GENERATED_PEG__Memeoize_End__assignmentExpression__;
      }

      __GENERATED_PEG__Memeoize_Pos__assignmentExpression__ = pos;
      Expr target = null;
      option<Tuple<Identifier, Expr>> assignment = null;
      // The target is parsed as a full conditional expression, and the operator-plus-value tail is
      // optional.
      int end = __GENERATED_PEG__RULE__conditionalExpression__(pos, ref target, text);
      if (end >= 0)
      {
        Identifier op = null;
        Expr value = null;
        // The right side is a full expression, which can itself be an assignment. This makes
        // chains like "a = b = c" nest to the right.
        int next = __GENERATED_PEG__RULE__assignmentOperator__(end, ref op, text);
        if (next >= 0)
          next = __GENERATED_PEG__RULE__expression__(next, ref value, text);
        // If either the operator or its value fails, end stays after the target and assignment
        // becomes None, so "a +=" with nothing after it parses as just "a".
        if (next >= 0)
        {
          assignment = new option<Tuple<Identifier, Expr>>.Some(new Tuple<Identifier, Expr>(op, value));
          end = next;
        }
        else
          assignment = option<Tuple<Identifier, Expr>>.None._N_constant_object;
      }

      __GENERATED_PEG__Memeoize_Pos__assignmentExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__assignmentExpression__ = end;
      if (end >= 0)
      {
        result = assignmentExpression(target, assignment);
        result.Location = new Nemerle.Peg.Location(_parsingSource, target.StartPos, end);
        __GENERATED_PEG__Memeoize_Res__assignmentExpression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___assignmentExpression__ < pos)
        __GENERATED_PEG__MaxRollback___assignmentExpression__ = pos;
      return end;
    }

    // expression: Expr = lambdaExpression / assignmentExpression;
    private int __GENERATED_PEG__RULE__expression__(int pos, ref Expr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__expression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__expression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__expression__;
        return __GENERATED_PEG__Memeoize_End__expression__;
      }

      __GENERATED_PEG__Memeoize_Pos__expression__ = pos;
      Expr inner = null;
      // Ordered choice: any input that lambdaExpression accepts at this position never reaches
      // assignmentExpression.
      int end = __GENERATED_PEG__RULE__lambdaExpression__(pos, ref inner, text);
      if (end < 0)
        end = __GENERATED_PEG__RULE__assignmentExpression__(pos, ref inner, text);

      __GENERATED_PEG__Memeoize_Pos__expression__ = pos;
      __GENERATED_PEG__Memeoize_End__expression__ = end;
      if (end >= 0)
      {
        result = expression(inner);
        // The location is copied from the inner node, so this wrapper adds no span of its own.
        result.Location = new Nemerle.Peg.Location(_parsingSource, inner.StartPos, inner.EndPos);
        __GENERATED_PEG__Memeoize_Res__expression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___expression__ < pos)
        __GENERATED_PEG__MaxRollback___expression__ = pos;
      return end;
    }

    // defaultArgument: Expr = '=' s expression;
    private int __GENERATED_PEG__RULE__defaultArgument__(int pos, ref Expr result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__defaultArgument__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__defaultArgument__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__defaultArgument__;
        return __GENERATED_PEG__Memeoize_End__defaultArgument__;
      }

      __GENERATED_PEG__Memeoize_Pos__defaultArgument__ = pos;
      NToken equalsToken = default(NToken);
      Expr value = null;
      // A leading '=' is required, checked against the text bounds; every later step runs only
      // while end stays non-negative.
      int end = pos < text.Length && text[pos] == '=' ? pos + 1 : -1;
      if (end >= 0)
      {
        equalsToken = new NToken(pos, end);
        end = __GENERATED_PEG__RULE__s__(end, text);
      }
      if (end >= 0)
        end = __GENERATED_PEG__RULE__expression__(end, ref value, text);

      __GENERATED_PEG__Memeoize_Pos__defaultArgument__ = pos;
      __GENERATED_PEG__Memeoize_End__defaultArgument__ = end;
      if (end >= 0)
      {
        result = defaultArgument(equalsToken, value);
        // The location runs from the '=' to the end of the value expression.
        result.Location = new Nemerle.Peg.Location(_parsingSource, equalsToken.StartPos, value.EndPos);
        __GENERATED_PEG__Memeoize_Res__defaultArgument__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___defaultArgument__ < pos)
        __GENERATED_PEG__MaxRollback___defaultArgument__ = pos;
      return end;
    }

    // formalParameter: FormalParameter = attributes? parameterModifier? anyType identifier defaultArgument?;
    private int __GENERATED_PEG__RULE__formalParameter__(int pos, ref FormalParameter result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__formalParameter__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__formalParameter__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__formalParameter__;
        return __GENERATED_PEG__Memeoize_End__formalParameter__;
      }

      __GENERATED_PEG__Memeoize_Pos__formalParameter__ = pos;
      option<list<CustomAttribute>> attributeOption = null;
      option<FormalParameterModifier> modifierOption = null;
      Expr parameterType = null;
      Identifier name = null;
      option<Expr> defaultOption = null;

      list<CustomAttribute> attributeList = null;
      // Attributes are optional: on failure the position stays at pos and None is recorded.
      int next = __GENERATED_PEG__RULE__attributes__(pos, ref attributeList, text);
      if (next >= 0)
        attributeOption = new option<list<CustomAttribute>>.Some(attributeList);
      else
      {
        attributeOption = option<list<CustomAttribute>>.None._N_constant_object;
        next = pos;
      }

      FormalParameterModifier modifier = null;
      // The parameter modifier is optional in the same way and is tried after the attributes. For
      // "ref int x", the modifier moves next past "ref" before the type is parsed.
      int afterModifier = __GENERATED_PEG__RULE__parameterModifier__(next, ref modifier, text);
      if (afterModifier >= 0)
      {
        modifierOption = new option<FormalParameterModifier>.Some(modifier);
        next = afterModifier;
      }
      else
        modifierOption = option<FormalParameterModifier>.None._N_constant_object;

      // The type and the identifier are both required; if either fails, the whole parameter fails
      // and no default is tried.
      int end = __GENERATED_PEG__RULE__anyType__(next, ref parameterType, text);
      if (end >= 0)
        end = __GENERATED_PEG__RULE__identifier__(end, ref name, text);
      if (end >= 0)
      {
        Expr defaultValue = null;
        // A default value is tried only after the name. For "int x = 5" it extends end past "5";
        // without one, end stays after the identifier.
        int afterDefault = __GENERATED_PEG__RULE__defaultArgument__(end, ref defaultValue, text);
        if (afterDefault >= 0)
        {
          defaultOption = new option<Expr>.Some(defaultValue);
          end = afterDefault;
        }
        else
          defaultOption = option<Expr>.None._N_constant_object;
      }

      __GENERATED_PEG__Memeoize_Pos__formalParameter__ = pos;
      __GENERATED_PEG__Memeoize_End__formalParameter__ = end;
      if (end >= 0)
      {
        result = formalParameter(attributeOption, modifierOption, parameterType, name, defaultOption);
        // The location starts at the original pos, so it includes any attributes and modifier
        // before the type.
        result.Location = new Nemerle.Peg.Location(_parsingSource, pos, end);
        __GENERATED_PEG__Memeoize_Res__formalParameter__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___formalParameter__ < pos)
        __GENERATED_PEG__MaxRollback___formalParameter__ = pos;
      return end;
    }

    // formalParameterList: list[FormalParameter] = formalParameter (',' s formalParameter)*;
    private int __GENERATED_PEG__RULE__formalParameterList__(int pos, ref list<FormalParameter> result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__formalParameterList__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__formalParameterList__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__formalParameterList__;
        return __GENERATED_PEG__Memeoize_End__formalParameterList__;
      }

      __GENERATED_PEG__Memeoize_Pos__formalParameterList__ = pos;
      FormalParameter first = null;
      List<Tuple<NToken, FormalParameter>> rest = null;
      // At least one parameter is required; a list that is empty from the start fails.
      int end = __GENERATED_PEG__RULE__formalParameter__(pos, ref first, text);
      if (end >= 0)
      {
        rest = new List<Tuple<NToken, FormalParameter>>();
        NToken comma = default(NToken);
        FormalParameter parameter = null;
        while (true)
        {
          // Each further parameter must begin with a comma directly at the current end, checked
          // against the text bounds.
          int next = end < text.Length && text[end] == ',' ? end + 1 : -1;
          if (next >= 0)
          {
            comma = new NToken(end, next);
            next = __GENERATED_PEG__RULE__s__(next, text);
          }
          if (next >= 0)
            next = __GENERATED_PEG__RULE__formalParameter__(next, ref parameter, text);
          // A comma not followed by a valid parameter ends the loop without consuming the comma.
          // For "int a, int b" the result is a plus one comma-and-parameter pair; for "int a," end
          // stays after "a".
          if (next < 0)
            break;
          rest.Add(new Tuple<NToken, FormalParameter>(comma, parameter));
          end = next;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__formalParameterList__ = pos;
      __GENERATED_PEG__Memeoize_End__formalParameterList__ = end;
      if (end >= 0)
      {
        // No Location is set here, unlike the other rules in this group.
        result = formalParameterList(first, rest);
        __GENERATED_PEG__Memeoize_Res__formalParameterList__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___formalParameterList__ < pos)
        __GENERATED_PEG__MaxRollback___formalParameterList__ = pos;
      return end;
    }

    // typeParameterConstraint_ctor: TypeParameterConstraint = "new" S '(' s ')' s;
    private int __GENERATED_PEG__RULE__typeParameterConstraint_ctor__(int pos, ref TypeParameterConstraint result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__typeParameterConstraint_ctor__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeParameterConstraint_ctor__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeParameterConstraint_ctor__;
        return __GENERATED_PEG__Memeoize_End__typeParameterConstraint_ctor__;
      }

      __GENERATED_PEG__Memeoize_Pos__typeParameterConstraint_ctor__ = pos;
      NToken newToken = default(NToken);
      NToken openParen = default(NToken);
      NToken closeParen = default(NToken);

      // "new" is matched character by character, and needs pos + 2 inside the text.
      int end = pos + 2 < text.Length && text[pos] == 'n' && text[pos + 1] == 'e' && text[pos + 2] == 'w' ? pos + 3 : -1;
      if (end >= 0)
      {
        newToken = new NToken(pos, end);
        // The S rule is applied right after the keyword, and a failure there fails the whole
        // constraint.
        end = __GENERATED_PEG__RULE__S__(end, text);
      }
      if (end >= 0)
      {
        // The parentheses are matched one step at a time, with the s rule between and after them,
        // and each token is recorded only when its character is found.
        int parenEnd = end < text.Length && text[end] == '(' ? end + 1 : -1;
        if (parenEnd >= 0)
          openParen = new NToken(end, parenEnd);
        end = parenEnd;
      }
      if (end >= 0)
        end = __GENERATED_PEG__RULE__s__(end, text);
      if (end >= 0)
      {
        int parenEnd = end < text.Length && text[end] == ')' ? end + 1 : -1;
        if (parenEnd >= 0)
          closeParen = new NToken(end, parenEnd);
        end = parenEnd;
      }
      if (end >= 0)
        end = __GENERATED_PEG__RULE__s__(end, text);

      __GENERATED_PEG__Memeoize_Pos__typeParameterConstraint_ctor__ = pos;
      __GENERATED_PEG__Memeoize_End__typeParameterConstraint_ctor__ = end;
      if (end >= 0)
      {
        result = typeParameterConstraint_ctor(newToken, openParen, closeParen);
        // The location runs from "new" through the closing parenthesis, leaving out what the final
        // s rule consumed, although end includes it.
        result.Location = new Nemerle.Peg.Location(_parsingSource, newToken.StartPos, closeParen.EndPos);
        __GENERATED_PEG__Memeoize_Res__typeParameterConstraint_ctor__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeParameterConstraint_ctor__ < pos)
        __GENERATED_PEG__MaxRollback___typeParameterConstraint_ctor__ = pos;
      return end;
    }

    // typeParameterConstraint_type: TypeParameterConstraint = ("class" / "struct") S;
    private int __GENERATED_PEG__RULE__typeParameterConstraint_type__(int pos, ref TypeParameterConstraint result, string text)
    {
      if (__GENERATED_PEG__Memeoize_Pos__typeParameterConstraint_type__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeParameterConstraint_type__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeParameterConstraint_type__;
        return __GENERATED_PEG__Memeoize_End__typeParameterConstraint_type__;
      }

      __GENERATED_PEG__Memeoize_Pos__typeParameterConstraint_type__ = pos;
      NToken keyword = default(NToken);
      int keywordEnd = -1;
      // The first character picks which keyword to check, so only one of "class" or "struct" is
      // ever compared.
      if (pos + 4 < text.Length && text[pos] == 'c')
      {
        // "class" needs five characters, pos through pos + 4; at pos 0 a match gives keywordEnd 5.
        if (text[pos + 1] == 'l' && text[pos + 2] == 'a' && text[pos + 3] == 's' && text[pos + 4] == 's')
          keywordEnd = pos + 5;
      }
      else if (pos + 4 < text.Length && text[pos] == 's')
      {
        // "struct" needs six characters, so the inner check also needs pos + 5 inside the text; at
        // pos 0 a match gives keywordEnd 6.
        if (pos + 5 < text.Length && text[pos + 1] == 't' && text[pos + 2] == 'r' && text[pos + 3] == 'u' && text[pos + 4] == 'c' && text[pos + 5] == 't')
          keywordEnd = pos + 6;
      }
      if (keywordEnd >= 0)
        keyword = new NToken(pos, keywordEnd);
      // The S rule runs only after a keyword has matched, and its failure fails the rule.
      int end = keywordEnd < 0 ? -1 : __GENERATED_PEG__RULE__S__(keywordEnd, text);

      __GENERATED_PEG__Memeoize_Pos__typeParameterConstraint_type__ = pos;
      __GENERATED_PEG__Memeoize_End__typeParameterConstraint_type__ = end;
      if (end >= 0)
      {
        result = typeParameterConstraint_type(keyword);
        // The location covers only the keyword, not what the S rule consumed after it.
        result.Location = new Nemerle.Peg.Location(_parsingSource, keyword.StartPos, keyword.EndPos);
        __GENERATED_PEG__Memeoize_Res__typeParameterConstraint_type__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeParameterConstraint_type__ < pos)
        __GENERATED_PEG__MaxRollback___typeParameterConstraint_type__ = pos;
      return end;
    }
  }
}
