using System;
using System.Collections.Generic;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    // initS -> ppDirective? s
    private int __GENERATED_PEG__RULE__initS__(int pos, string text)
    {
      // The pre-processor directive is optional. When it fails (m1 < 0), parsing continues from
      // the original position rather than giving up.
      int m1 = __GENERATED_PEG__RULE__ppDirective__(pos, text);
      pos = m1 >= 0 ? m1 : pos;
      // This only trips if the caller passed a negative position, since pos is either the caller's
      // value or a non-negative match end.
      if (pos < 0) { return -1; }
      return __GENERATED_PEG__RULE__s__(pos, text);
    }

    // externAliasDirective -> 'extern' S 'alias' S identifier semicolon
    private int __GENERATED_PEG__RULE__externAliasDirective__(int pos, ref ExternAlias result, string text)
    {
      NToken t_e;
      NToken t_a;
      Identifier i;
      NToken t_semicolon;
      // The cache holds one entry per rule: the last start position tried. A call at that same
      // position returns the stored end without reparsing, and hands back the stored result only
      // when that end is a success (>= 0). A call at any other position overwrites the slot.
      if (__GENERATED_PEG__Memeoize_Pos__externAliasDirective__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__externAliasDirective__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__externAliasDirective__;
        }
        return __GENERATED_PEG__Memeoize_End__externAliasDirective__;
      }
      else
      {
        // The position is recorded before the body runs, so a failed attempt is cached as well. A
        // later call at this position then returns -1 at once.
        __GENERATED_PEG__Memeoize_Pos__externAliasDirective__ = pos;
      }
      t_e = new NToken();
      t_a = new NToken();
      i = null;
      t_semicolon = new NToken();
      int passTrue1;
      do
      {
        string x4 = "extern";
        int e3 = pos + x4.Length <= text.Length ? pos + x4.Length : -1;
        // The end offset is computed before any character is read, so a keyword that would run
        // past the text fails without indexing out of range. For example, "extern" at pos 10 needs
        // a text length of at least 16 and gives e3 = 16. The loop stops at the first mismatch
        // because e3 becomes negative.
        for (int k = 0; e3 >= 0 && k < x4.Length; ++k)
        {
          if (text[pos + k] != x4[k])
          {
            e3 = -1;
          }
        }
        // Only the characters are compared, with no word-boundary test. The text "externs" passes
        // this step, and whatever follows the keyword is left to S.
        if (e3 < 0)
        {
          passTrue1 = -1;
          break;
        }
        t_e = new NToken(pos, e3);
        int s2 = __GENERATED_PEG__RULE__S__(e3, text);
        if (s2 < 0)
        {
          passTrue1 = -1;
          break;
        }
        string x11 = "alias";
        int aa6 = s2 + x11.Length <= text.Length ? s2 + x11.Length : -1;
        for (int k = 0; aa6 >= 0 && k < x11.Length; ++k)
        {
          if (text[s2 + k] != x11[k])
          {
            aa6 = -1;
          }
        }
        if (aa6 < 0)
        {
          passTrue1 = -1;
          break;
        }
        t_a = new NToken(s2, aa6);
        int fa8 = __GENERATED_PEG__RULE__S__(aa6, text);
        if (fa8 < 0)
        {
          passTrue1 = -1;
          break;
        }
        int ga7 = __GENERATED_PEG__RULE__identifier__(fa8, ref i, text);
        if (ga7 < 0)
        {
          passTrue1 = -1;
          break;
        }
        passTrue1 = __GENERATED_PEG__RULE__semicolon__(ga7, ref t_semicolon, text);
      } while (false);
      // The end is stored whether the attempt succeeds or fails. The cached result is replaced
      // only on success, so after a failure the result slot still holds an older value, and the
      // End check above keeps it from being returned.
      __GENERATED_PEG__Memeoize_Pos__externAliasDirective__ = pos;
      __GENERATED_PEG__Memeoize_End__externAliasDirective__ = passTrue1;
      if (passTrue1 >= 0)
      {
        result = externAliasDirective(t_e, t_a, i, t_semicolon);
        // The span runs from the start of "extern" to the end of the semicolon token, so it
        // excludes whitespace before the directive.
        result.Location = new Nemerle.Peg.Location(_parsingSource, t_e.StartPos, t_semicolon.EndPos);
        __GENERATED_PEG__Memeoize_Res__externAliasDirective__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___externAliasDirective__ < pos)
      {
        __GENERATED_PEG__MaxRollback___externAliasDirective__ = pos;
      }
      return passTrue1;
    }

    // externAliasDirectives -> externAliasDirective*
    private int __GENERATED_PEG__RULE__externAliasDirectives__(int pos, ref Nemerle.Core.list<ExternAlias> result, string text)
    {
      System.Collections.Generic.List<ExternAlias> l1 = null;
      if (__GENERATED_PEG__Memeoize_Pos__externAliasDirectives__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__externAliasDirectives__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__externAliasDirectives__;
        }
        return __GENERATED_PEG__Memeoize_End__externAliasDirectives__;
      }
      else
      {
        __GENERATED_PEG__Memeoize_Pos__externAliasDirectives__ = pos;
      }
      l1 = new System.Collections.Generic.List<ExternAlias>();
      // One variable is reused across iterations. Each successful match is added to the list
      // before the next attempt overwrites it.
      ExternAlias ea = null;
      // Zero or more repetitions: the loop stops at the first failure, and the end is the last
      // successful match end. With no matches the result is an empty list and the end equals pos,
      // so for any non-negative pos this rule does not fail.
      int i2 = pos;
      int passTrue3;
      while (true)
      {
        passTrue3 = __GENERATED_PEG__RULE__externAliasDirective__(i2, ref ea, text);
        if (passTrue3 < 0)
        {
          break;
        }
        l1.Add(ea);
        i2 = passTrue3;
      }
      // i2 starts at pos and only takes success values, so the failure branch below is reached
      // only for a negative pos.
      __GENERATED_PEG__Memeoize_Pos__externAliasDirectives__ = pos;
      __GENERATED_PEG__Memeoize_End__externAliasDirectives__ = i2;
      if (i2 >= 0)
      {
        result = externAliasDirectives(l1);
        __GENERATED_PEG__Memeoize_Res__externAliasDirectives__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___externAliasDirectives__ < pos)
      {
        __GENERATED_PEG__MaxRollback___externAliasDirectives__ = pos;
      }
      return i2;
    }

    // usingAliasDirective -> 'using' S identifier '=' s qualifiedIdentifier semicolon
    private int __GENERATED_PEG__RULE__usingAliasDirective__(int pos, ref UsingDirective result, string text)
    {
      NToken t_using;
      NToken t_eq;
      Identifier i;
      Expr e;
      NToken t_semi;
      if (__GENERATED_PEG__Memeoize_Pos__usingAliasDirective__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__usingAliasDirective__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__usingAliasDirective__;
        }
        return __GENERATED_PEG__Memeoize_End__usingAliasDirective__;
      }
      else
      {
        __GENERATED_PEG__Memeoize_Pos__usingAliasDirective__ = pos;
      }
      t_using = new NToken();
      t_eq = new NToken();
      i = null;
      e = null;
      t_semi = new NToken();
      int passTrue5;
      do
      {
        string x4557 = "using";
        int i4555 = pos + x4557.Length <= text.Length ? pos + x4557.Length : -1;
        for (int k = 0; i4555 >= 0 && k < x4557.Length; ++k)
        {
          if (text[pos + k] != x4557[k])
          {
            i4555 = -1;
          }
        }
        if (i4555 < 0)
        {
          passTrue5 = -1;
          break;
        }
        t_using = new NToken(pos, i4555);
        int s6 = __GENERATED_PEG__RULE__S__(i4555, text);
        if (s6 < 0)
        {
          passTrue5 = -1;
          break;
        }
        int id7 = __GENERATED_PEG__RULE__identifier__(s6, ref i, text);
        if (id7 < 0)
        {
          passTrue5 = -1;
          break;
        }
        // This is a single-character match that checks the bound first, so the '=' test at end of
        // text fails instead of reading past it. No whitespace is skipped before '=', so any
        // spacing between the identifier and '=' has to be consumed by the identifier rule.
        int eq11 = id7 < text.Length && text[id7] == '=' ? id7 + 1 : -1;
        if (eq11 < 0)
        {
          passTrue5 = -1;
          break;
        }
        t_eq = new NToken(id7, eq11);
        // Whitespace after '=' is optional here (lower-case s), unlike the mandatory S after the
        // keyword.
        int s_impl_1217 = __GENERATED_PEG__RULE__s__(eq11, text);
        if (s_impl_1217 < 0)
        {
          passTrue5 = -1;
          break;
        }
        int name = __GENERATED_PEG__RULE__qualifiedIdentifier__(s_impl_1217, ref e, text);
        if (name < 0)
        {
          passTrue5 = -1;
          break;
        }
        passTrue5 = __GENERATED_PEG__RULE__semicolon__(name, ref t_semi, text);
      } while (false);
      __GENERATED_PEG__Memeoize_Pos__usingAliasDirective__ = pos;
      __GENERATED_PEG__Memeoize_End__usingAliasDirective__ = passTrue5;
      if (passTrue5 >= 0)
      {
        result = usingAliasDirective(t_using, i, t_eq, e, t_semi);
        result.Location = new Nemerle.Peg.Location(_parsingSource, t_using.StartPos, t_semi.EndPos);
        __GENERATED_PEG__Memeoize_Res__usingAliasDirective__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___usingAliasDirective__ < pos)
      {
        __GENERATED_PEG__MaxRollback___usingAliasDirective__ = pos;
      }
      return passTrue5;
    }

    // usingNamespaceDirective -> 'using' S qualifiedIdentifier semicolon
    private int __GENERATED_PEG__RULE__usingNamespaceDirective__(int pos, ref UsingDirective result, string text)
    {
      NToken t_using;
      Expr e;
      NToken t_semi;
      if (__GENERATED_PEG__Memeoize_Pos__usingNamespaceDirective__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__usingNamespaceDirective__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__usingNamespaceDirective__;
        }
        return __GENERATED_PEG__Memeoize_End__usingNamespaceDirective__;
      }
      else
      {
        __GENERATED_PEG__Memeoize_Pos__usingNamespaceDirective__ = pos;
      }
      t_using = new NToken();
      e = null;
      t_semi = new NToken();
      int passTrue19;
      do
      {
        string x = "using";
        int i20 = pos + x.Length <= text.Length ? pos + x.Length : -1;
        for (int k = 0; i20 >= 0 && k < x.Length; ++k)
        {
          if (text[pos + k] != x[k])
          {
            i20 = -1;
          }
        }
        if (i20 < 0)
        {
          passTrue19 = -1;
          break;
        }
        t_using = new NToken(pos, i20);
        int ss23 = __GENERATED_PEG__RULE__S__(i20, text);
        if (ss23 < 0)
        {
          passTrue19 = -1;
          break;
        }
        int name22 = __GENERATED_PEG__RULE__qualifiedIdentifier__(ss23, ref e, text);
        if (name22 < 0)
        {
          passTrue19 = -1;
          break;
        }
        passTrue19 = __GENERATED_PEG__RULE__semicolon__(name22, ref t_semi, text);
      } while (false);
      __GENERATED_PEG__Memeoize_Pos__usingNamespaceDirective__ = pos;
      __GENERATED_PEG__Memeoize_End__usingNamespaceDirective__ = passTrue19;
      if (passTrue19 >= 0)
      {
        result = usingNamespaceDirective(t_using, e, t_semi);
        result.Location = new Nemerle.Peg.Location(_parsingSource, t_using.StartPos, t_semi.EndPos);
        __GENERATED_PEG__Memeoize_Res__usingNamespaceDirective__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___usingNamespaceDirective__ < pos)
      {
        __GENERATED_PEG__MaxRollback___usingNamespaceDirective__ = pos;
      }
      return passTrue19;
    }

    // usingDirective -> usingAliasDirective / usingNamespaceDirective
    private int __GENERATED_PEG__RULE__usingDirective__(int pos, ref UsingDirective result, string text)
    {
      UsingDirective ud;
      if (__GENERATED_PEG__Memeoize_Pos__usingDirective__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__usingDirective__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__usingDirective__;
        }
        return __GENERATED_PEG__Memeoize_End__usingDirective__;
      }
      else
      {
        __GENERATED_PEG__Memeoize_Pos__usingDirective__ = pos;
      }
      ud = null;
      int p2526;
      // The ordered choice tries the aliased form first. Both forms begin with 'using' S, so a
      // plain namespace directive is reached only after the alias attempt fails on a missing
      // identifier, '=', name or semicolon.
      p2526 = __GENERATED_PEG__RULE__usingAliasDirective__(pos, ref ud, text);
      if (p2526 < 0)
      {
        p2526 = __GENERATED_PEG__RULE__usingNamespaceDirective__(pos, ref ud, text);
      }
      __GENERATED_PEG__Memeoize_Pos__usingDirective__ = pos;
      __GENERATED_PEG__Memeoize_End__usingDirective__ = p2526;
      if (p2526 >= 0)
      {
        result = usingDirective(ud);
        // The span is copied from whichever alternative matched, so the wrapper covers exactly the
        // same text as the inner directive.
        result.Location = new Nemerle.Peg.Location(_parsingSource, ud.StartPos, ud.EndPos);
        __GENERATED_PEG__Memeoize_Res__usingDirective__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___usingDirective__ < pos)
      {
        __GENERATED_PEG__MaxRollback___usingDirective__ = pos;
      }
      return p2526;
    }

    // usingDirectives -> usingDirective*
    private int __GENERATED_PEG__RULE__usingDirectives__(int pos, ref Nemerle.Core.list<UsingDirective> result, string text)
    {
      System.Collections.Generic.List<UsingDirective> l27;
      if (__GENERATED_PEG__Memeoize_Pos__usingDirectives__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__usingDirectives__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__usingDirectives__;
        }
        return __GENERATED_PEG__Memeoize_End__usingDirectives__;
      }
      else
      {
        __GENERATED_PEG__Memeoize_Pos__usingDirectives__ = pos;
      }
      l27 = new System.Collections.Generic.List<UsingDirective>();
      UsingDirective ud2829 = null;
      // Zero or more using directives. The rule never fails for a non-negative pos and yields an
      // empty list when none match.
      int i30 = pos;
      int passTrue31;
      while (true)
      {
        passTrue31 = __GENERATED_PEG__RULE__usingDirective__(i30, ref ud2829, text);
        if (passTrue31 < 0)
        {
          break;
        }
        l27.Add(ud2829);
        i30 = passTrue31;
      }
      __GENERATED_PEG__Memeoize_Pos__usingDirectives__ = pos;
      __GENERATED_PEG__Memeoize_End__usingDirectives__ = i30;
      if (i30 >= 0)
      {
        result = usingDirectives(l27);
        __GENERATED_PEG__Memeoize_Res__usingDirectives__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___usingDirectives__ < pos)
      {
        __GENERATED_PEG__MaxRollback___usingDirectives__ = pos;
      }
      return i30;
    }

    // globalAttributeTarget -> ('assembly' / 'module') S
    private int __GENERATED_PEG__RULE__globalAttributeTarget__(int pos, ref CustomAttributeTarget result, string text)
    {
      NToken t_Target;
      if (__GENERATED_PEG__Memeoize_Pos__globalAttributeTarget__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__globalAttributeTarget__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__globalAttributeTarget__;
        }
        return __GENERATED_PEG__Memeoize_End__globalAttributeTarget__;
      }
      else
      {
        __GENERATED_PEG__Memeoize_Pos__globalAttributeTarget__ = pos;
      }
      t_Target = new NToken();
      // "assembly" is tried before "module". Neither is a prefix of the other, so the order does
      // not change which text is accepted.
      string x36 = "assembly";
      int choice35 = pos + x36.Length <= text.Length ? pos + x36.Length : -1;
      for (int k = 0; choice35 >= 0 && k < x36.Length; ++k)
      {
        if (text[pos + k] != x36[k])
        {
          choice35 = -1;
        }
      }
      if (choice35 < 0)
      {
        string x39 = "module";
        choice35 = pos + x39.Length <= text.Length ? pos + x39.Length : -1;
        for (int k = 0; choice35 >= 0 && k < x39.Length; ++k)
        {
          if (text[pos + k] != x39[k])
          {
            choice35 = -1;
          }
        }
      }
      if (choice35 >= 0)
      {
        t_Target = new NToken(pos, choice35);
      }
      // The target needs both a keyword match and a successful S after it. If either fails, the
      // rule fails.
      int passTrue33 = choice35 < 0 ? -1 : __GENERATED_PEG__RULE__S__(choice35, text);
      __GENERATED_PEG__Memeoize_Pos__globalAttributeTarget__ = pos;
      __GENERATED_PEG__Memeoize_End__globalAttributeTarget__ = passTrue33;
      if (passTrue33 >= 0)
      {
        result = globalAttributeTarget(t_Target);
        // The span covers only the keyword, not the whitespace consumed after it.
        result.Location = new Nemerle.Peg.Location(_parsingSource, t_Target.StartPos, t_Target.EndPos);
        __GENERATED_PEG__Memeoize_Res__globalAttributeTarget__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___globalAttributeTarget__ < pos)
      {
        __GENERATED_PEG__MaxRollback___globalAttributeTarget__ = pos;
      }
      return passTrue33;
    }

    // globalAttributeTargetSpecifier -> globalAttributeTarget ':' s
    private int __GENERATED_PEG__RULE__globalAttributeTargetSpecifier__(int pos, ref CustomAttributeTarget result, string text)
    {
      CustomAttributeTarget gat;
      NToken t_ColonColon;
      if (__GENERATED_PEG__Memeoize_Pos__globalAttributeTargetSpecifier__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__globalAttributeTargetSpecifier__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__globalAttributeTargetSpecifier__;
        }
        return __GENERATED_PEG__Memeoize_End__globalAttributeTargetSpecifier__;
      }
      else
      {
        __GENERATED_PEG__Memeoize_Pos__globalAttributeTargetSpecifier__ = pos;
      }
      gat = null;
      t_ColonColon = new NToken();
      int passTrue42;
      do
      {
        int gat_pos43 = __GENERATED_PEG__RULE__globalAttributeTarget__(pos, ref gat, text);
        if (gat_pos43 < 0)
        {
          passTrue42 = -1;
          break;
        }
        // Exactly one ':' character is matched, with a bounds check before indexing.
        int passTrue45 = gat_pos43 < text.Length && text[gat_pos43] == ':' ? gat_pos43 + 1 : -1;
        if (passTrue45 < 0)
        {
          passTrue42 = -1;
          break;
        }
        t_ColonColon = new NToken(gat_pos43, passTrue45);
        passTrue42 = __GENERATED_PEG__RULE__s__(passTrue45, text);
      } while (false);
      __GENERATED_PEG__Memeoize_Pos__globalAttributeTargetSpecifier__ = pos;
      __GENERATED_PEG__Memeoize_End__globalAttributeTargetSpecifier__ = passTrue42;
      if (passTrue42 >= 0)
      {
        result = globalAttributeTargetSpecifier(gat, t_ColonColon);
        result.Location = new Nemerle.Peg.Location(_parsingSource, gat.StartPos, t_ColonColon.EndPos);
        __GENERATED_PEG__Memeoize_Res__globalAttributeTargetSpecifier__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___globalAttributeTargetSpecifier__ < pos)
      {
        __GENERATED_PEG__MaxRollback___globalAttributeTargetSpecifier__ = pos;
      }
      return passTrue42;
    }

    // globalAttributeSection -> '[' s globalAttributeTargetSpecifier attributeList (',' s)? ']' s
    private int __GENERATED_PEG__RULE__globalAttributeSection__(int pos, ref Nemerle.Core.list<CustomAttribute> result, string text)
    {
      NToken t_LeftBracket;
      // These locals are initialised at declaration because they are passed by ref into sub-rules
      // and read when the section is built.
      CustomAttributeTarget targetSpecifier = null;
      Nemerle.Core.list<Nemerle.Builtins.Tuple<Nemerle.Peg.Location, Expr, Nemerle.Core.list<FunctionArgument>>> attributes = null;
      NToken ___the_optional;
      NToken t_RightBracket;
      if (__GENERATED_PEG__Memeoize_Pos__globalAttributeSection__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__globalAttributeSection__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__globalAttributeSection__;
        }
        return __GENERATED_PEG__Memeoize_End__globalAttributeSection__;
      }
      else
      {
        __GENERATED_PEG__Memeoize_Pos__globalAttributeSection__ = pos;
      }
      t_LeftBracket = new NToken();
      ___the_optional = new NToken();
      t_RightBracket = new NToken();
      int passTrue49;
      do
      {
        int i5051 = pos < text.Length && text[pos] == '[' ? pos + 1 : -1;
        if (i5051 < 0)
        {
          passTrue49 = -1;
          break;
        }
        t_LeftBracket = new NToken(pos, i5051);
        int s52 = __GENERATED_PEG__RULE__s__(i5051, text);
        if (s52 < 0)
        {
          passTrue49 = -1;
          break;
        }
        int targetSpecifier59 = __GENERATED_PEG__RULE__globalAttributeTargetSpecifier__(s52, ref targetSpecifier, text);
        if (targetSpecifier59 < 0)
        {
          passTrue49 = -1;
          break;
        }
        int attributes53 = __GENERATED_PEG__RULE__attributeList__(targetSpecifier59, ref attributes, text);
        if (attributes53 < 0)
        {
          passTrue49 = -1;
          break;
        }
        // The trailing comma is optional. It counts only if a ',' is present and the whitespace
        // rule after it also succeeds; otherwise parsing resumes right after the attribute list
        // and the comma token stays empty.
        NToken t_delimeter = new NToken();
        int i_impl_605 = attributes53 < text.Length && text[attributes53] == ',' ? attributes53 + 1 : -1;
        if (i_impl_605 >= 0)
        {
          t_delimeter = new NToken(attributes53, i_impl_605);
        }
        int passTrue61 = i_impl_605 < 0 ? -1 : __GENERATED_PEG__RULE__s__(i_impl_605, text);
        int afterOptional;
        if (passTrue61 >= 0)
        {
          ___the_optional = t_delimeter;
          afterOptional = passTrue61;
        }
        else
        {
          afterOptional = attributes53;
        }
        // The closing bracket is matched at whichever position the optional comma step left, so
        // both "[assembly: A]" and "[assembly: A,]" are accepted.
        int passTrue70 = afterOptional < text.Length && text[afterOptional] == ']' ? afterOptional + 1 : -1;
        if (passTrue70 < 0)
        {
          passTrue49 = -1;
          break;
        }
        t_RightBracket = new NToken(afterOptional, passTrue70);
        passTrue49 = __GENERATED_PEG__RULE__s__(passTrue70, text);
      } while (false);
      __GENERATED_PEG__Memeoize_Pos__globalAttributeSection__ = pos;
      __GENERATED_PEG__Memeoize_End__globalAttributeSection__ = passTrue49;
      if (passTrue49 >= 0)
      {
        // No Location is set on this result, unlike the directive rules, so any span information
        // comes only from the tokens passed in.
        result = globalAttributeSection(t_LeftBracket, targetSpecifier, attributes, ___the_optional, t_RightBracket);
        __GENERATED_PEG__Memeoize_Res__globalAttributeSection__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___globalAttributeSection__ < pos)
      {
        __GENERATED_PEG__MaxRollback___globalAttributeSection__ = pos;
      }
      return passTrue49;
    }

    // globalAttributes -> globalAttributeSection*
    private int __GENERATED_PEG__RULE__globalAttributes__(int pos, ref Nemerle.Core.list<CustomAttribute> result, string text)
    {
      System.Collections.Generic.List<Nemerle.Core.list<CustomAttribute>> l73;
      if (__GENERATED_PEG__Memeoize_Pos__globalAttributes__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__globalAttributes__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__globalAttributes__;
        }
        return __GENERATED_PEG__Memeoize_End__globalAttributes__;
      }
      else
      {
        __GENERATED_PEG__Memeoize_Pos__globalAttributes__ = pos;
      }
      l73 = new System.Collections.Generic.List<Nemerle.Core.list<CustomAttribute>>();
      Nemerle.Core.list<CustomAttribute> attr7475 = null;
      // Zero or more sections. Each section yields its own attribute list, and the builder
      // receives the list of these lists. The rule does not fail for a non-negative pos.
      int i76 = pos;
      int passTrue77;
      while (true)
      {
        passTrue77 = __GENERATED_PEG__RULE__globalAttributeSection__(i76, ref attr7475, text);
        if (passTrue77 < 0)
        {
          break;
        }
        l73.Add(attr7475);
        i76 = passTrue77;
      }
      __GENERATED_PEG__Memeoize_Pos__globalAttributes__ = pos;
      __GENERATED_PEG__Memeoize_End__globalAttributes__ = i76;
      if (i76 >= 0)
      {
        result = globalAttributes(l73);
        __GENERATED_PEG__Memeoize_Res__globalAttributes__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___globalAttributes__ < pos)
      {
        __GENERATED_PEG__MaxRollback___globalAttributes__ = pos;
      }
      return i76;
    }

    // namespaceBody -> '{' s externAliasDirectives usingDirectives namespaceMemberDeclarations '}' s
    private int __GENERATED_PEG__RULE__namespaceBody__(int pos, ref Nemerle.Builtins.Tuple<Nemerle.Core.list<ExternAlias>, Nemerle.Core.list<UsingDirective>, Nemerle.Core.list<NamespaceNode>> result, string text)
    {
      NToken t_LeftBrace;
      Nemerle.Core.list<ExternAlias> externAlias = null;
      Nemerle.Core.list<UsingDirective> usingDirs = null;
      Nemerle.Core.list<NamespaceNode> nsMembers = null;
      NToken t_RightBrace;
      if (__GENERATED_PEG__Memeoize_Pos__namespaceBody__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__namespaceBody__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__namespaceBody__;
        }
        return __GENERATED_PEG__Memeoize_End__namespaceBody__;
      }
      else
      {
        __GENERATED_PEG__Memeoize_Pos__namespaceBody__ = pos;
      }
      t_LeftBrace = new NToken();
      t_RightBrace = new NToken();
      int passTrue84;
      do
      {
        int i7980 = pos < text.Length && text[pos] == '{' ? pos + 1 : -1;
        if (i7980 < 0)
        {
          passTrue84 = -1;
          break;
        }
        t_LeftBrace = new NToken(pos, i7980);
        int s81 = __GENERATED_PEG__RULE__s__(i7980, text);
        if (s81 < 0)
        {
          passTrue84 = -1;
          break;
        }
        // Inside a body the order is fixed: extern aliases, then using directives, then members.
        // Both directive lists may be empty, because their rules succeed without consuming input.
        int externAlias82 = __GENERATED_PEG__RULE__externAliasDirectives__(s81, ref externAlias, text);
        if (externAlias82 < 0)
        {
          passTrue84 = -1;
          break;
        }
        int usingDirs83 = __GENERATED_PEG__RULE__usingDirectives__(externAlias82, ref usingDirs, text);
        if (usingDirs83 < 0)
        {
          passTrue84 = -1;
          break;
        }
        int nsMembers85 = __GENERATED_PEG__RULE__namespaceMemberDeclarations__(usingDirs83, ref nsMembers, text);
        if (nsMembers85 < 0)
        {
          passTrue84 = -1;
          break;
        }
        // The closing brace is matched directly after the members, so any whitespace before it has
        // to be consumed by the member rule.
        int i_impl_786 = nsMembers85 < text.Length && text[nsMembers85] == '}' ? nsMembers85 + 1 : -1;
        if (i_impl_786 < 0)
        {
          passTrue84 = -1;
          break;
        }
        t_RightBrace = new NToken(nsMembers85, i_impl_786);
        passTrue84 = __GENERATED_PEG__RULE__s__(i_impl_786, text);
      } while (false);
      __GENERATED_PEG__Memeoize_Pos__namespaceBody__ = pos;
      __GENERATED_PEG__Memeoize_End__namespaceBody__ = passTrue84;
      if (passTrue84 >= 0)
      {
        result = namespaceBody(t_LeftBrace, externAlias, usingDirs, nsMembers, t_RightBrace);
        __GENERATED_PEG__Memeoize_Res__namespaceBody__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___namespaceBody__ < pos)
      {
        __GENERATED_PEG__MaxRollback___namespaceBody__ = pos;
      }
      return passTrue84;
    }

    // namespaceDeclaration -> 'namespace' S qualifiedIdentifier namespaceBody semicolonOpt
    private int __GENERATED_PEG__RULE__namespaceDeclaration__(int pos, ref NamespaceNode result, string text)
    {
      NToken t_Namespace;
      Expr name = null;
      Nemerle.Builtins.Tuple<Nemerle.Core.list<ExternAlias>, Nemerle.Core.list<UsingDirective>, Nemerle.Core.list<NamespaceNode>> nsDecls;
      NToken ___the_optional;
      if (__GENERATED_PEG__Memeoize_Pos__namespaceDeclaration__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__namespaceDeclaration__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__namespaceDeclaration__;
        }
        return __GENERATED_PEG__Memeoize_End__namespaceDeclaration__;
      }
      else
      {
        __GENERATED_PEG__Memeoize_Pos__namespaceDeclaration__ = pos;
      }
      t_Namespace = new NToken();
      // The tuple is passed by ref, so it must hold a default before the call, and it is only read
      // after namespaceBody succeeds.
      nsDecls = default(Nemerle.Builtins.Tuple<Nemerle.Core.list<ExternAlias>, Nemerle.Core.list<UsingDirective>, Nemerle.Core.list<NamespaceNode>>);
      ___the_optional = new NToken();
      int passTrue98;
      do
      {
        string x116 = "namespace";
        int i99100 = pos + x116.Length <= text.Length ? pos + x116.Length : -1;
        for (int k = 0; i99100 >= 0 && k < x116.Length; ++k)
        {
          if (text[pos + k] != x116[k])
          {
            i99100 = -1;
          }
        }
        if (i99100 < 0)
        {
          passTrue98 = -1;
          break;
        }
        t_Namespace = new NToken(pos, i99100);
        int s101 = __GENERATED_PEG__RULE__S__(i99100, text);
        if (s101 < 0)
        {
          passTrue98 = -1;
          break;
        }
        int name102 = __GENERATED_PEG__RULE__qualifiedIdentifier__(s101, ref name, text);
        if (name102 < 0)
        {
          passTrue98 = -1;
          break;
        }
        int nsDecls103 = __GENERATED_PEG__RULE__namespaceBody__(name102, ref nsDecls, text);
        if (nsDecls103 < 0)
        {
          passTrue98 = -1;
          break;
        }
        // The trailing semicolon is optional, so this call is expected to succeed even when it
        // consumes nothing. In that case the token below is empty-length at the end of the body,
        // and a failure here fails the whole declaration.
        passTrue98 = __GENERATED_PEG__RULE__semicolonOpt__(nsDecls103, text);
        if (passTrue98 >= 0)
        {
          ___the_optional = new NToken(nsDecls103, passTrue98);
        }
      } while (false);
      __GENERATED_PEG__Memeoize_Pos__namespaceDeclaration__ = pos;
      __GENERATED_PEG__Memeoize_End__namespaceDeclaration__ = passTrue98;
      if (passTrue98 >= 0)
      {
        result = namespaceDeclaration(t_Namespace, name, nsDecls, ___the_optional);
        // The span ends at the optional semicolon token. When no semicolon is present, that token
        // ends where the body ends, so the span still covers the body.
        result.Location = new Nemerle.Peg.Location(_parsingSource, t_Namespace.StartPos, ___the_optional.EndPos);
        __GENERATED_PEG__Memeoize_Res__namespaceDeclaration__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___namespaceDeclaration__ < pos)
      {
        __GENERATED_PEG__MaxRollback___namespaceDeclaration__ = pos;
      }
      return passTrue98;
    }
  }
}
