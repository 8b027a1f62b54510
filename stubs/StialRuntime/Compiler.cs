// Stand-in for the maker's StialRuntime rule engine (not available): a small compiler from the
// plain rule language of DESIGN.md to icode tokens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

namespace StialRuntime
{
    /// <summary>A compile error at a 1-based source line.</summary>
    public class SilCompileException : Exception
    {
        public SilCompileException(int line, string message)
            : base(message)
        {
            Line = line;
        }

        public int Line { get; private set; }
    }

    /// <summary>
    /// Compiles a script. Grammar: statements end with ';'; name = expr; if (c) s [else s];
    /// while (c) s; { ... }; return [expr]; exit; stop; print(expr); Expressions: numbers,
    /// "strings", true/false, names, ${input}, ! -, * /, + -, &lt; &lt;= &gt; &gt;=, == !=, &amp;&amp;, ||,
    /// parentheses. // starts a comment. Both sides of &amp;&amp; and || are always evaluated.
    /// </summary>
    public class SilCompiler
    {
        private enum Lex { Number, String, Name, Input, Punct, End }

        private class LexItem
        {
            public Lex Kind;
            public string Text;
            public int Line;
        }

        /// <summary>An expression: a leaf operand (constant, variable or input) or an operator node.</summary>
        private class Node
        {
            public string Oper;
            public Node Left;
            public Node Right;
            public SilSymbol Leaf;
        }

        private static readonly string[] _puncts = new string[] { "==", "!=", "<=", ">=", "&&", "||",
            "+", "-", "*", "/", "<", ">", "=", "!", "(", ")", "{", "}", ";" };
        private static readonly HashSet<string> _keywords = new HashSet<string>(new string[] {
            "if", "else", "while", "return", "exit", "stop", "print", "true", "false" });

        private List<LexItem> _lex;
        private int _pos;
        private List<SilToken> _tokens;
        private List<SilSymbol> _symbols;
        private Dictionary<string, SilSymbol> _byName;
        private Dictionary<string, int> _firstRead;
        private HashSet<string> _assigned;
        private bool _statementStart;
        private int _statementLine;
        private int _tempCount;
        private int _statementCount;

        public List<SilToken> Tokens
        {
            get { return _tokens; }
        }

        public List<SilSymbol> Symbols
        {
            get { return _symbols; }
        }

        /// <summary>Compiles the script; returns the error lines ("line N: ...") or an empty list.</summary>
        public List<string> Compile(string script)
        {
            _tokens = new List<SilToken>();
            _symbols = new List<SilSymbol>();
            _byName = new Dictionary<string, SilSymbol>();
            _firstRead = new Dictionary<string, int>();
            _assigned = new HashSet<string>();
            _statementCount = 0;
            List<string> errors = new List<string>();
            try
            {
                _lex = Scan(script ?? string.Empty);
                _pos = 0;
                while (Peek.Kind != Lex.End)
                {
                    Statement();
                }
            }
            catch (SilCompileException ex)
            {
                errors.Add(string.Format("line {0}: {1}", ex.Line, ex.Message));
                return errors;
            }
            foreach (KeyValuePair<string, int> read in _firstRead)
            {
                if (!_assigned.Contains(read.Key))
                {
                    errors.Add(string.Format("line {0}: symbol '{1}' is used but never assigned", read.Value, read.Key));
                }
            }
            // jumps past the last record mean "end"
            foreach (SilToken t in _tokens)
            {
                SilJump jump = t.Token.jump_TF_label;
                if (jump != null && jump.jumpToFalse > _tokens.Count) jump.jumpToFalse = -1;
                if (jump != null && jump.jumpToTrue > _tokens.Count) jump.jumpToTrue = -1;
            }
            return errors;
        }

