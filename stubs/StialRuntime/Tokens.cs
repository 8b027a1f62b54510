// Stand-in for the maker's StialRuntime rule engine (not available): the icode tokens, their
// XML form (the rule's Icode) and the readable listing of it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

namespace StialRuntime
{
    /// <summary>
    /// Kind of an icode token. ToString() gives the name with the prefix "TOKT_".
    /// </summary>
    public sealed class TokenType
    {
        private static readonly List<TokenType> _all = new List<TokenType>();

        /// <summary>res = op1 (op) op2; op indexes SilToken.MathOperNames from 1.</summary>
        public static readonly TokenType Oper = new TokenType("Oper");
        /// <summary>if test: falls through when true, jumps to jumpToFalse when false.</summary>
        public static readonly TokenType IfTest = new TokenType("IfTest");
        /// <summary>while test: as IfTest, at the head of a loop.</summary>
        public static readonly TokenType WhileTest = new TokenType("WhileTest");
        /// <summary>jump over the else part at the end of a then part.</summary>
        public static readonly TokenType Else = new TokenType("Else");
        /// <summary>jump back to the head of a loop.</summary>
        public static readonly TokenType Goto = new TokenType("Goto");
        /// <summary>call of SilToken.BuiltInFunctionNames[funcType] with num_of_arg arguments (op1).</summary>
        public static readonly TokenType BuiltInFunction = new TokenType("BuiltInFunction");
        public static readonly TokenType Return = new TokenType("Return");
        public static readonly TokenType Exit = new TokenType("Exit");
        public static readonly TokenType Stop = new TokenType("Stop");

        private TokenType(string name)
        {
            Name = name;
            _all.Add(this);
        }

        public string Name { get; private set; }

        public static TokenType FromName(string name)
        {
            foreach (TokenType type in _all)
            {
                if (type.Name == name) return type;
            }
            throw new FormatException(string.Format("unknown token type '{0}'", name));
        }

        public override string ToString()
        {
            return "TOKT_" + Name;
        }
    }

    /// <summary>Jump targets: icode record numbers (1-based), -1 = end of the icode.</summary>
    public class SilJump
    {
        public int jumpToTrue;
        public int jumpToFalse;

        public SilJump(int jumpToTrue, int jumpToFalse)
        {
            this.jumpToTrue = jumpToTrue;
            this.jumpToFalse = jumpToFalse;
        }

        /// <summary>The target a jump token takes: jumpToTrue when set, else jumpToFalse.</summary>
        public int Target
        {
            get { return jumpToTrue != 0 ? jumpToTrue : jumpToFalse; }
        }
    }

    public class Token
    {
        public TokenType type;
        public int op;
        public int line_n;
        public bool new_statement;
        public int icode_record_n;
        public int funcType;
        public SilSymbol op1;
        public SilSymbol op2;
        public SilSymbol res;
        public SilSymbol sym;
        public SilJump jump_TF_label;
        public int num_of_arg;
        public int tok_flags;
    }

    public class SilToken
    {
        public const int OpAssign = 5;
        public const int OpNegate = 6;
        public const int OpNot = 7;
        public const int OpAnd = 8;
        public const int OpOr = 9;
        /// <summary>Oper codes 10..15 are the comparisons, LogicalOperNames 1..6 shifted by this.</summary>
        public const int OpCompareBase = 9;

        /// <summary>Oper codes, from 1.</summary>
        public static string[] MathOperNames = new string[] { "+", "-", "*", "/", "=", "neg", "!",
            "&&", "||", "==", "!=", "<", "<=", ">", ">=" };
        /// <summary>IfTest/WhileTest codes, from 1 (0: test op1 itself).</summary>
        public static string[] LogicalOperNames = new string[] { "==", "!=", "<", "<=", ">", ">=" };
        public static string[] BuiltInFunctionNames = new string[] { "print" };

        public SilToken(Token token)
        {
            Token = token;
        }

        public Token Token { get; private set; }
    }

