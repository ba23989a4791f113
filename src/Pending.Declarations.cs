// TEMPORARY: semantic actions not written yet (Declarations); each is replaced by its real
// body in Parser.Actions.Declarations.cs and removed from here.
using System.Collections.Generic;
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    private ExternAlias externAliasDirective(NToken _0, NToken _1, Identifier _2, NToken _3) => throw new System.NotImplementedException(); // from Parser.3.cs
    private list<ExternAlias> externAliasDirectives(List<ExternAlias> _0) => throw new System.NotImplementedException(); // from Parser.3.cs
    private Tuple<list<ExternAlias>, list<UsingDirective>, list<NamespaceNode>> namespaceBody(NToken _0, list<ExternAlias> _1, list<UsingDirective> _2, list<NamespaceNode> _3, NToken _4) => throw new System.NotImplementedException(); // from Parser.3.cs
    private NamespaceNode namespaceDeclaration(NToken _0, Expr _1, Tuple<list<ExternAlias>, list<UsingDirective>, list<NamespaceNode>> _2, NToken _3) => throw new System.NotImplementedException(); // from Parser.3.cs
    private UsingDirective usingAliasDirective(NToken _0, Identifier _1, NToken _2, Expr _3, NToken _4) => throw new System.NotImplementedException(); // from Parser.3.cs
    private UsingDirective usingDirective(UsingDirective _0) => throw new System.NotImplementedException(); // from Parser.3.cs
    private list<UsingDirective> usingDirectives(List<UsingDirective> _0) => throw new System.NotImplementedException(); // from Parser.3.cs
    private UsingDirective usingNamespaceDirective(NToken _0, Expr _1, NToken _2) => throw new System.NotImplementedException(); // from Parser.3.cs
    private TypeMember constantDeclaration(option<list<CustomAttribute>> _0, option<list<Modifier>> _1, NToken _2, Expr _3, list<VToken<Tuple<Identifier, Expr>>> _4, NToken _5) => throw new System.NotImplementedException(); // from Parser.4.cs
    private TypeMember constructorDeclaration(option<list<CustomAttribute>> _0, option<list<Modifier>> _1, Identifier _2, NToken _3, option<list<FormalParameter>> _4, NToken _5, option<ConstructorInitializer> _6, Statement _7) => throw new System.NotImplementedException(); // from Parser.4.cs
    private ConstructorInitializer constructorInitializer(NToken _0, NToken _1, NToken _2, option<list<FunctionArgument>> _3, NToken _4) => throw new System.NotImplementedException(); // from Parser.4.cs
    private TypeMember fieldDeclaration(option<list<CustomAttribute>> _0, option<list<Modifier>> _1, Expr _2, list<VToken<Tuple<Identifier, VariableInitializer>>> _3, NToken _4) => throw new System.NotImplementedException(); // from Parser.4.cs
    private TypeMember methodDeclaration(option<list<CustomAttribute>> _0, option<list<Modifier>> _1, Expr _2, Expr _3, option<list<TypeParameter>> _4, NToken _5, option<list<FormalParameter>> _6, NToken _7, option<list<TypeParameterConstraintClause>> _8, Statement _9) => throw new System.NotImplementedException(); // from Parser.4.cs
    private TypeMember propertyDeclaration(option<list<CustomAttribute>> _0, option<list<Modifier>> _1, Expr _2, Expr _3, NToken _4, Tuple<PropertyAccessor, PropertyAccessor> _5, NToken _6) => throw new System.NotImplementedException(); // from Parser.4.cs
    private list<Expr> typeBase(NToken _0, Expr _1, List<Tuple<NToken, Expr>> _2) => throw new System.NotImplementedException(); // from Parser.4.cs
    private PropertyAccessor addAccessorDeclaration(option<list<CustomAttribute>> _0, NToken _1, Statement _2) => throw new System.NotImplementedException(); // from parser.5.cs
    private Tuple<Identifier, Expr> conversionOperatorDeclarator(NToken _0, NToken _1, Expr _2) => throw new System.NotImplementedException(); // from parser.5.cs
    private Tuple<PropertyAccessor, PropertyAccessor> eventAccessorDeclarations(Tuple<PropertyAccessor, PropertyAccessor> _0) => throw new System.NotImplementedException(); // from parser.5.cs
    private Tuple<PropertyAccessor, PropertyAccessor> eventAccessorDeclarations_1(PropertyAccessor _0, PropertyAccessor _1) => throw new System.NotImplementedException(); // from parser.5.cs
    private Tuple<PropertyAccessor, PropertyAccessor> eventAccessorDeclarations_2(PropertyAccessor _0, PropertyAccessor _1) => throw new System.NotImplementedException(); // from parser.5.cs
    private TypeMember eventDeclaration(TypeMember _0) => throw new System.NotImplementedException(); // from parser.5.cs
    private TypeMember eventDeclaration_1(option<list<CustomAttribute>> _0, option<list<Modifier>> _1, NToken _2, Expr _3, Expr _4, NToken _5, Tuple<PropertyAccessor, PropertyAccessor> _6, NToken _7) => throw new System.NotImplementedException(); // from parser.5.cs
    private TypeMember eventDeclaration_2(option<list<CustomAttribute>> _0, option<list<Modifier>> _1, NToken _2, Expr _3, list<VToken<Tuple<Identifier, VariableInitializer>>> _4, NToken _5) => throw new System.NotImplementedException(); // from parser.5.cs
    private Identifier overloadableOperator(NToken _0) => throw new System.NotImplementedException(); // from parser.5.cs
    private Tuple<Identifier, Expr> overloadableOperatorDeclarator(Expr _0, NToken _1, Identifier _2) => throw new System.NotImplementedException(); // from parser.5.cs
    private PropertyAccessor removeAccessorDeclaration(option<list<CustomAttribute>> _0, NToken _1, Statement _2) => throw new System.NotImplementedException(); // from parser.5.cs
    private Tuple<PropertyAccessor, PropertyAccessor> accessorDeclarations(Tuple<PropertyAccessor, PropertyAccessor> _0) => throw new System.NotImplementedException(); // from Parser.6.cs
    private Tuple<PropertyAccessor, PropertyAccessor> accessorDeclarations_1(PropertyAccessor _0, option<PropertyAccessor> _1) => throw new System.NotImplementedException(); // from Parser.6.cs
    private Tuple<PropertyAccessor, PropertyAccessor> accessorDeclarations_2(PropertyAccessor _0, option<PropertyAccessor> _1) => throw new System.NotImplementedException(); // from Parser.6.cs
    private PropertyAccessor getAccessorDeclaration(option<list<CustomAttribute>> _0, option<list<Modifier>> _1, NToken _2, Statement _3) => throw new System.NotImplementedException(); // from Parser.6.cs
    private TypeMember operatorDeclaration(option<list<CustomAttribute>> _0, option<list<Modifier>> _1, Tuple<Identifier, Expr> _2, NToken _3, option<list<FormalParameter>> _4, NToken _5, Statement _6) => throw new System.NotImplementedException(); // from Parser.6.cs
    private Tuple<Identifier, Expr> operatorDeclarator(Tuple<Identifier, Expr> _0) => throw new System.NotImplementedException(); // from Parser.6.cs
    private PropertyAccessor setAccessorDeclaration(option<list<CustomAttribute>> _0, option<list<Modifier>> _1, NToken _2, Statement _3) => throw new System.NotImplementedException(); // from Parser.6.cs
    private Expr typeMemberIdentifier(option<Tuple<Identifier, NToken>> _0, Tuple<Identifier, object> _1, List<Tuple<NToken, Tuple<Identifier, object>>> _2) => throw new System.NotImplementedException(); // from Parser.6.cs
    private Tuple<Identifier, object> typeMemberIdentifierPart(Identifier _0, option<object> _1) => throw new System.NotImplementedException(); // from Parser.6.cs
    private TypeMember destructorDeclaration(option<list<CustomAttribute>> _0, option<list<Modifier>> _1, NToken _2, Identifier _3, NToken _4, option<list<FormalParameter>> _5, NToken _6, Statement _7) => throw new System.NotImplementedException(); // from Parser.7.cs
    private TypeMember fixedSizeBufferDeclaration(option<list<CustomAttribute>> _0, option<list<Modifier>> _1, NToken _2, Expr _3, list<VToken<Tuple<Identifier, Expr>>> _4, NToken _5) => throw new System.NotImplementedException(); // from Parser.7.cs
    private VToken<Tuple<Identifier, Expr>> fixedSizeBufferDeclarator(Identifier _0, NToken _1, Expr _2, NToken _3) => throw new System.NotImplementedException(); // from Parser.7.cs
    private list<VToken<Tuple<Identifier, Expr>>> fixedSizeBufferDeclarators(VToken<Tuple<Identifier, Expr>> _0, List<Tuple<NToken, VToken<Tuple<Identifier, Expr>>>> _1) => throw new System.NotImplementedException(); // from Parser.7.cs
    private TypeMember indexerDeclaration(option<list<CustomAttribute>> _0, option<list<Modifier>> _1, Expr _2, option<Tuple<Expr, NToken>> _3, NToken _4, NToken _5, option<list<FormalParameter>> _6, NToken _7, NToken _8, Tuple<PropertyAccessor, PropertyAccessor> _9, NToken _10) => throw new System.NotImplementedException(); // from Parser.7.cs
    private Statement methodBody(Statement _0) => throw new System.NotImplementedException(); // from Parser.7.cs
    private TypeMember nestedTypeDeclaration(TypeDeclaration _0) => throw new System.NotImplementedException(); // from Parser.7.cs
    private TypeMember typeMemberDeclaration(TypeMember _0) => throw new System.NotImplementedException(); // from Parser.7.cs
    private TypeDeclaration classStructInterfaceDeclaration(option<list<CustomAttribute>> _0, option<list<Modifier>> _1, NToken _2, Identifier _3, option<list<TypeParameter>> _4, option<list<Expr>> _5, option<list<TypeParameterConstraintClause>> _6, VToken<list<TypeMember>> _7, NToken _8) => throw new System.NotImplementedException(); // from Parser.8.cs
    private Expr enumBase(NToken _0, Expr _1) => throw new System.NotImplementedException(); // from Parser.8.cs
    private VToken<list<TypeMember>> enumBody(NToken _0, option<list<TypeMember>> _1, NToken _2) => throw new System.NotImplementedException(); // from Parser.8.cs
    private TypeDeclaration enumDeclaration(option<list<CustomAttribute>> _0, option<list<Modifier>> _1, NToken _2, Identifier _3, option<Expr> _4, VToken<list<TypeMember>> _5, NToken _6) => throw new System.NotImplementedException(); // from Parser.8.cs
    private TypeMember enumMemberDeclaration(option<list<CustomAttribute>> _0, Identifier _1, option<Tuple<NToken, Expr>> _2) => throw new System.NotImplementedException(); // from Parser.8.cs
    private list<TypeMember> enumMemberDeclarations(TypeMember _0, List<Tuple<NToken, TypeMember>> _1, NToken _2) => throw new System.NotImplementedException(); // from Parser.8.cs
    private VToken<list<TypeMember>> typeBody(NToken _0, list<TypeMember> _1, NToken _2) => throw new System.NotImplementedException(); // from Parser.8.cs
    private list<TypeMember> typeMemberDeclarations(List<TypeMember> _0) => throw new System.NotImplementedException(); // from Parser.8.cs
  }
}
