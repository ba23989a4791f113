/*
 * Recognises the file-level and namespace-level parts of C# source text: extern alias lines, using
 * directives, assembly or module attribute sections, and namespace blocks. Each rule method takes
 * an offset into text and returns the offset just past its match, or -1 on failure. It hands the
 * built node back through its ref parameter only on success. Sequences run inside a
 * do/while(false) block, so any failing step breaks out with end = -1. Repetitions call their item
 * rule until it fails, so zero items still succeed. Every rule keeps a single-slot cache in
 * instance fields (last start, end and result) plus the furthest start at which it failed.
 */
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    // initS -> ppDirective? s
    private int __GENERATED_PEG__RULE__initS__(int pos, string text)
    {
      // The pre-processor directive is optional. When it fails (directiveEnd < 0), parsing
      // continues from the original position rather than giving up.
      int directiveEnd = __GENERATED_PEG__RULE__ppDirective__(pos, text);
      pos = directiveEnd >= 0 ? directiveEnd : pos;
      // Reached only when the caller passed a negative pos, since the line above keeps either a
      // non-negative directive end or the original pos.
      if (pos < 0) { return -1; }
      // The rule's result is whatever s returns, starting after the directive if one matched, so
      // initS fails only when s fails.
      return __GENERATED_PEG__RULE__s__(pos, text);
    }

    // externAliasDirective -> 'extern' S 'alias' S identifier semicolon
    private int __GENERATED_PEG__RULE__externAliasDirective__(int pos, ref ExternAlias result, string text)
    {
      NToken t_extern;
      NToken t_alias;
      Identifier i;
      NToken t_semicolon;
      // Single-slot cache: if the last call to this rule started at the same pos, its stored end
      // is returned without reparsing. A call at any other pos overwrites the slot, so only the
      // most recent start is remembered.
      if (__GENERATED_PEG__Memeoize_Pos__externAliasDirective__ == pos)
      {
        // A cached failure leaves result untouched; only a cached success copies the stored node
        // into the caller's slot.
        if (__GENERATED_PEG__Memeoize_End__externAliasDirective__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__externAliasDirective__;
        }
        return __GENERATED_PEG__Memeoize_End__externAliasDirective__;
      }
      else
      {
        // The start is recorded before any parsing, and it is stored again together with end once
        // the attempt finishes.
        __GENERATED_PEG__Memeoize_Pos__externAliasDirective__ = pos;
      }
      // The locals get default values so that a break at any step still leaves every variable
      // assigned for the code after the loop.
      t_extern = new NToken();
      t_alias = new NToken();
      i = null;
      t_semicolon = new NToken();
      int end;
      // The do/while(false) runs once and gives every step a single exit through break, with end
      // set to -1 on each failing path.
      do
      {
        string externKeyword = "extern";
        int externEnd = pos + externKeyword.Length <= text.Length ? pos + externKeyword.Length : -1;
        // The end offset is computed before any character is read, so a keyword that would run
        // past the text fails without indexing out of range. For example, "extern" at pos 10 needs
        // a text length of at least 16 and gives externEnd = 16. The loop stops at the first
        // mismatch because externEnd becomes negative.
        for (int k = 0; externEnd >= 0 && k < externKeyword.Length; ++k)
        {
          if (text[pos + k] != externKeyword[k])
          {
            externEnd = -1;
          }
        }
        if (externEnd < 0)
        {
          end = -1;
          break;
        }
        // The keyword token spans exactly the six matched characters, and its StartPos later
        // becomes the start of the node's Location.
        t_extern = new NToken(pos, externEnd);
        // Rule S must succeed right after the keyword, and its end is where the alias keyword is
        // expected. A failure here fails the whole directive.
        int aliasStart = __GENERATED_PEG__RULE__S__(externEnd, text);
        if (aliasStart < 0)
        {
          end = -1;
          break;
        }
        string aliasKeyword = "alias";
        // Same bounds-first keyword match as for extern. For example, with aliasStart = 20 the
        // text needs length 25 or more, and aliasEnd is 25 when all five characters match.
        int aliasEnd = aliasStart + aliasKeyword.Length <= text.Length ? aliasStart + aliasKeyword.Length : -1;
        for (int k = 0; aliasEnd >= 0 && k < aliasKeyword.Length; ++k)
        {
          if (text[aliasStart + k] != aliasKeyword[k])
          {
            aliasEnd = -1;
          }
        }
        if (aliasEnd < 0)
        {
          end = -1;
          break;
        }
        t_alias = new NToken(aliasStart, aliasEnd);
        int identifierStart = __GENERATED_PEG__RULE__S__(aliasEnd, text);
        if (identifierStart < 0)
        {
          end = -1;
          break;
        }
        // The identifier node is written into i only when the identifier rule succeeds; otherwise
        // i stays null and the directive fails.
        int identifierEnd = __GENERATED_PEG__RULE__identifier__(identifierStart, ref i, text);
        if (identifierEnd < 0)
        {
          end = -1;
          break;
        }
        // No break follows, so a negative result from semicolon becomes the rule's failure, and a
        // success gives the final end.
        end = __GENERATED_PEG__RULE__semicolon__(identifierEnd, ref t_semicolon, text);
      } while (false);
      // Both the start and the outcome are cached whether the parse succeeded or failed, so a
      // retry at this pos returns at once.
      __GENERATED_PEG__Memeoize_Pos__externAliasDirective__ = pos;
      __GENERATED_PEG__Memeoize_End__externAliasDirective__ = end;
      if (end >= 0)
      {
        // The node is built only on success. The semicolon token filled by the semicolon rule
        // supplies the end of the Location.
        result = externAliasDirective(t_extern, t_alias, i, t_semicolon);
        // The Location runs from the first character of extern to the end of the semicolon token.
        // Whitespace before extern is not included.
        result.Location = new Nemerle.Peg.Location(_parsingSource, t_extern.StartPos, t_semicolon.EndPos);
        __GENERATED_PEG__Memeoize_Res__externAliasDirective__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___externAliasDirective__ < pos)
      {
        __GENERATED_PEG__MaxRollback___externAliasDirective__ = pos;
      }
      return end;
    }

    // externAliasDirectives -> externAliasDirective*
    private int __GENERATED_PEG__RULE__externAliasDirectives__(int pos, ref Nemerle.Core.list<ExternAlias> result, string text)
    {
      System.Collections.Generic.List<ExternAlias> aliases = null;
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
      // A new list is made for each uncached call, so results cached for different starts never
      // share a list.
      aliases = new System.Collections.Generic.List<ExternAlias>();
      ExternAlias ea = null;
      int end = pos;
      int next;
      while (true)
      {
        // Every success consumes at least the extern keyword, so end strictly grows and the loop
        // ends. The final failing attempt is also cached by externAliasDirective at that position.
        next = __GENERATED_PEG__RULE__externAliasDirective__(end, ref ea, text);
        if (next < 0)
        {
          break;
        }
        // ea is added only after a success. A failed attempt leaves ea holding the previous node,
        // but the loop breaks before adding it.
        aliases.Add(ea);
        end = next;
      }
      // end starts at pos and only takes success values, so the failure branch below is reached
      // only for a negative pos.
      __GENERATED_PEG__Memeoize_Pos__externAliasDirectives__ = pos;
      __GENERATED_PEG__Memeoize_End__externAliasDirectives__ = end;
      if (end >= 0)
      {
        // With no directives matched, end equals pos and an empty list is passed, so this rule
        // succeeds without consuming input.
        result = externAliasDirectives(aliases);
        __GENERATED_PEG__Memeoize_Res__externAliasDirectives__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___externAliasDirectives__ < pos)
      {
        __GENERATED_PEG__MaxRollback___externAliasDirectives__ = pos;
      }
      return end;
    }

    // usingAliasDirective -> 'using' S identifier '=' s qualifiedIdentifier semicolon
    private int __GENERATED_PEG__RULE__usingAliasDirective__(int pos, ref UsingDirective result, string text)
    {
      NToken t_using;
      NToken t_eq;
      Identifier i;
      Expr e;
      NToken t_semi;
      // Same single-slot cache as the other rules, with its own fields for this rule.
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
      int end;
      do
      {
        string keyword = "using";
        int keywordEnd = pos + keyword.Length <= text.Length ? pos + keyword.Length : -1;
        for (int k = 0; keywordEnd >= 0 && k < keyword.Length; ++k)
        {
          if (text[pos + k] != keyword[k])
          {
            keywordEnd = -1;
          }
        }
        if (keywordEnd < 0)
        {
          end = -1;
          break;
        }
        t_using = new NToken(pos, keywordEnd);
        int identifierStart = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        if (identifierStart < 0)
        {
          end = -1;
          break;
        }
        // The alias name is parsed right after the whitespace that S consumed.
        int identifierEnd = __GENERATED_PEG__RULE__identifier__(identifierStart, ref i, text);
        if (identifierEnd < 0)
        {
          end = -1;
          break;
        }
        // The equals sign is checked at exactly identifierEnd. The length test comes first, so a
        // text ending right after the name fails instead of reading past the end.
        int equalsEnd = identifierEnd < text.Length && text[identifierEnd] == '=' ? identifierEnd + 1 : -1;
        if (equalsEnd < 0)
        {
          end = -1;
          break;
        }
        t_eq = new NToken(identifierEnd, equalsEnd);
        // Rule s runs after the equals sign; its end is where the qualified name begins.
        int nameStart = __GENERATED_PEG__RULE__s__(equalsEnd, text);
        if (nameStart < 0)
        {
          end = -1;
          break;
        }
        // The target name is parsed as an expression into e, which stays null if this step fails.
        int nameEnd = __GENERATED_PEG__RULE__qualifiedIdentifier__(nameStart, ref e, text);
        if (nameEnd < 0)
        {
          end = -1;
          break;
        }
        end = __GENERATED_PEG__RULE__semicolon__(nameEnd, ref t_semi, text);
      } while (false);
      __GENERATED_PEG__Memeoize_Pos__usingAliasDirective__ = pos;
      __GENERATED_PEG__Memeoize_End__usingAliasDirective__ = end;
      if (end >= 0)
      {
        // The builder receives the alias name before the equals token, matching the order in which
        // they appear in the text.
        result = usingAliasDirective(t_using, i, t_eq, e, t_semi);
        // The Location covers from using through the semicolon.
        result.Location = new Nemerle.Peg.Location(_parsingSource, t_using.StartPos, t_semi.EndPos);
        __GENERATED_PEG__Memeoize_Res__usingAliasDirective__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___usingAliasDirective__ < pos)
      {
        __GENERATED_PEG__MaxRollback___usingAliasDirective__ = pos;
      }
      return end;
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
      int end;
      do
      {
        string keyword = "using";
        int keywordEnd = pos + keyword.Length <= text.Length ? pos + keyword.Length : -1;
        for (int k = 0; keywordEnd >= 0 && k < keyword.Length; ++k)
        {
          if (text[pos + k] != keyword[k])
          {
            keywordEnd = -1;
          }
        }
        if (keywordEnd < 0)
        {
          end = -1;
          break;
        }
        t_using = new NToken(pos, keywordEnd);
        // Here the qualified name follows the keyword's S directly, with no name or equals sign in
        // between.
        int nameStart = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        if (nameStart < 0)
        {
          end = -1;
          break;
        }
        int nameEnd = __GENERATED_PEG__RULE__qualifiedIdentifier__(nameStart, ref e, text);
        if (nameEnd < 0)
        {
          end = -1;
          break;
        }
        // A negative semicolon result fails the directive. For "using A = B;" this rule stops at
        // the equals sign, because qualifiedIdentifier ends before it and the semicolon check then
        // fails.
        end = __GENERATED_PEG__RULE__semicolon__(nameEnd, ref t_semi, text);
      } while (false);
      __GENERATED_PEG__Memeoize_Pos__usingNamespaceDirective__ = pos;
      __GENERATED_PEG__Memeoize_End__usingNamespaceDirective__ = end;
      if (end >= 0)
      {
        // The node is built from the keyword token, the name expression and the semicolon token.
        result = usingNamespaceDirective(t_using, e, t_semi);
        result.Location = new Nemerle.Peg.Location(_parsingSource, t_using.StartPos, t_semi.EndPos);
        __GENERATED_PEG__Memeoize_Res__usingNamespaceDirective__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___usingNamespaceDirective__ < pos)
      {
        __GENERATED_PEG__MaxRollback___usingNamespaceDirective__ = pos;
      }
      return end;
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
      int end;
      // The alias form is tried first. For "using System;" it fails because the character after
      // System is a semicolon, not an equals sign.
      end = __GENERATED_PEG__RULE__usingAliasDirective__(pos, ref ud, text);
      if (end < 0)
      {
        // The namespace form restarts from the same pos and matches using again, so whichever
        // alternative succeeds leaves its node in ud.
        end = __GENERATED_PEG__RULE__usingNamespaceDirective__(pos, ref ud, text);
      }
      __GENERATED_PEG__Memeoize_Pos__usingDirective__ = pos;
      __GENERATED_PEG__Memeoize_End__usingDirective__ = end;
      if (end >= 0)
      {
        // usingDirective wraps whichever node the successful alternative produced.
        result = usingDirective(ud);
        // The Location is taken from the inner node's StartPos and EndPos, not from tokens matched
        // here.
        result.Location = new Nemerle.Peg.Location(_parsingSource, ud.StartPos, ud.EndPos);
        __GENERATED_PEG__Memeoize_Res__usingDirective__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___usingDirective__ < pos)
      {
        __GENERATED_PEG__MaxRollback___usingDirective__ = pos;
      }
      return end;
    }

    // usingDirectives -> usingDirective*
    private int __GENERATED_PEG__RULE__usingDirectives__(int pos, ref Nemerle.Core.list<UsingDirective> result, string text)
    {
      System.Collections.Generic.List<UsingDirective> directives;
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
      directives = new System.Collections.Generic.List<UsingDirective>();
      UsingDirective directive = null;
      int end = pos;
      int next;
      while (true)
      {
        // Both alternatives consume at least the using keyword on success, so end strictly grows
        // between iterations and the loop ends.
        next = __GENERATED_PEG__RULE__usingDirective__(end, ref directive, text);
        if (next < 0)
        {
          break;
        }
        // Directives are added in source order; the failing last attempt adds nothing.
        directives.Add(directive);
        end = next;
      }
      __GENERATED_PEG__Memeoize_Pos__usingDirectives__ = pos;
      __GENERATED_PEG__Memeoize_End__usingDirectives__ = end;
      if (end >= 0)
      {
        // An empty list is a success with end equal to pos, so a body without using lines still
        // parses.
        result = usingDirectives(directives);
        __GENERATED_PEG__Memeoize_Res__usingDirectives__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___usingDirectives__ < pos)
      {
        __GENERATED_PEG__MaxRollback___usingDirectives__ = pos;
      }
      return end;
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
      string assemblyKeyword = "assembly";
      // assembly is tried first with the same bounds-first character match used for the other
      // keywords.
      int keywordEnd = pos + assemblyKeyword.Length <= text.Length ? pos + assemblyKeyword.Length : -1;
      for (int k = 0; keywordEnd >= 0 && k < assemblyKeyword.Length; ++k)
      {
        if (text[pos + k] != assemblyKeyword[k])
        {
          keywordEnd = -1;
        }
      }
      // keywordEnd is reused for module, which restarts at the same pos. For "module:" at pos 0
      // this gives keywordEnd = 6.
      if (keywordEnd < 0)
      {
        string moduleKeyword = "module";
        keywordEnd = pos + moduleKeyword.Length <= text.Length ? pos + moduleKeyword.Length : -1;
        for (int k = 0; keywordEnd >= 0 && k < moduleKeyword.Length; ++k)
        {
          if (text[pos + k] != moduleKeyword[k])
          {
            keywordEnd = -1;
          }
        }
      }
      if (keywordEnd >= 0)
      {
        // The target token covers only the keyword; it stays default when neither keyword matched.
        t_Target = new NToken(pos, keywordEnd);
      }
      // Rule S must succeed after the keyword. Without a keyword match, S is not called and end is
      // -1.
      int end = keywordEnd < 0 ? -1 : __GENERATED_PEG__RULE__S__(keywordEnd, text);
      __GENERATED_PEG__Memeoize_Pos__globalAttributeTarget__ = pos;
      __GENERATED_PEG__Memeoize_End__globalAttributeTarget__ = end;
      if (end >= 0)
      {
        result = globalAttributeTarget(t_Target);
        // The Location spans only the keyword token, so whatever S consumed after it is left out.
        result.Location = new Nemerle.Peg.Location(_parsingSource, t_Target.StartPos, t_Target.EndPos);
        __GENERATED_PEG__Memeoize_Res__globalAttributeTarget__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___globalAttributeTarget__ < pos)
      {
        __GENERATED_PEG__MaxRollback___globalAttributeTarget__ = pos;
      }
      return end;
    }

    // globalAttributeTargetSpecifier -> globalAttributeTarget ':' s
    private int __GENERATED_PEG__RULE__globalAttributeTargetSpecifier__(int pos, ref CustomAttributeTarget result, string text)
    {
      CustomAttributeTarget gat;
      NToken t_colon;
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
      t_colon = new NToken();
      int end;
      do
      {
        // The target rule already consumed the keyword and what S matched after it, so targetEnd
        // is where the colon must appear.
        int targetEnd = __GENERATED_PEG__RULE__globalAttributeTarget__(pos, ref gat, text);
        if (targetEnd < 0)
        {
          end = -1;
          break;
        }
        // The colon must sit exactly at targetEnd, with the same length test before indexing.
        int colonEnd = targetEnd < text.Length && text[targetEnd] == ':' ? targetEnd + 1 : -1;
        if (colonEnd < 0)
        {
          end = -1;
          break;
        }
        t_colon = new NToken(targetEnd, colonEnd);
        // Rule s after the colon gives the specifier's end, which is where the attribute list
        // starts in the section rule.
        end = __GENERATED_PEG__RULE__s__(colonEnd, text);
      } while (false);
      __GENERATED_PEG__Memeoize_Pos__globalAttributeTargetSpecifier__ = pos;
      __GENERATED_PEG__Memeoize_End__globalAttributeTargetSpecifier__ = end;
      if (end >= 0)
      {
        result = globalAttributeTargetSpecifier(gat, t_colon);
        // The Location runs from the target node's start to the colon, so the text matched by s
        // after the colon is not included.
        result.Location = new Nemerle.Peg.Location(_parsingSource, gat.StartPos, t_colon.EndPos);
        __GENERATED_PEG__Memeoize_Res__globalAttributeTargetSpecifier__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___globalAttributeTargetSpecifier__ < pos)
      {
        __GENERATED_PEG__MaxRollback___globalAttributeTargetSpecifier__ = pos;
      }
      return end;
    }

    // globalAttributeSection -> '[' s globalAttributeTargetSpecifier attributeList (',' s)? ']' s
    private int __GENERATED_PEG__RULE__globalAttributeSection__(int pos, ref Nemerle.Core.list<CustomAttribute> result, string text)
    {
      NToken t_LeftBracket;
      CustomAttributeTarget targetSpecifier = null;
      Nemerle.Core.list<Nemerle.Builtins.Tuple<Nemerle.Peg.Location, Expr, Nemerle.Core.list<FunctionArgument>>> attributes = null;
      NToken t_comma;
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
      t_comma = new NToken();
      t_RightBracket = new NToken();
      int end;
      do
      {
        // The section must begin with an opening bracket at exactly pos.
        int openEnd = pos < text.Length && text[pos] == '[' ? pos + 1 : -1;
        if (openEnd < 0)
        {
          end = -1;
          break;
        }
        t_LeftBracket = new NToken(pos, openEnd);
        int targetSpecifierStart = __GENERATED_PEG__RULE__s__(openEnd, text);
        if (targetSpecifierStart < 0)
        {
          end = -1;
          break;
        }
        // The assembly or module target is required. A section without it fails here, and pos is
        // recorded as a failure point.
        int targetSpecifierEnd = __GENERATED_PEG__RULE__globalAttributeTargetSpecifier__(targetSpecifierStart, ref targetSpecifier, text);
        if (targetSpecifierEnd < 0)
        {
          end = -1;
          break;
        }
        // The attribute list starts right after the specifier's trailing s.
        int attributesEnd = __GENERATED_PEG__RULE__attributeList__(targetSpecifierEnd, ref attributes, text);
        if (attributesEnd < 0)
        {
          end = -1;
          break;
        }
        NToken t_delimiter = new NToken();
        // The trailing comma is optional. Its token is held in t_delimiter until the whitespace
        // after it also succeeds.
        int commaEnd = attributesEnd < text.Length && text[attributesEnd] == ',' ? attributesEnd + 1 : -1;
        if (commaEnd >= 0)
        {
          t_delimiter = new NToken(attributesEnd, commaEnd);
        }
        // s is tried only when a comma matched; otherwise afterCommaSpace is -1 and the optional
        // part counts as absent.
        int afterCommaSpace = commaEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(commaEnd, text);
        int afterOptional;
        // The comma is committed only when both the comma and s succeed. Otherwise parsing falls
        // back to attributesEnd and t_comma stays a default token.
        if (afterCommaSpace >= 0)
        {
          t_comma = t_delimiter;
          afterOptional = afterCommaSpace;
        }
        else
        {
          afterOptional = attributesEnd;
        }
        // The closing bracket is checked where the optional part ended. For "[module: A,]",
        // afterOptional is just past the comma and any space after it.
        int closeEnd = afterOptional < text.Length && text[afterOptional] == ']' ? afterOptional + 1 : -1;
        if (closeEnd < 0)
        {
          end = -1;
          break;
        }
        t_RightBracket = new NToken(afterOptional, closeEnd);
        // Rule s after the closing bracket gives the end of the whole section.
        end = __GENERATED_PEG__RULE__s__(closeEnd, text);
      } while (false);
      __GENERATED_PEG__Memeoize_Pos__globalAttributeSection__ = pos;
      __GENERATED_PEG__Memeoize_End__globalAttributeSection__ = end;
      if (end >= 0)
      {
        // The section result is a list of attributes, and no Location is assigned to it here.
        result = globalAttributeSection(t_LeftBracket, targetSpecifier, attributes, t_comma, t_RightBracket);
        __GENERATED_PEG__Memeoize_Res__globalAttributeSection__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___globalAttributeSection__ < pos)
      {
        __GENERATED_PEG__MaxRollback___globalAttributeSection__ = pos;
      }
      return end;
    }

    // globalAttributes -> globalAttributeSection*
    private int __GENERATED_PEG__RULE__globalAttributes__(int pos, ref Nemerle.Core.list<CustomAttribute> result, string text)
    {
      System.Collections.Generic.List<Nemerle.Core.list<CustomAttribute>> sections;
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
      // Each item is the attribute list of one section, collected in source order before
      // globalAttributes builds the result.
      sections = new System.Collections.Generic.List<Nemerle.Core.list<CustomAttribute>>();
      Nemerle.Core.list<CustomAttribute> section = null;
      int end = pos;
      int next;
      while (true)
      {
        // Each success consumes at least an opening bracket, so end strictly grows and the loop
        // ends at the first position where no section starts.
        next = __GENERATED_PEG__RULE__globalAttributeSection__(end, ref section, text);
        if (next < 0)
        {
          break;
        }
        sections.Add(section);
        end = next;
      }
      __GENERATED_PEG__Memeoize_Pos__globalAttributes__ = pos;
      __GENERATED_PEG__Memeoize_End__globalAttributes__ = end;
      if (end >= 0)
      {
        // Zero sections still succeed with end equal to pos.
        result = globalAttributes(sections);
        __GENERATED_PEG__Memeoize_Res__globalAttributes__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___globalAttributes__ < pos)
      {
        __GENERATED_PEG__MaxRollback___globalAttributes__ = pos;
      }
      return end;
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
      int end;
      do
      {
        // The body must start with an opening brace exactly at pos.
        int openEnd = pos < text.Length && text[pos] == '{' ? pos + 1 : -1;
        if (openEnd < 0)
        {
          end = -1;
          break;
        }
        t_LeftBrace = new NToken(pos, openEnd);
        int externAliasStart = __GENERATED_PEG__RULE__s__(openEnd, text);
        if (externAliasStart < 0)
        {
          end = -1;
          break;
        }
        // Extern alias lines are parsed first. Their repetition rule succeeds with an empty list
        // when none are present, so this step fails only for a negative start.
        int externAliasEnd = __GENERATED_PEG__RULE__externAliasDirectives__(externAliasStart, ref externAlias, text);
        if (externAliasEnd < 0)
        {
          end = -1;
          break;
        }
        // Using directives start where the extern aliases ended, so the code accepts them only
        // after every extern alias line.
        int usingDirsEnd = __GENERATED_PEG__RULE__usingDirectives__(externAliasEnd, ref usingDirs, text);
        if (usingDirsEnd < 0)
        {
          end = -1;
          break;
        }
        // Member declarations are parsed after the using directives. A failure here fails the
        // whole body.
        int nsMembersEnd = __GENERATED_PEG__RULE__namespaceMemberDeclarations__(usingDirsEnd, ref nsMembers, text);
        if (nsMembersEnd < 0)
        {
          end = -1;
          break;
        }
        // The closing brace must directly follow what the member declarations consumed.
        int closeEnd = nsMembersEnd < text.Length && text[nsMembersEnd] == '}' ? nsMembersEnd + 1 : -1;
        if (closeEnd < 0)
        {
          end = -1;
          break;
        }
        t_RightBrace = new NToken(nsMembersEnd, closeEnd);
        // Rule s after the closing brace gives the body's end.
        end = __GENERATED_PEG__RULE__s__(closeEnd, text);
      } while (false);
      __GENERATED_PEG__Memeoize_Pos__namespaceBody__ = pos;
      __GENERATED_PEG__Memeoize_End__namespaceBody__ = end;
      if (end >= 0)
      {
        // The result is a tuple of the three lists, with the brace tokens passed to the builder.
        result = namespaceBody(t_LeftBrace, externAlias, usingDirs, nsMembers, t_RightBrace);
        __GENERATED_PEG__Memeoize_Res__namespaceBody__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___namespaceBody__ < pos)
      {
        __GENERATED_PEG__MaxRollback___namespaceBody__ = pos;
      }
      return end;
    }

    // namespaceDeclaration -> 'namespace' S qualifiedIdentifier namespaceBody semicolonOpt
    private int __GENERATED_PEG__RULE__namespaceDeclaration__(int pos, ref NamespaceNode result, string text)
    {
      NToken t_Namespace;
      Expr name = null;
      Nemerle.Builtins.Tuple<Nemerle.Core.list<ExternAlias>, Nemerle.Core.list<UsingDirective>, Nemerle.Core.list<NamespaceNode>> nsDecls;
      NToken t_semicolon;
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
      // nsDecls starts as a default tuple and is filled by namespaceBody only when the body
      // parses.
      nsDecls = default(Nemerle.Builtins.Tuple<Nemerle.Core.list<ExternAlias>, Nemerle.Core.list<UsingDirective>, Nemerle.Core.list<NamespaceNode>>);
      t_semicolon = new NToken();
      int end;
      do
      {
        string keyword = "namespace";
        int keywordEnd = pos + keyword.Length <= text.Length ? pos + keyword.Length : -1;
        for (int k = 0; keywordEnd >= 0 && k < keyword.Length; ++k)
        {
          if (text[pos + k] != keyword[k])
          {
            keywordEnd = -1;
          }
        }
        if (keywordEnd < 0)
        {
          end = -1;
          break;
        }
        t_Namespace = new NToken(pos, keywordEnd);
        int nameStart = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        if (nameStart < 0)
        {
          end = -1;
          break;
        }
        // The namespace name is a qualified identifier, stored as an expression in name.
        int nameEnd = __GENERATED_PEG__RULE__qualifiedIdentifier__(nameStart, ref name, text);
        if (nameEnd < 0)
        {
          end = -1;
          break;
        }
        // The body must start exactly where the qualified name ended.
        int nsDeclsEnd = __GENERATED_PEG__RULE__namespaceBody__(nameEnd, ref nsDecls, text);
        if (nsDeclsEnd < 0)
        {
          end = -1;
          break;
        }
        // semicolonOpt decides the declaration's end; only its negative result fails the
        // declaration.
        end = __GENERATED_PEG__RULE__semicolonOpt__(nsDeclsEnd, text);
        if (end >= 0)
        {
          // The token spans whatever semicolonOpt consumed, from the body's end to end.
          t_semicolon = new NToken(nsDeclsEnd, end);
        }
      } while (false);
      __GENERATED_PEG__Memeoize_Pos__namespaceDeclaration__ = pos;
      __GENERATED_PEG__Memeoize_End__namespaceDeclaration__ = end;
      if (end >= 0)
      {
        result = namespaceDeclaration(t_Namespace, name, nsDecls, t_semicolon);
        // The Location runs from the namespace keyword to t_semicolon.EndPos, so it ends at the
        // declaration's final end.
        result.Location = new Nemerle.Peg.Location(_parsingSource, t_Namespace.StartPos, t_semicolon.EndPos);
        __GENERATED_PEG__Memeoize_Res__namespaceDeclaration__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___namespaceDeclaration__ < pos)
      {
        // A failure anywhere in the declaration records pos here, if it is beyond any earlier
        // failure point.
        __GENERATED_PEG__MaxRollback___namespaceDeclaration__ = pos;
      }
      return end;
    }
  }
}
