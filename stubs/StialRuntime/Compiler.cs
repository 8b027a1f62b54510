// Stand-in for the maker's StialRuntime rule engine (not available): a small compiler from the
// plain rule language to icode tokens.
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
                _lex = _scan(script ?? string.Empty);
                _pos = 0;
                while (Peek.Kind != Lex.End)
                {
                    _statement();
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
                        if (_isTemp(s.Name) || s.Name.StartsWith("${") != inputs) continue;
                        XmlElement e = (XmlElement)frame.AppendChild(doc.CreateElement("symbol"));
                        e.SetAttribute("name", s.Name);
                        e.SetAttribute("type", s.DataType.ToString());
                    }
                }
            }
            return doc.OuterXml;
        }

        private static bool _isTemp(string name)
        {
            return name.StartsWith("MTH$") || name.StartsWith("REL$");
        }

        #region Scanner
        private static List<LexItem> _scan(string text)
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

        private LexItem _next()
        {
            LexItem item = _lex[_pos];
            if (item.Kind != Lex.End) _pos++;
            return item;
        }

        private bool _isPunct(string text)
        {
            return Peek.Kind == Lex.Punct && Peek.Text == text;
        }

        private bool _isKeyword(string word)
        {
            return Peek.Kind == Lex.Name && Peek.Text == word;
        }

        private LexItem _expect(string text)
        {
            if (_isPunct(text)) return _next();
            SilCompileException error = _unexpected(string.Format("'{0}'", text));
            // a missing ';' or ')' belongs to the line of what came before it
            int line = _pos > 0 && (text == ";" || text == ")") ? _lex[_pos - 1].Line : error.Line;
            throw new SilCompileException(line, error.Message);
        }

        private SilCompileException _unexpected(string expected)
        {
            string found = Peek.Kind == Lex.End ? "the end of the script" :
                Peek.Kind == Lex.String ? "\"" + Peek.Text + "\"" : "'" + Peek.Text + "'";
            return new SilCompileException(Peek.Line, string.Format("expected {0}, found {1}", expected, found));
        }

        private void _beginStatement(int line)
        {
            _statementStart = true;
            _statementLine = line;
            _tempCount = 0;
            _statementCount++;
        }

        private Token _emit(TokenType type, int op, SilSymbol op1, SilSymbol op2, SilSymbol res)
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
        private Token _emitJump(TokenType type, int line, int target)
        {
            Token t = new Token();
            t.type = type;
            t.line_n = line;
            t.icode_record_n = _tokens.Count + 1;
            t.jump_TF_label = new SilJump(target, target);
            _tokens.Add(new SilToken(t));
            return t;
        }

        private SilSymbol _symbol(string name)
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

        private void _statement()
        {
            LexItem first = Peek;
            if (_isPunct(";"))
            {
                _next();
            }
            else if (_isPunct("{"))
            {
                _next();
                while (!_isPunct("}"))
                {
                    if (Peek.Kind == Lex.End) throw _unexpected("'}'");
                    _statement();
                }
                _next();
            }
            else if (_isKeyword("if"))
            {
                _next();
                _beginStatement(first.Line);
                Token test = _condition(TokenType.IfTest);
                _statement();
                if (_isKeyword("else"))
                {
                    LexItem elseItem = _next();
                    Token skip = _emitJump(TokenType.Else, elseItem.Line, 0);
                    test.jump_TF_label.jumpToFalse = _tokens.Count + 1;
                    _statement();
                    skip.jump_TF_label = new SilJump(0, _tokens.Count + 1);
                }
                else
                {
                    test.jump_TF_label.jumpToFalse = _tokens.Count + 1;
                }
            }
            else if (_isKeyword("while"))
            {
                _next();
                _beginStatement(first.Line);
                int head = _tokens.Count + 1;
                Token test = _condition(TokenType.WhileTest);
                _statement();
                _emitJump(TokenType.Goto, first.Line, head);
                test.jump_TF_label.jumpToFalse = _tokens.Count + 1;
            }
            else if (_isKeyword("return"))
            {
                _next();
                _beginStatement(first.Line);
                SilSymbol value = _isPunct(";") ? null : _generate(_expression());
                _expect(";");
                _emit(TokenType.Return, 0, value, null, null);
            }
            else if (_isKeyword("exit") || _isKeyword("stop"))
            {
                _next();
                _beginStatement(first.Line);
                _expect(";");
                _emit(first.Text == "exit" ? TokenType.Exit : TokenType.Stop, 0, null, null, null);
            }
            else if (_isKeyword("print"))
            {
                _next();
                _beginStatement(first.Line);
                _expect("(");
                SilSymbol value = _generate(_expression());
                _expect(")");
                _expect(";");
                Token call = _emit(TokenType.BuiltInFunction, 0, value, null, null);
                call.funcType = 0;
                call.num_of_arg = 1;
            }
            else if (Peek.Kind == Lex.Name && !_keywords.Contains(Peek.Text))
            {
                _next();
                _beginStatement(first.Line);
                _expect("=");
                Node value = _expression();
                _expect(";");
                _assign(first.Text, value);
            }
            else
            {
                throw _unexpected("a statement");
            }
        }

        private void _assign(string name, Node value)
        {
            SilSymbol target = _symbol(name);
            if (!_assigned.Contains(name) && value.Leaf != null && value.Leaf.IsConstant)
            {
                target.DataType = value.Leaf.DataType;
            }
            int before = _tokens.Count;
            SilSymbol result = _generate(value);
            _assigned.Add(name);
            // the last operation writes straight into the target instead of through a temporary
            if (_tokens.Count > before && _tokens[_tokens.Count - 1].Token.res == result && _isTemp(result.Name))
            {
                _tokens[_tokens.Count - 1].Token.res = target;
            }
            else
            {
                _emit(TokenType.Oper, SilToken.OpAssign, result, null, target);
            }
        }

        /// <summary>'(' expr ')' then the test token; a comparison goes into the test itself.</summary>
        private Token _condition(TokenType type)
        {
            _expect("(");
            Node cond = _expression();
            _expect(")");
            int compare = Array.IndexOf(SilToken.LogicalOperNames, cond.Oper) + 1;
            Token test;
            if (cond.Leaf == null && compare > 0)
            {
                SilSymbol left = _generate(cond.Left);
                SilSymbol right = _generate(cond.Right);
                test = _emit(type, compare, left, right, null);
            }
            else
            {
                test = _emit(type, 0, _generate(cond), null, null);
            }
            test.jump_TF_label = new SilJump(0, 0);
            return test;
        }

        private SilSymbol _generate(Node node)
        {
            if (node.Leaf != null) return node.Leaf;
            SilSymbol left = _generate(node.Left);
            SilSymbol right = node.Right == null ? null : _generate(node.Right);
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
            SilSymbol temp = _symbol(string.Format("{0}_{1}", relational ? "REL$" : "MTH$", ++_tempCount));
            _emit(TokenType.Oper, op, left, right, temp);
            return temp;
        }

        private Node _expression()
        {
            return _binary(0);
        }

        private static readonly string[][] _levels = new string[][] {
            new string[] { "||" }, new string[] { "&&" }, new string[] { "==", "!=" },
            new string[] { "<", "<=", ">", ">=" }, new string[] { "+", "-" }, new string[] { "*", "/" } };

        private Node _binary(int level)
        {
            if (level == _levels.Length) return _unary();
            Node left = _binary(level + 1);
            while (Peek.Kind == Lex.Punct && Array.IndexOf(_levels[level], Peek.Text) >= 0)
            {
                LexItem oper = _next();
                Node right = _binary(level + 1);
                left = new Node { Oper = oper.Text, Left = left, Right = right };
            }
            return left;
        }

        private Node _unary()
        {
            if (_isPunct("!") || _isPunct("-"))
            {
                LexItem oper = _next();
                return new Node { Oper = oper.Text, Left = _unary() };
            }
            return _primary();
        }

        private Node _primary()
        {
            LexItem item = Peek;
            switch (item.Kind)
            {
                case Lex.Number:
                    _next();
                    bool isInteger = item.Text.IndexOf('.') < 0;
                    long dummy;
                    if (isInteger && !long.TryParse(item.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out dummy)) isInteger = false;
                    return _constant(item.Text, isInteger ? SymbolDataType.Integer : SymbolDataType.Decimal, item.Line);
                case Lex.String:
                    _next();
                    return _constant(item.Text, SymbolDataType.String, item.Line);
                case Lex.Input:
                    _next();
                    return new Node { Leaf = _symbol(item.Text) };
                case Lex.Name:
                    if (item.Text == "true" || item.Text == "false")
                    {
                        _next();
                        return _constant(item.Text, SymbolDataType.Boolean, item.Line);
                    }
                    if (_keywords.Contains(item.Text)) break;
                    _next();
                    if (!_firstRead.ContainsKey(item.Text)) _firstRead.Add(item.Text, item.Line);
                    return new Node { Leaf = _symbol(item.Text) };
                case Lex.Punct:
                    if (item.Text != "(") break;
                    _next();
                    Node inner = _expression();
                    _expect(")");
                    return inner;
            }
            throw _unexpected("an expression");
        }

        private Node _constant(string text, SymbolDataType type, int line)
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