        /// <summary>
        /// The compile result XML: code, output lines, and frame 0 with the inputs (${...},
        /// type 10) first, then the variables (type of their first constant assignment, or 24).
        /// </summary>
        public string ResultXml(List<string> errors)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement("compiler"));
            XmlElement result = (XmlElement)root.AppendChild(doc.CreateElement("result"));
            result.AppendChild(doc.CreateElement("code")).InnerText = errors.Count == 0 ? "SUCCESS" : "FAILURE";
            XmlElement output = (XmlElement)root.AppendChild(doc.CreateElement("output"));
            if (errors.Count == 0)
            {
                output.AppendChild(doc.CreateElement("line")).InnerText = string.Format(
                    "compiled: {0} statements, {1} icode records", _statementCount, _tokens.Count);
            }
            foreach (string error in errors)
            {
                output.AppendChild(doc.CreateElement("line")).InnerText = error;
            }
            XmlElement frame = (XmlElement)root.AppendChild(doc.CreateElement("symbols")).AppendChild(doc.CreateElement("frame"));
            frame.SetAttribute("id", "0");
            if (errors.Count == 0)
            {
                foreach (bool inputs in new bool[] { true, false })
                {
                    foreach (SilSymbol s in _symbols)
                    {
                        if (IsTemp(s.Name) || s.Name.StartsWith("${") != inputs) continue;
                        XmlElement e = (XmlElement)frame.AppendChild(doc.CreateElement("symbol"));
                        e.SetAttribute("name", s.Name);
                        e.SetAttribute("type", s.DataType.ToString());
                    }
                }
            }
            return doc.OuterXml;
        }

        private static bool IsTemp(string name)
        {
            return name.StartsWith("MTH$") || name.StartsWith("REL$");
        }

        #region Scanner
        private static List<LexItem> Scan(string text)
        {
            List<LexItem> items = new List<LexItem>();
            int line = 1;
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (c == '\n')
                {
                    line++;
                    i++;
                }
                else if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (c == '/' && i + 1 < text.Length && text[i + 1] == '/')
                {
                    while (i < text.Length && text[i] != '\n') i++;
                }
                else if (char.IsDigit(c))
                {
                    int start = i;
                    while (i < text.Length && char.IsDigit(text[i])) i++;
                    if (i + 1 < text.Length && text[i] == '.' && char.IsDigit(text[i + 1]))
                    {
                        i++;
                        while (i < text.Length && char.IsDigit(text[i])) i++;
                    }
                    items.Add(new LexItem { Kind = Lex.Number, Text = text.Substring(start, i - start), Line = line });
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    int start = i;
                    while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_')) i++;
                    items.Add(new LexItem { Kind = Lex.Name, Text = text.Substring(start, i - start), Line = line });
                }
                else if (c == '$')
                {
                    int start = i + 2;
                    if (i + 1 >= text.Length || text[i + 1] != '{') throw new SilCompileException(line, "'$' must start an input such as ${name}");
                    i = start;
                    while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_' || text[i] == '.')) i++;
                    if (i == start || i >= text.Length || text[i] != '}') throw new SilCompileException(line, "an input must read ${name}");
                    items.Add(new LexItem { Kind = Lex.Input, Text = "${" + text.Substring(start, i - start) + "}", Line = line });
                    i++;
                }
                else if (c == '"')
                {
                    StringBuilder sb = new StringBuilder();
                    int startLine = line;
                    i++;
                    while (true)
                    {
                        if (i >= text.Length || text[i] == '\n') throw new SilCompileException(startLine, "unterminated string");
                        char s = text[i++];
                        if (s == '"') break;
                        if (s == '\\' && i < text.Length)
                        {
                            char e = text[i++];
                            sb.Append(e == 'n' ? '\n' : e == 't' ? '\t' : e == 'r' ? '\r' : e);
                        }
                        else
                        {
                            sb.Append(s);
                        }
                    }
                    items.Add(new LexItem { Kind = Lex.String, Text = sb.ToString(), Line = line });
                }
                else
                {
                    string punct = null;
                    foreach (string p in _puncts)
                    {
                        if (string.CompareOrdinal(text, i, p, 0, p.Length) == 0)
                        {
                            punct = p;
                            break;
                        }
                    }
                    if (punct == null) throw new SilCompileException(line, string.Format("unexpected character '{0}'", c));
                    items.Add(new LexItem { Kind = Lex.Punct, Text = punct, Line = line });
                    i += punct.Length;
                }
            }
            items.Add(new LexItem { Kind = Lex.End, Text = "end of script", Line = line });
            return items;
        }
        #endregion

        #region Parser and code generation
        private LexItem Peek
        {
            get { return _lex[_pos]; }
        }

        private LexItem Next()
        {
            LexItem item = _lex[_pos];
            if (item.Kind != Lex.End) _pos++;
            return item;
        }

        private bool IsPunct(string text)
        {
            return Peek.Kind == Lex.Punct && Peek.Text == text;
        }

        private bool IsKeyword(string word)
        {
            return Peek.Kind == Lex.Name && Peek.Text == word;
        }

        private LexItem Expect(string text)
        {
            if (IsPunct(text)) return Next();
            SilCompileException error = Unexpected(string.Format("'{0}'", text));
            // a missing ';' or ')' belongs to the line of what came before it
            int line = _pos > 0 && (text == ";" || text == ")") ? _lex[_pos - 1].Line : error.Line;
            throw new SilCompileException(line, error.Message);
        }

        private SilCompileException Unexpected(string expected)
        {
            string found = Peek.Kind == Lex.End ? "the end of the script" :
                Peek.Kind == Lex.String ? "\"" + Peek.Text + "\"" : "'" + Peek.Text + "'";
            return new SilCompileException(Peek.Line, string.Format("expected {0}, found {1}", expected, found));
        }

        private void BeginStatement(int line)
        {
            _statementStart = true;
            _statementLine = line;
            _tempCount = 0;
            _statementCount++;
        }

        private Token Emit(TokenType type, int op, SilSymbol op1, SilSymbol op2, SilSymbol res)
        {
            Token t = new Token();
            t.type = type;
            t.op = op;
            t.op1 = op1;
            t.op2 = op2;
            t.res = res;
            t.line_n = _statementLine;
            t.new_statement = _statementStart;
            t.icode_record_n = _tokens.Count + 1;
            _statementStart = false;
            _tokens.Add(new SilToken(t));
            return t;
        }

        /// <summary>An unconditional jump (Else or Goto); never starts a statement.</summary>
        private Token EmitJump(TokenType type, int line, int target)
        {
            Token t = new Token();
            t.type = type;
            t.line_n = line;
            t.icode_record_n = _tokens.Count + 1;
            t.jump_TF_label = new SilJump(target, target);
            _tokens.Add(new SilToken(t));
            return t;
        }

        private SilSymbol Symbol(string name)
        {
            SilSymbol symbol;
            if (!_byName.TryGetValue(name, out symbol))
            {
                symbol = new SilSymbol(_symbols.Count, null, false);
                symbol.Name = name;
                symbol.DataType = (int)(name.StartsWith("${") ? SymbolDataType.ExternalVariable : SymbolDataType.Undefined);
                _symbols.Add(symbol);
                _byName.Add(name, symbol);
            }
            return symbol;
        }

        private void Statement()
        {
            LexItem first = Peek;
            if (IsPunct(";"))
            {
                Next();
            }
            else if (IsPunct("{"))
            {
                Next();
                while (!IsPunct("}"))
                {
                    if (Peek.Kind == Lex.End) throw Unexpected("'}'");
                    Statement();
                }
                Next();
            }
            else if (IsKeyword("if"))
            {
                Next();
                BeginStatement(first.Line);
                Token test = Condition(TokenType.IfTest);
                Statement();
                if (IsKeyword("else"))
                {
                    LexItem elseItem = Next();
                    Token skip = EmitJump(TokenType.Else, elseItem.Line, 0);
                    test.jump_TF_label.jumpToFalse = _tokens.Count + 1;
                    Statement();
                    skip.jump_TF_label = new SilJump(0, _tokens.Count + 1);
                }
                else
                {
                    test.jump_TF_label.jumpToFalse = _tokens.Count + 1;
                }
            }
            else if (IsKeyword("while"))
            {
                Next();
                BeginStatement(first.Line);
                int head = _tokens.Count + 1;
                Token test = Condition(TokenType.WhileTest);
                Statement();
                EmitJump(TokenType.Goto, first.Line, head);
                test.jump_TF_label.jumpToFalse = _tokens.Count + 1;
            }
            else if (IsKeyword("return"))
            {
                Next();
                BeginStatement(first.Line);
                SilSymbol value = IsPunct(";") ? null : Generate(Expression());
                Expect(";");
                Emit(TokenType.Return, 0, value, null, null);
            }
            else if (IsKeyword("exit") || IsKeyword("stop"))
            {
                Next();
                BeginStatement(first.Line);
                Expect(";");
                Emit(first.Text == "exit" ? TokenType.Exit : TokenType.Stop, 0, null, null, null);
            }
            else if (IsKeyword("print"))
            {
                Next();
                BeginStatement(first.Line);
                Expect("(");
                SilSymbol value = Generate(Expression());
                Expect(")");
                Expect(";");
                Token call = Emit(TokenType.BuiltInFunction, 0, value, null, null);
                call.funcType = 0;
                call.num_of_arg = 1;
            }
            else if (Peek.Kind == Lex.Name && !_keywords.Contains(Peek.Text))
            {
                Next();
                BeginStatement(first.Line);
                Expect("=");
                Node value = Expression();
                Expect(";");
                Assign(first.Text, value);
            }
            else
            {
                throw Unexpected("a statement");
            }
        }

        private void Assign(string name, Node value)
        {
            SilSymbol target = Symbol(name);
            if (!_assigned.Contains(name) && value.Leaf != null && value.Leaf.IsConstant)
            {
                target.DataType = value.Leaf.DataType;
            }
            int before = _tokens.Count;
            SilSymbol result = Generate(value);
            _assigned.Add(name);
            // the last operation writes straight into the target instead of through a temporary
            if (_tokens.Count > before && _tokens[_tokens.Count - 1].Token.res == result && IsTemp(result.Name))
            {
                _tokens[_tokens.Count - 1].Token.res = target;
            }
            else
            {
                Emit(TokenType.Oper, SilToken.OpAssign, result, null, target);
            }
        }

        /// <summary>'(' expr ')' then the test token; a comparison goes into the test itself.</summary>
        private Token Condition(TokenType type)
        {
            Expect("(");
            Node cond = Expression();
            Expect(")");
            int compare = Array.IndexOf(SilToken.LogicalOperNames, cond.Oper) + 1;
            Token test;
            if (cond.Leaf == null && compare > 0)
            {
                SilSymbol left = Generate(cond.Left);
                SilSymbol right = Generate(cond.Right);
                test = Emit(type, compare, left, right, null);
            }
            else
            {
                test = Emit(type, 0, Generate(cond), null, null);
            }
            test.jump_TF_label = new SilJump(0, 0);
            return test;
        }

        private SilSymbol Generate(Node node)
        {
            if (node.Leaf != null) return node.Leaf;
            SilSymbol left = Generate(node.Left);
            SilSymbol right = node.Right == null ? null : Generate(node.Right);
            int op;
            if (node.Right == null)
            {
                op = node.Oper == "!" ? SilToken.OpNot : SilToken.OpNegate;
            }
            else
            {
                op = Array.IndexOf(SilToken.MathOperNames, node.Oper) + 1;
            }
            bool relational = op == SilToken.OpNot || op >= SilToken.OpAnd;
            SilSymbol temp = Symbol(string.Format("{0}_{1}", relational ? "REL$" : "MTH$", ++_tempCount));
            Emit(TokenType.Oper, op, left, right, temp);
            return temp;
        }

        private Node Expression()
        {
            return Binary(0);
        }

        private static readonly string[][] _levels = new string[][] {
            new string[] { "||" }, new string[] { "&&" }, new string[] { "==", "!=" },
            new string[] { "<", "<=", ">", ">=" }, new string[] { "+", "-" }, new string[] { "*", "/" } };

        private Node Binary(int level)
        {
            if (level == _levels.Length) return Unary();
            Node left = Binary(level + 1);
            while (Peek.Kind == Lex.Punct && Array.IndexOf(_levels[level], Peek.Text) >= 0)
            {
                LexItem oper = Next();
                Node right = Binary(level + 1);
                left = new Node { Oper = oper.Text, Left = left, Right = right };
            }
            return left;
        }

        private Node Unary()
        {
            if (IsPunct("!") || IsPunct("-"))
            {
                LexItem oper = Next();
                return new Node { Oper = oper.Text, Left = Unary() };
            }
            return Primary();
        }

        private Node Primary()
        {
            LexItem item = Peek;
            switch (item.Kind)
            {
                case Lex.Number:
                    Next();
                    bool isInteger = item.Text.IndexOf('.') < 0;
                    long dummy;
                    if (isInteger && !long.TryParse(item.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out dummy)) isInteger = false;
                    return Constant(item.Text, isInteger ? SymbolDataType.Integer : SymbolDataType.Decimal, item.Line);
                case Lex.String:
                    Next();
                    return Constant(item.Text, SymbolDataType.String, item.Line);
                case Lex.Input:
                    Next();
                    return new Node { Leaf = Symbol(item.Text) };
                case Lex.Name:
                    if (item.Text == "true" || item.Text == "false")
                    {
                        Next();
                        return Constant(item.Text, SymbolDataType.Boolean, item.Line);
                    }
                    if (_keywords.Contains(item.Text)) break;
                    Next();
                    if (!_firstRead.ContainsKey(item.Text)) _firstRead.Add(item.Text, item.Line);
                    return new Node { Leaf = Symbol(item.Text) };
                case Lex.Punct:
                    if (item.Text != "(") break;
                    Next();
                    Node inner = Expression();
                    Expect(")");
                    return inner;
            }
            throw Unexpected("an expression");
        }

        private Node Constant(string text, SymbolDataType type, int line)
        {
            SilSymbol constant = new SilSymbol(-1, null, true);
            try
            {
                constant.SetValue(IcodeXml.ConstantValue(text, type));
            }
            catch (OverflowException)
            {
                throw new SilCompileException(line, string.Format("number '{0}' is too large", text));
            }
            constant.Name = type == SymbolDataType.String ? "\"" + text + "\"" : text;
            return new Node { Leaf = constant };
        }
        #endregion
    }
}
