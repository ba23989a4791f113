/*
 * Puts the Parser's family of integer fields whose names begin with
 * __GENERATED_PEG__MaxRollback___ back to -1 in one call. The single private method stores that
 * constant into each listed field and reads none of them, so the stores do not depend on each
 * other and their order has no effect on the result. After the call every listed field holds -1,
 * whatever it held before. Each field name ends in the name of a piece of C# syntax, such as
 * compilationUnit, ifStatement or booleanLiteral.
 */
namespace CSharpParser
{
  public partial class Parser
  {
    /// <summary>
    /// The method takes no arguments and returns nothing; its whole effect is 287 plain stores of
    /// -1. Because it is private, only code inside Parser, including its other partial
    /// declarations, can call it. Calling it twice in a row leaves the same state as calling it
    /// once, since every store writes the same constant. A field of this family that has no line
    /// here keeps its earlier value across the call, so each new field needs its own store to be
    /// reset.
    /// </summary>
    private void ResetMaxRollbackPos()
    {
      // The start and compilationUnit entries come first, but nothing depends on that. -1 lies
      // below every non-negative int, so a running maximum seeded from one of these fields gives
      // way to the first position of 0 or more compared with it: max(-1, 0) is 0 and max(-1, 12)
      // is 12.
      __GENERATED_PEG__MaxRollback___start__ = -1;
      __GENERATED_PEG__MaxRollback___compilationUnit__ = -1;
      // These entries cover namespace members and type declarations down to delegateDeclaration
      // and semicolon. Singular and plural forms such as namespaceMemberDeclaration and
      // namespaceMemberDeclarations are distinct fields, and each must be stored on its own.
      __GENERATED_PEG__MaxRollback___namespaceMemberDeclarations__ = -1;
      __GENERATED_PEG__MaxRollback___namespaceMemberDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___namespaceTypeDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___typeDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___delegateDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___semicolon__ = -1;
      // The constraint entries include the _base, _type and _ctor variants of
      // typeParameterConstraint. Each suffix names a separate field, so resetting
      // typeParameterConstraint itself leaves those three untouched; they need the three stores
      // that follow it.
      __GENERATED_PEG__MaxRollback___typeParameterConstraintsClauses__ = -1;
      __GENERATED_PEG__MaxRollback___typeParameterConstraintsClause__ = -1;
      __GENERATED_PEG__MaxRollback___typeParameterConstraints__ = -1;
      __GENERATED_PEG__MaxRollback___typeParameterConstraint__ = -1;
      __GENERATED_PEG__MaxRollback___typeParameterConstraint_base__ = -1;
      __GENERATED_PEG__MaxRollback___typeParameterConstraint_type__ = -1;
      __GENERATED_PEG__MaxRollback___typeParameterConstraint_ctor__ = -1;
      // Parameter-list entries come before the expression entries, but the order only groups
      // related names, because no store here reads another field.
      __GENERATED_PEG__MaxRollback___formalParameterList__ = -1;
      __GENERATED_PEG__MaxRollback___formalParameter__ = -1;
      __GENERATED_PEG__MaxRollback___defaultArgument__ = -1;
      // The expression family runs from expression through binaryOperatorExpression and includes
      // two entries named with NullableHack. Each is reset like every other field, whatever role
      // it has elsewhere.
      __GENERATED_PEG__MaxRollback___expression__ = -1;
      __GENERATED_PEG__MaxRollback___assignmentExpression__ = -1;
      __GENERATED_PEG__MaxRollback___assignmentOperator__ = -1;
      __GENERATED_PEG__MaxRollback___conditionalExpression__ = -1;
      __GENERATED_PEG__MaxRollback___binaryOperatorExpression__ = -1;
      __GENERATED_PEG__MaxRollback___anyTypeNullableHackAccess__ = -1;
      __GENERATED_PEG__MaxRollback___anyTypeNullableHack__ = -1;
      // The type-syntax entries run from typeSpecifier through typeArgument, covering pointer,
      // rank, dimension separator, predefined type and qualified identifier forms. The three
      // qualifiedIdentifierPart variants are separate fields with separate stores.
      __GENERATED_PEG__MaxRollback___typeSpecifier__ = -1;
      __GENERATED_PEG__MaxRollback___pointerSpecifier__ = -1;
      __GENERATED_PEG__MaxRollback___rankSpecifier__ = -1;
      __GENERATED_PEG__MaxRollback___dimSeparators__ = -1;
      __GENERATED_PEG__MaxRollback___anyNonArrayTypeNullableHack__ = -1;
      __GENERATED_PEG__MaxRollback___predefinedType__ = -1;
      __GENERATED_PEG__MaxRollback___typeName__ = -1;
      __GENERATED_PEG__MaxRollback___qualifiedIdentifier__ = -1;
      __GENERATED_PEG__MaxRollback___qualifiedIdentifierPart__ = -1;
      __GENERATED_PEG__MaxRollback___qualifiedIdentifierPartOpenTypeArguments__ = -1;
      __GENERATED_PEG__MaxRollback___qualifiedIdentifierPartTypeArguments__ = -1;
      __GENERATED_PEG__MaxRollback___typeArguments__ = -1;
      __GENERATED_PEG__MaxRollback___typeArgument__ = -1;
      // The operator, postfix, member, call and argument entries follow. argumentModfier is reset
      // under its name exactly as spelled, so any store for it must use that spelling.
      __GENERATED_PEG__MaxRollback___typeTestingOperator__ = -1;
      __GENERATED_PEG__MaxRollback___binaryOperator__ = -1;
      __GENERATED_PEG__MaxRollback___prefixExpression__ = -1;
      __GENERATED_PEG__MaxRollback___postfixExpression__ = -1;
      __GENERATED_PEG__MaxRollback___postfixOperator__ = -1;
      __GENERATED_PEG__MaxRollback___memberExpression__ = -1;
      __GENERATED_PEG__MaxRollback___memberOperator__ = -1;
      __GENERATED_PEG__MaxRollback___callOrIndexerExpression__ = -1;
      __GENERATED_PEG__MaxRollback___callArguments__ = -1;
      __GENERATED_PEG__MaxRollback___argumentList__ = -1;
      __GENERATED_PEG__MaxRollback___argument__ = -1;
      __GENERATED_PEG__MaxRollback___argumentModfier__ = -1;
      __GENERATED_PEG__MaxRollback___argumentName__ = -1;
      __GENERATED_PEG__MaxRollback___indexerArguments__ = -1;
      // otherExpression, sizeofExpression and anonymousMethodExpression are reset here, just ahead
      // of the block and statement entries.
      __GENERATED_PEG__MaxRollback___otherExpression__ = -1;
      __GENERATED_PEG__MaxRollback___sizeofExpression__ = -1;
      __GENERATED_PEG__MaxRollback___anonymousMethodExpression__ = -1;
      // The statement entries start at block and run through the local variable, initializer and
      // localVariableType entries. localVariableType_any and localVariableType_var are fields of
      // their own, separate from localVariableType.
      __GENERATED_PEG__MaxRollback___block__ = -1;
      __GENERATED_PEG__MaxRollback___statementList__ = -1;
      __GENERATED_PEG__MaxRollback___statement__ = -1;
      __GENERATED_PEG__MaxRollback___embeddedStatement__ = -1;
      __GENERATED_PEG__MaxRollback___fixedStatement__ = -1;
      __GENERATED_PEG__MaxRollback___localVariableDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___variableDeclarators__ = -1;
      __GENERATED_PEG__MaxRollback___variableDeclarator__ = -1;
      __GENERATED_PEG__MaxRollback___complexInitializer__ = -1;
      __GENERATED_PEG__MaxRollback___variableInitializerList__ = -1;
      __GENERATED_PEG__MaxRollback___variableInitializer__ = -1;
      __GENERATED_PEG__MaxRollback___propertyInitializer__ = -1;
      __GENERATED_PEG__MaxRollback___expressionInitializer__ = -1;
      __GENERATED_PEG__MaxRollback___stackallocInitializer__ = -1;
      __GENERATED_PEG__MaxRollback___localVariableType__ = -1;
      __GENERATED_PEG__MaxRollback___localVariableType_any__ = -1;
      __GENERATED_PEG__MaxRollback___localVariableType_var__ = -1;
      // The unsafe, yield, using, lock, checked and try entries come next. The try family alone
      // has seven stores: tryStatement, its _finally and _catch variants, finallyClause,
      // catchClauses and catchClause, interleaved with no effect on the outcome.
      __GENERATED_PEG__MaxRollback___unsafeStatement__ = -1;
      __GENERATED_PEG__MaxRollback___yieldStatement__ = -1;
      __GENERATED_PEG__MaxRollback___yieldStatement_break__ = -1;
      __GENERATED_PEG__MaxRollback___yieldStatement_return__ = -1;
      __GENERATED_PEG__MaxRollback___usingStatement__ = -1;
      __GENERATED_PEG__MaxRollback___resourceAcquisition__ = -1;
      __GENERATED_PEG__MaxRollback___resourceAcquisition_expr__ = -1;
      __GENERATED_PEG__MaxRollback___resourceAcquisition_var__ = -1;
      __GENERATED_PEG__MaxRollback___lockStatement__ = -1;
      __GENERATED_PEG__MaxRollback___uncheckedStatement__ = -1;
      __GENERATED_PEG__MaxRollback___checkedStatement__ = -1;
      __GENERATED_PEG__MaxRollback___tryStatement__ = -1;
      __GENERATED_PEG__MaxRollback___tryStatement_finally__ = -1;
      __GENERATED_PEG__MaxRollback___finallyClause__ = -1;
      __GENERATED_PEG__MaxRollback___tryStatement_catch__ = -1;
      __GENERATED_PEG__MaxRollback___catchClauses__ = -1;
      __GENERATED_PEG__MaxRollback___catchClause__ = -1;
      // The jump entries cover throw, return, continue and break statements, plus gotoStatement
      // with its _id, _default and _case variants and constantExpression, each reset on its own.
      __GENERATED_PEG__MaxRollback___jumpStatement__ = -1;
      __GENERATED_PEG__MaxRollback___throwStatement__ = -1;
      __GENERATED_PEG__MaxRollback___returnStatement__ = -1;
      __GENERATED_PEG__MaxRollback___gotoStatement__ = -1;
      __GENERATED_PEG__MaxRollback___gotoStatement_id__ = -1;
      __GENERATED_PEG__MaxRollback___gotoStatement_default__ = -1;
      __GENERATED_PEG__MaxRollback___gotoStatement_case__ = -1;
      __GENERATED_PEG__MaxRollback___constantExpression__ = -1;
      __GENERATED_PEG__MaxRollback___continueStatement__ = -1;
      __GENERATED_PEG__MaxRollback___breakStatement__ = -1;
      // The loop entries cover foreach, for with its iterator, condition and initializer parts, do
      // and while. forInitializer, forInitializer_expr and forInitializer_var are three separate
      // fields.
      __GENERATED_PEG__MaxRollback___iterationStatement__ = -1;
      __GENERATED_PEG__MaxRollback___foreachStatement__ = -1;
      __GENERATED_PEG__MaxRollback___forStatement__ = -1;
      __GENERATED_PEG__MaxRollback___forIterator__ = -1;
      __GENERATED_PEG__MaxRollback___statementExpressionList__ = -1;
      __GENERATED_PEG__MaxRollback___statementExpression__ = -1;
      __GENERATED_PEG__MaxRollback___forCondition__ = -1;
      __GENERATED_PEG__MaxRollback___booleanExpression__ = -1;
      __GENERATED_PEG__MaxRollback___forInitializer__ = -1;
      __GENERATED_PEG__MaxRollback___forInitializer_expr__ = -1;
      __GENERATED_PEG__MaxRollback___forInitializer_var__ = -1;
      __GENERATED_PEG__MaxRollback___doStatement__ = -1;
      __GENERATED_PEG__MaxRollback___whileStatement__ = -1;
      // The selection entries and the remaining statement kinds follow: switch with its sections
      // and two label variants, if, expression, empty, declaration, local constant and labeled
      // statements.
      __GENERATED_PEG__MaxRollback___selectionStatement__ = -1;
      __GENERATED_PEG__MaxRollback___switchStatement__ = -1;
      __GENERATED_PEG__MaxRollback___switchSections__ = -1;
      __GENERATED_PEG__MaxRollback___switchSection__ = -1;
      __GENERATED_PEG__MaxRollback___switchLabel_default__ = -1;
      __GENERATED_PEG__MaxRollback___switchLabel_case__ = -1;
      __GENERATED_PEG__MaxRollback___ifStatement__ = -1;
      __GENERATED_PEG__MaxRollback___expressionStatement__ = -1;
      __GENERATED_PEG__MaxRollback___emptyStatement__ = -1;
      __GENERATED_PEG__MaxRollback___declarationStatement__ = -1;
      __GENERATED_PEG__MaxRollback___localConstantDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___constantDeclarators__ = -1;
      __GENERATED_PEG__MaxRollback___constantDeclarator__ = -1;
      __GENERATED_PEG__MaxRollback___labeledStatement__ = -1;
      // The anonymous function signature entries come next, followed by the default, unchecked,
      // checked and typeof expressions and the new-expression entries, whose _1, _2 and _3
      // suffixes name distinct fields.
      __GENERATED_PEG__MaxRollback___explicitAnonymousFunctionSignature__ = -1;
      __GENERATED_PEG__MaxRollback___explicitAnonymousFunctionParameterList__ = -1;
      __GENERATED_PEG__MaxRollback___explicitAnonymousFunctionParameter__ = -1;
      __GENERATED_PEG__MaxRollback___explicitAnonymousFunctionParameterModifier__ = -1;
      __GENERATED_PEG__MaxRollback___defaultValueExpression__ = -1;
      __GENERATED_PEG__MaxRollback___uncheckedExpression__ = -1;
      __GENERATED_PEG__MaxRollback___checkedExpression__ = -1;
      __GENERATED_PEG__MaxRollback___typeofExpression__ = -1;
      __GENERATED_PEG__MaxRollback___newExpression__ = -1;
      __GENERATED_PEG__MaxRollback___newAnonymous__ = -1;
      __GENERATED_PEG__MaxRollback___newArray_3__ = -1;
      __GENERATED_PEG__MaxRollback___newObject_2__ = -1;
      __GENERATED_PEG__MaxRollback___anyNonArrayType__ = -1;
      __GENERATED_PEG__MaxRollback___newArray_2__ = -1;
      __GENERATED_PEG__MaxRollback___newArray_1__ = -1;
      __GENERATED_PEG__MaxRollback___expressionList__ = -1;
      __GENERATED_PEG__MaxRollback___newObject_1__ = -1;
      // The access entries for predefined types, base and this come next, along with
      // parenthesizedExpression.
      __GENERATED_PEG__MaxRollback___predefinedAccess__ = -1;
      __GENERATED_PEG__MaxRollback___baseAccess__ = -1;
      __GENERATED_PEG__MaxRollback___thisAccess__ = -1;
      __GENERATED_PEG__MaxRollback___parenthesizedExpression__ = -1;
      // Thirty stores, from literalExpression through booleanLiteral, reset the literal entries,
      // including string, character, integer, real, null and boolean forms.
      __GENERATED_PEG__MaxRollback___literalExpression__ = -1;
      __GENERATED_PEG__MaxRollback___literal__ = -1;
      __GENERATED_PEG__MaxRollback___stringLiteral__ = -1;
      __GENERATED_PEG__MaxRollback___verbatimStringLiteral__ = -1;
      __GENERATED_PEG__MaxRollback___quoteEscapeSequence__ = -1;
      __GENERATED_PEG__MaxRollback___verbatimStringLiteralCharacterSequence__ = -1;
      __GENERATED_PEG__MaxRollback___verbatimStringLiteralPart__ = -1;
      __GENERATED_PEG__MaxRollback___regularStringLiteral__ = -1;
      __GENERATED_PEG__MaxRollback___simpleEscapeSequence__ = -1;
      __GENERATED_PEG__MaxRollback___regularStringLiteralPart__ = -1;
      __GENERATED_PEG__MaxRollback___regularStringLiteralCharacterSequence__ = -1;
      __GENERATED_PEG__MaxRollback___hexadecimalEscapeSequence__ = -1;
      __GENERATED_PEG__MaxRollback___unicodeEscapeSequence__ = -1;
      // unicodeEscapeSequence_U and unicodeEscapeSequence_u differ only in letter case and are two
      // separate fields, so each has its own store.
      __GENERATED_PEG__MaxRollback___unicodeEscapeSequence_U__ = -1;
      __GENERATED_PEG__MaxRollback___unicodeEscapeSequence_u__ = -1;
      __GENERATED_PEG__MaxRollback___characterLiteral__ = -1;
      __GENERATED_PEG__MaxRollback___character__ = -1;
      __GENERATED_PEG__MaxRollback___singleCharacter__ = -1;
      __GENERATED_PEG__MaxRollback___integerLiteral__ = -1;
      __GENERATED_PEG__MaxRollback___decimalIntegerLiteral__ = -1;
      __GENERATED_PEG__MaxRollback___integerTypeSuffix__ = -1;
      __GENERATED_PEG__MaxRollback___hexadecimalIntegerLiteral__ = -1;
      __GENERATED_PEG__MaxRollback___realLiteral__ = -1;
      __GENERATED_PEG__MaxRollback___realTypeSuffix__ = -1;
      // The realLiteral_3, realLiteral_2 and realLiteral_1 entries appear in falling order, with
      // other entries between them; since each store is independent, that order has no effect.
      __GENERATED_PEG__MaxRollback___realLiteral_3__ = -1;
      __GENERATED_PEG__MaxRollback___realLiteral_2__ = -1;
      __GENERATED_PEG__MaxRollback___exponentPart__ = -1;
      __GENERATED_PEG__MaxRollback___realLiteral_1__ = -1;
      __GENERATED_PEG__MaxRollback___nullLiteral__ = -1;
      __GENERATED_PEG__MaxRollback___booleanLiteral__ = -1;
      // simpleName and mayBeGenericArgumentList precede the query entries. Twenty stores, from
      // queryExpression through fromClause_1, reset the query clauses, including the from, join,
      // let, where and orderby forms and their numbered variants.
      __GENERATED_PEG__MaxRollback___simpleName__ = -1;
      __GENERATED_PEG__MaxRollback___mayBeGenericArgumentList__ = -1;
      __GENERATED_PEG__MaxRollback___queryExpression__ = -1;
      __GENERATED_PEG__MaxRollback___queryBody__ = -1;
      __GENERATED_PEG__MaxRollback___queryContinuation__ = -1;
      __GENERATED_PEG__MaxRollback___selectOrGroupClause__ = -1;
      __GENERATED_PEG__MaxRollback___groupClause__ = -1;
      __GENERATED_PEG__MaxRollback___selectClause__ = -1;
      __GENERATED_PEG__MaxRollback___queryBodyClauses__ = -1;
      __GENERATED_PEG__MaxRollback___queryBodyClause__ = -1;
      __GENERATED_PEG__MaxRollback___orderbyClause__ = -1;
      __GENERATED_PEG__MaxRollback___oderings__ = -1;
      __GENERATED_PEG__MaxRollback___ordering__ = -1;
      __GENERATED_PEG__MaxRollback___orderingDirection__ = -1;
      __GENERATED_PEG__MaxRollback___joinClause__ = -1;
      __GENERATED_PEG__MaxRollback___joinClause_2__ = -1;
      __GENERATED_PEG__MaxRollback___joinClause_1__ = -1;
      __GENERATED_PEG__MaxRollback___whereClause__ = -1;
      __GENERATED_PEG__MaxRollback___letClause__ = -1;
      __GENERATED_PEG__MaxRollback___fromClause__ = -1;
      __GENERATED_PEG__MaxRollback___fromClause_2__ = -1;
      __GENERATED_PEG__MaxRollback___fromClause_1__ = -1;
      // The cast entries, with their castSuffix and anyTypeWithSpecifier variants, precede the
      // prefix operator and lambda entries; anonymousFunctionBody has _block and _expression
      // variants with stores of their own.
      __GENERATED_PEG__MaxRollback___castOperator__ = -1;
      __GENERATED_PEG__MaxRollback___castSuffix_3__ = -1;
      __GENERATED_PEG__MaxRollback___castSuffix_2__ = -1;
      __GENERATED_PEG__MaxRollback___anyTypeWithSpecifier__ = -1;
      __GENERATED_PEG__MaxRollback___anyTypeWithSpecifier_2__ = -1;
      __GENERATED_PEG__MaxRollback___anyTypeWithSpecifier_1__ = -1;
      __GENERATED_PEG__MaxRollback___castSuffix_1__ = -1;
      __GENERATED_PEG__MaxRollback___prefixOperator__ = -1;
      __GENERATED_PEG__MaxRollback___lambdaExpression__ = -1;
      __GENERATED_PEG__MaxRollback___anonymousFunctionBody__ = -1;
      __GENERATED_PEG__MaxRollback___anonymousFunctionBody_block__ = -1;
      __GENERATED_PEG__MaxRollback___anonymousFunctionBody_expression__ = -1;
      __GENERATED_PEG__MaxRollback___anonymousFunctionSignature__ = -1;
      __GENERATED_PEG__MaxRollback___implicitAnonymousFunctionSignature__ = -1;
      __GENERATED_PEG__MaxRollback___implicitAnonymousFunctionSignature_2__ = -1;
      __GENERATED_PEG__MaxRollback___implicitAnonymousFunctionParameterList__ = -1;
      __GENERATED_PEG__MaxRollback___implicitAnonymousFunctionParameter__ = -1;
      __GENERATED_PEG__MaxRollback___implicitAnonymousFunctionSignature_1__ = -1;
      __GENERATED_PEG__MaxRollback___parameterModifier__ = -1;
      // Type parameter, variance, identifier, anyType and modifier entries come next, followed by
      // seven attribute entries from attributes through attributeTarget.
      __GENERATED_PEG__MaxRollback___typeParameterList__ = -1;
      __GENERATED_PEG__MaxRollback___typeParameter__ = -1;
      __GENERATED_PEG__MaxRollback___varianceAnnotation__ = -1;
      __GENERATED_PEG__MaxRollback___identifier__ = -1;
      __GENERATED_PEG__MaxRollback___anyType__ = -1;
      __GENERATED_PEG__MaxRollback___modifiers__ = -1;
      __GENERATED_PEG__MaxRollback___modifier__ = -1;
      __GENERATED_PEG__MaxRollback___attributes__ = -1;
      __GENERATED_PEG__MaxRollback___attributeSection__ = -1;
      __GENERATED_PEG__MaxRollback___attributeList__ = -1;
      __GENERATED_PEG__MaxRollback___attribute__ = -1;
      __GENERATED_PEG__MaxRollback___attributeArguments__ = -1;
      __GENERATED_PEG__MaxRollback___attributeTargetSpecifier__ = -1;
      __GENERATED_PEG__MaxRollback___attributeTarget__ = -1;
      // The enum, class, struct, interface and type body entries start the type member section,
      // which also covers fixed-size buffers and nested types.
      __GENERATED_PEG__MaxRollback___enumDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___enumBody__ = -1;
      __GENERATED_PEG__MaxRollback___enumMemberDeclarations__ = -1;
      __GENERATED_PEG__MaxRollback___enumMemberDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___enumBase__ = -1;
      __GENERATED_PEG__MaxRollback___classStructInterfaceDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___typeBody__ = -1;
      __GENERATED_PEG__MaxRollback___typeMemberDeclarations__ = -1;
      __GENERATED_PEG__MaxRollback___typeMemberDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___fixedSizeBufferDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___fixedSizeBufferDeclarators__ = -1;
      __GENERATED_PEG__MaxRollback___fixedSizeBufferDeclarator__ = -1;
      __GENERATED_PEG__MaxRollback___nestedTypeDeclaration__ = -1;
      // The destructor, method body, indexer and accessor entries follow; accessorDeclarations has
      // _1 and _2 variants that are separate fields.
      __GENERATED_PEG__MaxRollback___destructorDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___methodBody__ = -1;
      __GENERATED_PEG__MaxRollback___indexerDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___accessorDeclarations__ = -1;
      __GENERATED_PEG__MaxRollback___accessorDeclarations_2__ = -1;
      __GENERATED_PEG__MaxRollback___getAccessorDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___setAccessorDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___accessorDeclarations_1__ = -1;
      __GENERATED_PEG__MaxRollback___typeMemberIdentifier__ = -1;
      __GENERATED_PEG__MaxRollback___typeMemberIdentifierPart__ = -1;
      // The operator, event, constructor, constant, field, property and method declaration entries
      // follow; eventDeclaration and eventAccessorDeclarations each have _1 and _2 variants.
      __GENERATED_PEG__MaxRollback___operatorDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___operatorDeclarator__ = -1;
      __GENERATED_PEG__MaxRollback___overloadableOperatorDeclarator__ = -1;
      __GENERATED_PEG__MaxRollback___overloadableOperator__ = -1;
      __GENERATED_PEG__MaxRollback___conversionOperatorDeclarator__ = -1;
      __GENERATED_PEG__MaxRollback___eventDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___eventDeclaration_2__ = -1;
      __GENERATED_PEG__MaxRollback___eventDeclaration_1__ = -1;
      __GENERATED_PEG__MaxRollback___eventAccessorDeclarations__ = -1;
      __GENERATED_PEG__MaxRollback___eventAccessorDeclarations_2__ = -1;
      __GENERATED_PEG__MaxRollback___addAccessorDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___removeAccessorDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___eventAccessorDeclarations_1__ = -1;
      __GENERATED_PEG__MaxRollback___constructorDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___constructorInitializer__ = -1;
      __GENERATED_PEG__MaxRollback___constantDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___fieldDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___propertyDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___methodDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___typeBase__ = -1;
      // The last stores cover namespaces, global attributes, using directives and extern alias
      // directives. Once externAliasDirective is stored, all 287 listed fields hold -1.
      __GENERATED_PEG__MaxRollback___namespaceDeclaration__ = -1;
      __GENERATED_PEG__MaxRollback___namespaceBody__ = -1;
      __GENERATED_PEG__MaxRollback___globalAttributes__ = -1;
      __GENERATED_PEG__MaxRollback___globalAttributeSection__ = -1;
      __GENERATED_PEG__MaxRollback___globalAttributeTargetSpecifier__ = -1;
      __GENERATED_PEG__MaxRollback___globalAttributeTarget__ = -1;
      __GENERATED_PEG__MaxRollback___usingDirectives__ = -1;
      __GENERATED_PEG__MaxRollback___usingDirective__ = -1;
      __GENERATED_PEG__MaxRollback___usingNamespaceDirective__ = -1;
      __GENERATED_PEG__MaxRollback___usingAliasDirective__ = -1;
      __GENERATED_PEG__MaxRollback___externAliasDirectives__ = -1;
      __GENERATED_PEG__MaxRollback___externAliasDirective__ = -1;
    }
  }
}
