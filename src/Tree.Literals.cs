using Nemerle.Core;

namespace CSharpParser
{
  // Literals, type specifiers and the Expr variants of literal and type expressions.

  public abstract partial class Literal
  {
    /// <summary>"null".</summary>
    public sealed class Null : Literal
    {
      public Null()
      {
      }
    }

    /// <summary>"true" or "false".</summary>
    public sealed class Boolean : Literal
    {
      public readonly bool Value;

      public Boolean(bool value)
      {
        Value = value;
      }
    }

    /// <summary>
    /// An integer literal: its digits as written (the hex digits without "0x" when IsHexadecimal)
    /// and its suffix (u, l, ul, lu in any case; "" when there is none).
    /// </summary>
    public sealed class Integer : Literal
    {
      public readonly string Digits;
      public readonly bool IsHexadecimal;
      public readonly string Suffix;

      public Integer(string digits, bool isHexadecimal, string suffix)
      {
        Digits = digits;
        IsHexadecimal = isHexadecimal;
        Suffix = suffix;
      }
    }

    /// <summary>
    /// A real literal, IntegerPart "." FractionPart Exponent Suffix: each part as written, "" when
    /// absent (".5" has no integer part, "1e3" no fraction); Exponent keeps its marker and sign
    /// ("e-3"), Suffix is one of f, d, m in either case.
    /// </summary>
    public sealed class Real : Literal
    {
      public readonly string IntegerPart;
      public readonly string FractionPart;
      public readonly string Exponent;
      public readonly string Suffix;

      public Real(string integerPart, string fractionPart, string exponent, string suffix)
      {
        IntegerPart = integerPart;
        FractionPart = fractionPart;
        Exponent = exponent;
        Suffix = suffix;
      }
    }

    /// <summary>A character literal with its escapes decoded (two UTF-16 units for a \U escape above U+FFFF).</summary>
    public sealed class Char : Literal
    {
      public readonly string Value;

      public Char(string value)
      {
        Value = value;
      }
    }

    /// <summary>A regular or verbatim (@"...") string literal with its escapes decoded.</summary>
    public sealed class String : Literal
    {
      public readonly string Value;
      public readonly bool IsVerbatim;

      public String(string value, bool isVerbatim)
      {
        Value = value;
        IsVerbatim = isVerbatim;
      }
    }
  }

  public abstract partial class TypeSpecifier
  {
    /// <summary>An array rank specifier: "[]" has 1 dimension, "[,]" 2.</summary>
    public sealed class Array : TypeSpecifier
    {
      public readonly int Dimensions;

      public Array(int dimensions)
      {
        Dimensions = dimensions;
      }
    }

    /// <summary>A pointer specifier, "*".</summary>
    public sealed class Pointer : TypeSpecifier
    {
      public Pointer()
      {
      }
    }
  }

  public partial class Expr
  {
    /// <summary>A literal used as an expression.</summary>
    public sealed class LiteralExpr : Expr
    {
      public readonly Literal Value;

      public LiteralExpr(Literal value)
      {
        Value = value;
      }
    }

    /// <summary>A predefined type named by its keyword: "int", "string", "object", "void", ...</summary>
    public sealed class PredefinedType : Expr
    {
      public readonly string Keyword;

      public PredefinedType(string keyword)
      {
        Keyword = keyword;
      }
    }

    /// <summary>An open generic type, "Target&lt;,&gt;", with the number of its omitted type arguments.</summary>
    public sealed class OpenGenericType : Expr
    {
      public readonly Expr Target;
      public readonly int Arity;

      public OpenGenericType(Expr target, int arity)
      {
        Target = target;
        Arity = arity;
      }
    }

    /// <summary>A nullable type, "Type?".</summary>
    public sealed class NullableType : Expr
    {
      public readonly Expr Type;

      public NullableType(Expr type)
      {
        Type = type;
      }
    }

    /// <summary>A type followed by array ranks and pointer stars, in source order ("int*[][,]").</summary>
    public sealed class SpecifiedType : Expr
    {
      public readonly Expr Type;
      public readonly list<TypeSpecifier> Specifiers;

      public SpecifiedType(Expr type, list<TypeSpecifier> specifiers)
      {
        Type = type;
        Specifiers = specifiers;
      }
    }
  }
}
