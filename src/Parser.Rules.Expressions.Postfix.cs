/*
 * Parses the postfix layer of C# expressions over a string. Each rule method takes a start
 * position and returns the end position it reached, or -1 on failure, and passes any node it
 * builds back through a ref argument. Control rises through four levels: otherExpression picks a
 * primary form, callOrIndexerExpression appends bracket and paren suffixes, memberExpression
 * chains members joined by "." or "->", and postfixExpression appends "++" or "--". Each rule
 * keeps its own Memeoize_Pos, Memeoize_End and Memeoize_Res fields, a cache of one position, so
 * retrying a rule at the same position returns the stored outcome without reparsing. On failure
 * each rule raises its MaxRollback field to the furthest start position where it failed.
 */
using System.Collections.Generic;
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser {
	public partial class Parser {
		#region Rule parsers
		private int __GENERATED_PEG__RULE__sizeofExpression__(int pos, ref Expr result, string text)
		{
			// A cache hit happens when this rule last started at the same pos. The stored end is
			// returned, and result is replaced only when that end marks a success, so a cached
			// failure leaves the caller's value untouched. Every rule below repeats this check
			// with its own fields.
			if (__GENERATED_PEG__Memeoize_Pos__sizeofExpression__ == pos)
			{
				if (__GENERATED_PEG__Memeoize_End__sizeofExpression__ >= 0)
					result = __GENERATED_PEG__Memeoize_Res__sizeofExpression__;
				return __GENERATED_PEG__Memeoize_End__sizeofExpression__;
			}
			__GENERATED_PEG__Memeoize_Pos__sizeofExpression__ = pos;

			NToken sizeofKeyword = default(NToken);
			NToken openParen = default(NToken);
			Expr type = null;
			NToken closeParen = default(NToken);
			int end = -1;

			// Matches the six letters of "sizeof" by hand. The bound pos + 5 < text.Length ensures
			// every index read here exists.
			int keywordEnd = pos + 5 < text.Length
				&& text[pos] == 's' && text[pos + 1] == 'i' && text[pos + 2] == 'z'
				&& text[pos + 3] == 'e' && text[pos + 4] == 'o' && text[pos + 5] == 'f'
				? pos + 6 : -1;
			if (keywordEnd >= 0)
			{
				sizeofKeyword = new NToken(pos, keywordEnd);
				// S must succeed right after the keyword, and its result is where "(" must appear.
				// Nothing else is skipped before the paren.
				int afterKeyword = __GENERATED_PEG__RULE__S__(keywordEnd, text);
				if (afterKeyword >= 0)
				{
					int openEnd = afterKeyword < text.Length && text[afterKeyword] == '(' ? afterKeyword + 1 : -1;
					if (openEnd >= 0)
					{
						openParen = new NToken(afterKeyword, openEnd);
						int typeStart = __GENERATED_PEG__RULE__s__(openEnd, text);
						if (typeStart >= 0)
						{
							// anyType fills type, and ")" must sit exactly at typeEnd. Trace for
							// "sizeof(int)" at pos 0: keywordEnd is 6, so if S returns 6 the paren
							// spans 6..7 and the type starts wherever s returns from 7.
							int typeEnd = __GENERATED_PEG__RULE__anyType__(typeStart, ref type, text);
							if (typeEnd >= 0)
							{
								int closeEnd = typeEnd < text.Length && text[typeEnd] == ')' ? typeEnd + 1 : -1;
								if (closeEnd >= 0)
								{
									closeParen = new NToken(typeEnd, closeEnd);
									// The end includes whatever s consumes after ")", while the
									// Location built below stops at closeParen.EndPos.
									end = __GENERATED_PEG__RULE__s__(closeEnd, text);
								}
							}
						}
					}
				}
			}

			// Pos is stored again because a nested call of this rule at another position during
			// the body would have overwritten it. This keeps Pos, End and Res describing this
			// call.
			__GENERATED_PEG__Memeoize_Pos__sizeofExpression__ = pos;
			__GENERATED_PEG__Memeoize_End__sizeofExpression__ = end;
			// On success the node is built and cached. On failure the following branch lifts
			// MaxRollback to pos when pos exceeds it.
			if (end >= 0)
			{
				result = sizeofExpression(sizeofKeyword, openParen, type, closeParen);
				result.Location = new Location(_parsingSource, sizeofKeyword.StartPos, closeParen.EndPos);
				__GENERATED_PEG__Memeoize_Res__sizeofExpression__ = result;
			}
			else if (__GENERATED_PEG__MaxRollback___sizeofExpression__ < pos)
				__GENERATED_PEG__MaxRollback___sizeofExpression__ = pos;
			return end;
		}


		private int __GENERATED_PEG__RULE__otherExpression__(int pos, ref Expr result, string text)
		{
			if (__GENERATED_PEG__Memeoize_Pos__otherExpression__ == pos)
			{
				if (__GENERATED_PEG__Memeoize_End__otherExpression__ >= 0)
					result = __GENERATED_PEG__Memeoize_Res__otherExpression__;
				return __GENERATED_PEG__Memeoize_End__otherExpression__;
			}
			__GENERATED_PEG__Memeoize_Pos__otherExpression__ = pos;

			Expr expr = null;
			// This is an ordered choice: alternatives are tried in this sequence at the same pos,
			// and the first one returning a non-negative end wins. A later alternative is never
			// tried once an earlier one matches, so moving a line changes which parse is taken.
			int end = __GENERATED_PEG__RULE__queryExpression__(pos, ref expr, text);
			if (end < 0) end = __GENERATED_PEG__RULE__simpleName__(pos, ref expr, text);
			if (end < 0) end = __GENERATED_PEG__RULE__literalExpression__(pos, ref expr, text);
			if (end < 0) end = __GENERATED_PEG__RULE__parenthesizedExpression__(pos, ref expr, text);
			if (end < 0) end = __GENERATED_PEG__RULE__thisAccess__(pos, ref expr, text);
			if (end < 0) end = __GENERATED_PEG__RULE__baseAccess__(pos, ref expr, text);
			if (end < 0) end = __GENERATED_PEG__RULE__predefinedAccess__(pos, ref expr, text);
			if (end < 0) end = __GENERATED_PEG__RULE__newExpression__(pos, ref expr, text);
			if (end < 0) end = __GENERATED_PEG__RULE__typeofExpression__(pos, ref expr, text);
			if (end < 0) end = __GENERATED_PEG__RULE__checkedExpression__(pos, ref expr, text);
			if (end < 0) end = __GENERATED_PEG__RULE__uncheckedExpression__(pos, ref expr, text);
			if (end < 0) end = __GENERATED_PEG__RULE__defaultValueExpression__(pos, ref expr, text);
			if (end < 0) end = __GENERATED_PEG__RULE__anonymousMethodExpression__(pos, ref expr, text);
			if (end < 0) end = __GENERATED_PEG__RULE__sizeofExpression__(pos, ref expr, text);

			__GENERATED_PEG__Memeoize_Pos__otherExpression__ = pos;
			__GENERATED_PEG__Memeoize_End__otherExpression__ = end;
			if (end >= 0)
			{
				// otherExpression wraps whichever node matched, and the Location copies that inner
				// node's span from expr.StartPos to expr.EndPos.
				result = otherExpression(expr);
				result.Location = new Location(_parsingSource, expr.StartPos, expr.EndPos);
				__GENERATED_PEG__Memeoize_Res__otherExpression__ = result;
			}
			else if (__GENERATED_PEG__MaxRollback___otherExpression__ < pos)
				__GENERATED_PEG__MaxRollback___otherExpression__ = pos;
			return end;
		}


		private int __GENERATED_PEG__RULE__indexerArguments__(int pos, ref Tuple<list<FunctionArgument>, bool> result, string text)
		{
			if (__GENERATED_PEG__Memeoize_Pos__indexerArguments__ == pos)
			{
				if (__GENERATED_PEG__Memeoize_End__indexerArguments__ >= 0)
					result = __GENERATED_PEG__Memeoize_Res__indexerArguments__;
				return __GENERATED_PEG__Memeoize_End__indexerArguments__;
			}
			__GENERATED_PEG__Memeoize_Pos__indexerArguments__ = pos;

			NToken openBracket = default(NToken);
			option<list<FunctionArgument>> arguments = null;
			NToken closeBracket = default(NToken);
			int end = -1;

			// Requires "[" exactly at pos; s then runs, and its result is where the argument list
			// starts.
			int openEnd = pos < text.Length && text[pos] == '[' ? pos + 1 : -1;
			if (openEnd >= 0)
			{
				openBracket = new NToken(pos, openEnd);
				int listStart = __GENERATED_PEG__RULE__s__(openEnd, text);
				if (listStart >= 0)
				{
					list<FunctionArgument> parsedList = null;
					// The list is optional: on failure, arguments becomes None and "]" is looked
					// for at listStart instead. Trace for "[ ]": openEnd is pos + 1, s gives
					// listStart, argumentList fails there, so "]" must be at listStart.
					int listEnd = __GENERATED_PEG__RULE__argumentList__(listStart, ref parsedList, text);
					int closeStart;
					if (listEnd >= 0)
					{
						arguments = new option<list<FunctionArgument>>.Some(parsedList);
						closeStart = listEnd;
					}
					else
					{
						arguments = option<list<FunctionArgument>>.None._N_constant_object;
						closeStart = listStart;
					}
					int closeEnd = closeStart < text.Length && text[closeStart] == ']' ? closeStart + 1 : -1;
					if (closeEnd >= 0)
					{
						closeBracket = new NToken(closeStart, closeEnd);
						// The end includes whatever s consumes after "]".
						end = __GENERATED_PEG__RULE__s__(closeEnd, text);
					}
				}
			}

			__GENERATED_PEG__Memeoize_Pos__indexerArguments__ = pos;
			__GENERATED_PEG__Memeoize_End__indexerArguments__ = end;
			if (end >= 0)
			{
				// The pair from indexerArguments is not an Expr, so no Location is stamped on it,
				// unlike the rules that return nodes.
				result = indexerArguments(openBracket, arguments, closeBracket);
				__GENERATED_PEG__Memeoize_Res__indexerArguments__ = result;
			}
			else if (__GENERATED_PEG__MaxRollback___indexerArguments__ < pos)
				__GENERATED_PEG__MaxRollback___indexerArguments__ = pos;
			return end;
		}


		private int __GENERATED_PEG__RULE__argumentName__(int pos, ref Identifier result, string text)
		{
			if (__GENERATED_PEG__Memeoize_Pos__argumentName__ == pos)
			{
				if (__GENERATED_PEG__Memeoize_End__argumentName__ >= 0)
					result = __GENERATED_PEG__Memeoize_Res__argumentName__;
				return __GENERATED_PEG__Memeoize_End__argumentName__;
			}
			__GENERATED_PEG__Memeoize_Pos__argumentName__ = pos;

			Identifier name = null;
			NToken colon = default(NToken);
			int end = -1;

			// identifier must succeed at pos, and the colon must follow exactly at nameEnd.
			int nameEnd = __GENERATED_PEG__RULE__identifier__(pos, ref name, text);
			if (nameEnd >= 0)
			{
				int colonEnd = nameEnd < text.Length && text[nameEnd] == ':' ? nameEnd + 1 : -1;
				if (colonEnd >= 0)
				{
					colon = new NToken(nameEnd, colonEnd);
					// A second colon right after the first rejects the match, so "global::System"
					// is not read as a named argument "global:". For "x: 1" the character after
					// the colon is a space, so s runs from colonEnd.
					bool doubleColon = colonEnd < text.Length && text[colonEnd] == ':';
					if (!doubleColon)
						end = __GENERATED_PEG__RULE__s__(colonEnd, text);
				}
			}

			__GENERATED_PEG__Memeoize_Pos__argumentName__ = pos;
			__GENERATED_PEG__Memeoize_End__argumentName__ = end;
			if (end >= 0)
			{
				result = argumentName(name, colon);
				// The Location runs from the name start to the colon end and leaves out what s
				// consumed.
				result.Location = new Location(_parsingSource, name.StartPos, colon.EndPos);
				__GENERATED_PEG__Memeoize_Res__argumentName__ = result;
			}
			else if (__GENERATED_PEG__MaxRollback___argumentName__ < pos)
				__GENERATED_PEG__MaxRollback___argumentName__ = pos;
			return end;
		}


		private int __GENERATED_PEG__RULE__argumentModfier__(int pos, ref FunctionArgumentModifier result, string text)
		{
			if (__GENERATED_PEG__Memeoize_Pos__argumentModfier__ == pos)
			{
				if (__GENERATED_PEG__Memeoize_End__argumentModfier__ >= 0)
					result = __GENERATED_PEG__Memeoize_Res__argumentModfier__;
				return __GENERATED_PEG__Memeoize_End__argumentModfier__;
			}
			__GENERATED_PEG__Memeoize_Pos__argumentModfier__ = pos;

			NToken keyword = default(NToken);
			int keywordEnd;
			// Only "out" and "ref" are matched, with the first letter choosing the branch. The
			// bound pos + 2 < text.Length ensures the three characters read exist, and any other
			// first letter gives -1.
			if (pos + 2 < text.Length && text[pos] == 'o')
				keywordEnd = text[pos + 1] == 'u' && text[pos + 2] == 't' ? pos + 3 : -1;
			else if (pos + 2 < text.Length && text[pos] == 'r')
				keywordEnd = text[pos + 1] == 'e' && text[pos + 2] == 'f' ? pos + 3 : -1;
			else
				keywordEnd = -1;
			if (keywordEnd >= 0)
				keyword = new NToken(pos, keywordEnd);
			// S must then succeed after the keyword. Without it, end stays -1 even when the
			// letters matched.
			int end = keywordEnd < 0 ? -1 : __GENERATED_PEG__RULE__S__(keywordEnd, text);

			__GENERATED_PEG__Memeoize_Pos__argumentModfier__ = pos;
			__GENERATED_PEG__Memeoize_End__argumentModfier__ = end;
			if (end >= 0)
			{
				result = argumentModfier(keyword);
				result.Location = new Location(_parsingSource, keyword.StartPos, keyword.EndPos);
				__GENERATED_PEG__Memeoize_Res__argumentModfier__ = result;
			}
			else if (__GENERATED_PEG__MaxRollback___argumentModfier__ < pos)
				__GENERATED_PEG__MaxRollback___argumentModfier__ = pos;
			return end;
		}


		private int __GENERATED_PEG__RULE__argument__(int pos, ref FunctionArgument result, string text)
		{
			if (__GENERATED_PEG__Memeoize_Pos__argument__ == pos)
			{
				if (__GENERATED_PEG__Memeoize_End__argument__ >= 0)
					result = __GENERATED_PEG__Memeoize_Res__argument__;
				return __GENERATED_PEG__Memeoize_End__argument__;
			}
			__GENERATED_PEG__Memeoize_Pos__argument__ = pos;

			option<Identifier> name;
			option<FunctionArgumentModifier> modifier = null;
			Expr value = null;
			int end = -1;

			Identifier parsedName = null;
			// Name and modifier are both optional: each failure yields None, and the next part
			// starts where the failed part began. Trace for "ref x": argumentName fails, so
			// modifierStart is pos; argumentModfier succeeds, so the expression starts at its end.
			int nameEnd = __GENERATED_PEG__RULE__argumentName__(pos, ref parsedName, text);
			int modifierStart;
			if (nameEnd >= 0)
			{
				name = new option<Identifier>.Some(parsedName);
				modifierStart = nameEnd;
			}
			else
			{
				name = option<Identifier>.None._N_constant_object;
				modifierStart = pos;
			}

			if (modifierStart >= 0)
			{
				FunctionArgumentModifier parsedModifier = null;
				int modifierEnd = __GENERATED_PEG__RULE__argumentModfier__(modifierStart, ref parsedModifier, text);
				int valueStart;
				if (modifierEnd >= 0)
				{
					modifier = new option<FunctionArgumentModifier>.Some(parsedModifier);
					valueStart = modifierEnd;
				}
				else
				{
					modifier = option<FunctionArgumentModifier>.None._N_constant_object;
					valueStart = modifierStart;
				}
				// Only the expression is required, and its end is the argument's end.
				end = __GENERATED_PEG__RULE__expression__(valueStart, ref value, text);
			}

			__GENERATED_PEG__Memeoize_Pos__argument__ = pos;
			__GENERATED_PEG__Memeoize_End__argument__ = end;
			if (end >= 0)
			{
				result = argument(name, modifier, value);
				// The Location starts at pos, so it covers a name or modifier when present, and
				// ends at value.EndPos.
				result.Location = new Location(_parsingSource, pos, value.EndPos);
				__GENERATED_PEG__Memeoize_Res__argument__ = result;
			}
			else if (__GENERATED_PEG__MaxRollback___argument__ < pos)
				__GENERATED_PEG__MaxRollback___argument__ = pos;
			return end;
		}


		private int __GENERATED_PEG__RULE__argumentList__(int pos, ref list<FunctionArgument> result, string text)
		{
			if (__GENERATED_PEG__Memeoize_Pos__argumentList__ == pos)
			{
				if (__GENERATED_PEG__Memeoize_End__argumentList__ >= 0)
					result = __GENERATED_PEG__Memeoize_Res__argumentList__;
				return __GENERATED_PEG__Memeoize_End__argumentList__;
			}
			__GENERATED_PEG__Memeoize_Pos__argumentList__ = pos;

			FunctionArgument first = null;
			List<Tuple<NToken, FunctionArgument>> rest = null;
			int end = -1;

			// The first argument is required, so zero arguments fail this rule. The bracket and
			// paren rules turn that failure into None.
			int firstEnd = __GENERATED_PEG__RULE__argument__(pos, ref first, text);
			if (firstEnd >= 0)
			{
				rest = new List<Tuple<NToken, FunctionArgument>>();
				NToken comma = default(NToken);
				FunctionArgument next = null;
				int current = firstEnd;
				while (true)
				{
					// Each further argument needs a "," exactly at the current end, then s, then
					// an argument.
					int commaEnd = current < text.Length && text[current] == ',' ? current + 1 : -1;
					if (commaEnd < 0)
						break;
					comma = new NToken(current, commaEnd);
					int nextStart = __GENERATED_PEG__RULE__s__(commaEnd, text);
					if (nextStart < 0)
						break;
					int nextEnd = __GENERATED_PEG__RULE__argument__(nextStart, ref next, text);
					// A failed step breaks without advancing current, so a trailing comma is not
					// consumed. For "a," the list ends at the comma, and the enclosing ")" or "]"
					// check then fails because it sees ",".
					if (nextEnd < 0)
						break;
					// Each comma token and its argument go into rest in source order; argumentList
					// receives the first argument and rest.
					rest.Add(new Tuple<NToken, FunctionArgument>(comma, next));
					current = nextEnd;
				}
				end = current;
			}

			__GENERATED_PEG__Memeoize_Pos__argumentList__ = pos;
			__GENERATED_PEG__Memeoize_End__argumentList__ = end;
			if (end >= 0)
			{
				result = argumentList(first, rest);
				__GENERATED_PEG__Memeoize_Res__argumentList__ = result;
			}
			else if (__GENERATED_PEG__MaxRollback___argumentList__ < pos)
				__GENERATED_PEG__MaxRollback___argumentList__ = pos;
			return end;
		}


		private int __GENERATED_PEG__RULE__callArguments__(int pos, ref Tuple<list<FunctionArgument>, bool> result, string text)
		{
			if (__GENERATED_PEG__Memeoize_Pos__callArguments__ == pos)
			{
				if (__GENERATED_PEG__Memeoize_End__callArguments__ >= 0)
					result = __GENERATED_PEG__Memeoize_Res__callArguments__;
				return __GENERATED_PEG__Memeoize_End__callArguments__;
			}
			__GENERATED_PEG__Memeoize_Pos__callArguments__ = pos;

			NToken openParen = default(NToken);
			option<list<FunctionArgument>> arguments = null;
			NToken closeParen = default(NToken);
			int end = -1;

			// This has the same shape as indexerArguments but with "(" and ")". The argument list
			// between the parens is optional and becomes None when absent, as in "()".
			int openEnd = pos < text.Length && text[pos] == '(' ? pos + 1 : -1;
			if (openEnd >= 0)
			{
				openParen = new NToken(pos, openEnd);
				int listStart = __GENERATED_PEG__RULE__s__(openEnd, text);
				if (listStart >= 0)
				{
					list<FunctionArgument> parsedList = null;
					int listEnd = __GENERATED_PEG__RULE__argumentList__(listStart, ref parsedList, text);
					int closeStart;
					if (listEnd >= 0)
					{
						arguments = new option<list<FunctionArgument>>.Some(parsedList);
						closeStart = listEnd;
					}
					else
					{
						arguments = option<list<FunctionArgument>>.None._N_constant_object;
						closeStart = listStart;
					}
					int closeEnd = closeStart < text.Length && text[closeStart] == ')' ? closeStart + 1 : -1;
					if (closeEnd >= 0)
					{
						closeParen = new NToken(closeStart, closeEnd);
						end = __GENERATED_PEG__RULE__s__(closeEnd, text);
					}
				}
			}

			__GENERATED_PEG__Memeoize_Pos__callArguments__ = pos;
			__GENERATED_PEG__Memeoize_End__callArguments__ = end;
			if (end >= 0)
			{
				result = callArguments(openParen, arguments, closeParen);
				__GENERATED_PEG__Memeoize_Res__callArguments__ = result;
			}
			else if (__GENERATED_PEG__MaxRollback___callArguments__ < pos)
				__GENERATED_PEG__MaxRollback___callArguments__ = pos;
			return end;
		}


		private int __GENERATED_PEG__RULE__callOrIndexerExpression__(int pos, ref Expr result, string text)
		{
			if (__GENERATED_PEG__Memeoize_Pos__callOrIndexerExpression__ == pos)
			{
				if (__GENERATED_PEG__Memeoize_End__callOrIndexerExpression__ >= 0)
					result = __GENERATED_PEG__Memeoize_Res__callOrIndexerExpression__;
				return __GENERATED_PEG__Memeoize_End__callOrIndexerExpression__;
			}
			__GENERATED_PEG__Memeoize_Pos__callOrIndexerExpression__ = pos;

			Expr target = null;
			List<Tuple<list<FunctionArgument>, bool>> suffixes = null;
			int end = -1;

			// The target is one otherExpression, and every suffix after it must start at the exact
			// current end.
			int targetEnd = __GENERATED_PEG__RULE__otherExpression__(pos, ref target, text);
			if (targetEnd >= 0)
			{
				suffixes = new List<Tuple<list<FunctionArgument>, bool>>();
				Tuple<list<FunctionArgument>, bool> suffix = default(Tuple<list<FunctionArgument>, bool>);
				int current = targetEnd;
				while (true)
				{
					// The bracket suffix is tried before the paren suffix. One needs "[" and the
					// other "(" at current, so at most one can match. If the target ends before
					// "(", text f(1)[2] yields two suffixes in source order.
					int suffixEnd = __GENERATED_PEG__RULE__indexerArguments__(current, ref suffix, text);
					if (suffixEnd < 0)
						suffixEnd = __GENERATED_PEG__RULE__callArguments__(current, ref suffix, text);
					if (suffixEnd < 0)
						break;
					suffixes.Add(suffix);
					current = suffixEnd;
				}
				// With no suffix, end is targetEnd and the node still goes through
				// callOrIndexerExpression with an empty list.
				end = current;
			}

			__GENERATED_PEG__Memeoize_Pos__callOrIndexerExpression__ = pos;
			__GENERATED_PEG__Memeoize_End__callOrIndexerExpression__ = end;
			if (end >= 0)
			{
				result = callOrIndexerExpression(target, suffixes);
				// The Location ends at end, which includes anything s consumed after the last
				// suffix.
				result.Location = new Location(_parsingSource, target.StartPos, end);
				__GENERATED_PEG__Memeoize_Res__callOrIndexerExpression__ = result;
			}
			else if (__GENERATED_PEG__MaxRollback___callOrIndexerExpression__ < pos)
				__GENERATED_PEG__MaxRollback___callOrIndexerExpression__ = pos;
			return end;
		}


		private int __GENERATED_PEG__RULE__memberOperator__(int pos, ref bool result, string text)
		{
			if (__GENERATED_PEG__Memeoize_Pos__memberOperator__ == pos)
			{
				if (__GENERATED_PEG__Memeoize_End__memberOperator__ >= 0)
					result = __GENERATED_PEG__Memeoize_Res__memberOperator__;
				return __GENERATED_PEG__Memeoize_End__memberOperator__;
			}
			__GENERATED_PEG__Memeoize_Pos__memberOperator__ = pos;

			NToken op = default(NToken);
			int operatorEnd;
			// "->" is recognised first by its "-". A "-" not followed by ">" fails outright;
			// otherwise a single "." is accepted.
			if (pos < text.Length && text[pos] == '-')
				operatorEnd = pos + 1 < text.Length && text[pos + 1] == '>' ? pos + 2 : -1;
			else
				operatorEnd = pos < text.Length && text[pos] == '.' ? pos + 1 : -1;
			if (operatorEnd >= 0)
				op = new NToken(pos, operatorEnd);
			int end = operatorEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(operatorEnd, text);

			__GENERATED_PEG__Memeoize_Pos__memberOperator__ = pos;
			__GENERATED_PEG__Memeoize_End__memberOperator__ = end;
			if (end >= 0)
			{
				// The bool comes from memberOperator applied to the token; the token itself is not
				// kept.
				result = memberOperator(op);
				__GENERATED_PEG__Memeoize_Res__memberOperator__ = result;
			}
			else if (__GENERATED_PEG__MaxRollback___memberOperator__ < pos)
				__GENERATED_PEG__MaxRollback___memberOperator__ = pos;
			return end;
		}


		private int __GENERATED_PEG__RULE__memberExpression__(int pos, ref Expr result, string text)
		{
			if (__GENERATED_PEG__Memeoize_Pos__memberExpression__ == pos)
			{
				if (__GENERATED_PEG__Memeoize_End__memberExpression__ >= 0)
					result = __GENERATED_PEG__Memeoize_Res__memberExpression__;
				return __GENERATED_PEG__Memeoize_End__memberExpression__;
			}
			__GENERATED_PEG__Memeoize_Pos__memberExpression__ = pos;

			Expr head = null;
			List<Tuple<bool, Expr>> members = null;
			int end = -1;

			// The head and every member are callOrIndexerExpression matches, so each one can carry
			// its own call and indexer suffixes.
			int headEnd = __GENERATED_PEG__RULE__callOrIndexerExpression__(pos, ref head, text);
			if (headEnd >= 0)
			{
				members = new List<Tuple<bool, Expr>>();
				bool isPointer = false;
				Expr member = null;
				int current = headEnd;
				while (true)
				{
					// An operator with no member after it breaks the loop with current unchanged,
					// so for "a." the expression ends before the dot. For "a.b(1)", if the head
					// stops at the dot, "." matches, b(1) is parsed as a member, and the pair of
					// the operator's bool and that node is added.
					int operatorEnd = __GENERATED_PEG__RULE__memberOperator__(current, ref isPointer, text);
					if (operatorEnd < 0)
						break;
					int memberEnd = __GENERATED_PEG__RULE__callOrIndexerExpression__(operatorEnd, ref member, text);
					if (memberEnd < 0)
						break;
					members.Add(new Tuple<bool, Expr>(isPointer, member));
					current = memberEnd;
				}
				end = current;
			}

			__GENERATED_PEG__Memeoize_Pos__memberExpression__ = pos;
			__GENERATED_PEG__Memeoize_End__memberExpression__ = end;
			if (end >= 0)
			{
				result = memberExpression(head, members);
				result.Location = new Location(_parsingSource, head.StartPos, end);
				__GENERATED_PEG__Memeoize_Res__memberExpression__ = result;
			}
			else if (__GENERATED_PEG__MaxRollback___memberExpression__ < pos)
				__GENERATED_PEG__MaxRollback___memberExpression__ = pos;
			return end;
		}


		private int __GENERATED_PEG__RULE__postfixOperator__(int pos, ref Identifier result, string text)
		{
			if (__GENERATED_PEG__Memeoize_Pos__postfixOperator__ == pos)
			{
				if (__GENERATED_PEG__Memeoize_End__postfixOperator__ >= 0)
					result = __GENERATED_PEG__Memeoize_Res__postfixOperator__;
				return __GENERATED_PEG__Memeoize_End__postfixOperator__;
			}
			__GENERATED_PEG__Memeoize_Pos__postfixOperator__ = pos;

			NToken op = default(NToken);
			int operatorEnd;
			// Only "++" and "--" match. The first character picks the branch, and pos + 1 <
			// text.Length guards the second read.
			if (pos + 1 < text.Length && text[pos] == '+')
				operatorEnd = text[pos + 1] == '+' ? pos + 2 : -1;
			else if (pos + 1 < text.Length && text[pos] == '-')
				operatorEnd = text[pos + 1] == '-' ? pos + 2 : -1;
			else
				operatorEnd = -1;
			if (operatorEnd >= 0)
				op = new NToken(pos, operatorEnd);
			int end = operatorEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(operatorEnd, text);

			__GENERATED_PEG__Memeoize_Pos__postfixOperator__ = pos;
			__GENERATED_PEG__Memeoize_End__postfixOperator__ = end;
			if (end >= 0)
			{
				result = postfixOperator(op);
				result.Location = new Location(_parsingSource, op.StartPos, op.EndPos);
				__GENERATED_PEG__Memeoize_Res__postfixOperator__ = result;
			}
			else if (__GENERATED_PEG__MaxRollback___postfixOperator__ < pos)
				__GENERATED_PEG__MaxRollback___postfixOperator__ = pos;
			return end;
		}


		private int __GENERATED_PEG__RULE__postfixExpression__(int pos, ref Expr result, string text)
		{
			if (__GENERATED_PEG__Memeoize_Pos__postfixExpression__ == pos)
			{
				if (__GENERATED_PEG__Memeoize_End__postfixExpression__ >= 0)
					result = __GENERATED_PEG__Memeoize_Res__postfixExpression__;
				return __GENERATED_PEG__Memeoize_End__postfixExpression__;
			}
			__GENERATED_PEG__Memeoize_Pos__postfixExpression__ = pos;

			Expr operand = null;
			List<Identifier> operators = null;
			int end = -1;

			int operandEnd = __GENERATED_PEG__RULE__memberExpression__(pos, ref operand, text);
			if (operandEnd >= 0)
			{
				operators = new List<Identifier>();
				Identifier op = null;
				int current = operandEnd;
				while (true)
				{
					// Operators are taken while postfixOperator matches at the current end, and
					// any run of them is collected in order. Zero operators still succeed with an
					// empty list.
					int operatorEnd = __GENERATED_PEG__RULE__postfixOperator__(current, ref op, text);
					if (operatorEnd < 0)
						break;
					operators.Add(op);
					current = operatorEnd;
				}
				end = current;
			}

			__GENERATED_PEG__Memeoize_Pos__postfixExpression__ = pos;
			__GENERATED_PEG__Memeoize_End__postfixExpression__ = end;
			if (end >= 0)
			{
				result = postfixExpression(operand, operators);
				// The span runs from the operand start to the end after the last operator and
				// whatever s consumed after it.
				result.Location = new Location(_parsingSource, operand.StartPos, end);
				__GENERATED_PEG__Memeoize_Res__postfixExpression__ = result;
			}
			else if (__GENERATED_PEG__MaxRollback___postfixExpression__ < pos)
				__GENERATED_PEG__MaxRollback___postfixExpression__ = pos;
			return end;
		}
		#endregion
	}
}