    /// <summary>
    /// The rule's Icode: &lt;icode records="n"&gt;&lt;symbols&gt;&lt;symbol index= name= type=/&gt;...&lt;/symbols&gt;
    /// &lt;tokens&gt;&lt;token n= type= op= line= stmt= func= args= flags=&gt;operands, jump&lt;/token&gt;...
    /// &lt;/tokens&gt;&lt;/icode&gt;. An operand is &lt;op1 index= name=/&gt; for a frame symbol, or
    /// &lt;op1 const="true" type= name=&gt;value&lt;/op1&gt; for a constant.
    /// </summary>
    public static class IcodeXml
    {
        private static readonly string[] _operandNames = new string[] { "op1", "op2", "res", "sym" };

        public static string Write(List<SilToken> tokens, List<SilSymbol> symbols)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("icode");
            root.SetAttribute("records", tokens.Count.ToString());
            doc.AppendChild(root);
            XmlElement symbolsNode = (XmlElement)root.AppendChild(doc.CreateElement("symbols"));
            foreach (SilSymbol symbol in symbols)
            {
                XmlElement s = (XmlElement)symbolsNode.AppendChild(doc.CreateElement("symbol"));
                s.SetAttribute("index", symbol.Index.ToString());
                s.SetAttribute("name", symbol.Name);
                s.SetAttribute("type", symbol.DataType.ToString());
            }
            XmlElement tokensNode = (XmlElement)root.AppendChild(doc.CreateElement("tokens"));
            foreach (SilToken silToken in tokens)
            {
                Token t = silToken.Token;
                XmlElement e = (XmlElement)tokensNode.AppendChild(doc.CreateElement("token"));
                e.SetAttribute("n", t.icode_record_n.ToString());
                e.SetAttribute("type", t.type.Name);
                e.SetAttribute("op", t.op.ToString());
                e.SetAttribute("line", t.line_n.ToString());
                e.SetAttribute("stmt", t.new_statement ? "true" : "false");
                e.SetAttribute("func", t.funcType.ToString());
                e.SetAttribute("args", t.num_of_arg.ToString());
                e.SetAttribute("flags", t.tok_flags.ToString());
                SilSymbol[] operands = new SilSymbol[] { t.op1, t.op2, t.res, t.sym };
                for (int i = 0; i < operands.Length; i++)
                {
                    if (operands[i] == null) continue;
                    XmlElement o = (XmlElement)e.AppendChild(doc.CreateElement(_operandNames[i]));
                    o.SetAttribute("name", operands[i].Name);
                    if (operands[i].IsConstant)
                    {
                        o.SetAttribute("const", "true");
                        o.SetAttribute("type", operands[i].DataType.ToString());
                        o.InnerText = operands[i].ValueObject.GetString(false);
                    }
                    else
                    {
                        o.SetAttribute("index", operands[i].Index.ToString());
                    }
                }
                if (t.jump_TF_label != null)
                {
                    XmlElement j = (XmlElement)e.AppendChild(doc.CreateElement("jump"));
                    j.SetAttribute("true", t.jump_TF_label.jumpToTrue.ToString());
                    j.SetAttribute("false", t.jump_TF_label.jumpToFalse.ToString());
                }
            }
            return doc.OuterXml;
        }

        /// <summary>Reads an Icode back into tokens and the symbol table (ordered by index).</summary>
        public static List<SilToken> Read(string icode, List<SilSymbol> symbols)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(icode);
            XmlElement root = doc.DocumentElement;
            if (root == null || root.Name != "icode") throw new FormatException("the icode root element is missing");
            foreach (XmlElement s in root.SelectNodes("symbols/symbol"))
            {
                SilSymbol symbol = new SilSymbol(_int(s, "index"), null, false);
                symbol.Name = s.GetAttribute("name");
                symbol.DataType = _int(s, "type");
                symbols.Add(symbol);
            }
            symbols.Sort((a, b) => a.Index.CompareTo(b.Index));
            for (int i = 0; i < symbols.Count; i++)
            {
                if (symbols[i].Index != i) throw new FormatException("icode symbol indexes are not contiguous");
            }
            List<SilToken> tokens = new List<SilToken>();
            foreach (XmlElement e in root.SelectNodes("tokens/token"))
            {
                Token t = new Token();
                t.icode_record_n = _int(e, "n");
                t.type = TokenType.FromName(e.GetAttribute("type"));
                t.op = _int(e, "op");
                t.line_n = _int(e, "line");
                t.new_statement = e.GetAttribute("stmt") == "true";
                t.funcType = _int(e, "func");
                t.num_of_arg = _int(e, "args");
                t.tok_flags = _int(e, "flags");
                t.op1 = _readOperand(e, "op1", symbols);
                t.op2 = _readOperand(e, "op2", symbols);
                t.res = _readOperand(e, "res", symbols);
                t.sym = _readOperand(e, "sym", symbols);
                XmlElement j = e["jump"];
                if (j != null) t.jump_TF_label = new SilJump(_int(j, "true"), _int(j, "false"));
                if (t.icode_record_n != tokens.Count + 1) throw new FormatException("icode records are out of order");
                tokens.Add(new SilToken(t));
            }
            return tokens;
        }

        /// <summary>A plain-text listing of an Icode, one record a line.</summary>
        public static string Format(string icode)
        {
            List<SilSymbol> symbols = new List<SilSymbol>();
            List<SilToken> tokens = Read(icode, symbols);
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("icode: {0} records, {1} symbols\r\n", tokens.Count, symbols.Count);
            foreach (SilSymbol s in symbols)
            {
                sb.AppendFormat("  symbol {0,3}  {1} (type {2})\r\n", s.Index, s.Name, s.DataType);
            }
            sb.AppendFormat("{0,5} {1,6}  {2,-16}{3,-6}{4,-16}{5,-16}{6,-16}{7}\r\n", "rec", "line", "token", "oper", "op1", "op2", "result", "jump");
            foreach (SilToken silToken in tokens)
            {
                Token t = silToken.Token;
                string name = t.type.Name;
                string oper = string.Empty;
                if (t.type == TokenType.Oper && t.op > 0 && t.op <= SilToken.MathOperNames.Length)
                {
                    oper = SilToken.MathOperNames[t.op - 1];
                }
                else if ((t.type == TokenType.IfTest || t.type == TokenType.WhileTest) && t.op > 0)
                {
                    oper = SilToken.LogicalOperNames[t.op - 1];
                }
                else if (t.type == TokenType.BuiltInFunction)
                {
                    name = string.Format("[{0}]", SilToken.BuiltInFunctionNames[t.funcType]);
                }
                string jump = string.Empty;
                if (t.jump_TF_label != null)
                {
                    int target = t.jump_TF_label.Target;
                    jump = (target == -1 ? "end" : target.ToString());
                    if (t.type == TokenType.IfTest || t.type == TokenType.WhileTest) jump = "F:" + jump;
                }
                sb.AppendFormat("{0,5} {1,6}  {2,-16}{3,-6}{4,-16}{5,-16}{6,-16}{7}\r\n", t.icode_record_n,
                    t.line_n + (t.new_statement ? "*" : " "), name, oper, _operandText(t.op1),
                    _operandText(t.op2), _operandText(t.res), jump);
            }
            return sb.ToString();
        }

        private static string _operandText(SilSymbol symbol)
        {
            return symbol == null ? string.Empty : symbol.Name;
        }

        private static SilSymbol _readOperand(XmlElement token, string name, List<SilSymbol> symbols)
        {
            XmlElement e = token[name];
            if (e == null) return null;
            if (e.GetAttribute("const") == "true")
            {
                SilSymbol constant = new SilSymbol(-1, null, true);
                constant.Name = e.GetAttribute("name");
                constant.SetValue(ConstantValue(e.InnerText, (SymbolDataType)_int(e, "type")));
                return constant;
            }
            int index = _int(e, "index");
            if (index < 0 || index >= symbols.Count) throw new FormatException(string.Format("bad symbol index {0}", index));
            return symbols[index];
        }

        /// <summary>A constant of the language from its text: integer, decimal, boolean or string.</summary>
        public static MemoryObjectMorph ConstantValue(string text, SymbolDataType type)
        {
            switch (type)
            {
                case SymbolDataType.Integer:
                    return new MemoryObjectMorph(long.Parse(text, CultureInfo.InvariantCulture), type);
                case SymbolDataType.Decimal:
                    return new MemoryObjectMorph(decimal.Parse(text, NumberStyles.Number, CultureInfo.InvariantCulture), type);
                case SymbolDataType.Boolean:
                    return new MemoryObjectMorph(text == "true", type);
                default:
                    return new MemoryObjectMorph(text, SymbolDataType.String);
            }
        }

        private static int _int(XmlElement e, string attribute)
        {
            return int.Parse(e.GetAttribute(attribute), CultureInfo.InvariantCulture);
        }
    }
}
