// Stand-in for the maker's StialRuntime rule engine (not available): the stepping interpreter
// that runs a rule's icode tokens, with breakpoints, single steps and a step limit.
using System;
using System.Collections.Generic;
using GenericUtilities;

namespace StialRuntime
{
    public class ErrorManagerItem
    {
        public ErrorManagerItem(int code, string text)
        {
            Code = code;
            Text = text;
        }

        public int Code { get; private set; }
        public string Text { get; private set; }
    }

    public class ErrorManager
    {
        public List<ErrorManagerItem> Items { get; } = new List<ErrorManagerItem>();
    }

    public class SilResult
    {
        public enum ExecutionResultType
        {
            None, Ready, Breakpoint, SingleStep, ReturnStatement, ExitStatement,
            StopStatement, EndOfExecution, FatalAborted, ResourceExceededEx
        }

        public bool CallResult { get; set; } = true;
        public ExecutionResultType ResultType { get; set; } = ExecutionResultType.None;
        public ErrorManager Errors { get; } = new ErrorManager();
    }

    public class StackFrame
    {
        public Dictionary<string, SilSymbol> Symbols { get; } = new Dictionary<string, SilSymbol>();
    }

    public class StackFrameList
    {
        public List<StackFrame> Frames { get; } = new List<StackFrame>();

        public int Count
        {
            get { return Frames.Count; }
        }
    }

    public class RunningObject
    {
        public StackFrameList StackFrames { get; } = new StackFrameList();
    }

    /// <summary>
    /// Runs the icode of one rule. InitializeBackEnd loads and resets; Execute runs until a
    /// breakpoint, a single step, the end, an error or the step limit.
    /// </summary>
    public class SilRuntime
    {
        public const int ErrBadIcode = 200;
        public const int ErrUnassigned = 202;
        public const int ErrStepLimit = 206;

        private readonly RulesEngine _engine;
        private List<SilSymbol> _symbolTable = new List<SilSymbol>();
        private SilSymbol[] _slots = new SilSymbol[0];
        private Dictionary<int, bool> _breakpoints = new Dictionary<int, bool>();
        private int _pc;
        private int _executionCount;
        private bool _ready;
        private bool _finished;
        private bool _standsOnStop;
        private bool _singleStep;

        public SilRuntime(RulesEngine engine = null)
        {
            _engine = engine;
            Result = new SilResult();
            RunningObject = new RunningObject();
            IcodeStack = new List<SilToken>();
        }

        /// <summary>True once IcodeStack holds the loaded icode; clear it to load new icode.</summary>
        public bool Loaded { get; set; }
        public List<SilToken> IcodeStack { get; private set; }
        public SilResult Result { get; private set; }
        public RunningObject RunningObject { get; private set; }
        public MemoryObjectMorph ReturnValue { get; private set; }
        /// <summary>1-based line of the statement about to run, or where execution stopped.</summary>
        public int LineNumber { get; private set; }
        /// <summary>Statements one run may execute before it ends with ResourceExceededEx.</summary>
        public const int MaxStatements = 100000;

        /// <summary>
        /// Loads the icode when not Loaded (breakpoints are then cleared), and in any case resets
        /// execution: a fresh frame, count 0, no return value, the first statement next.
        /// </summary>
        public bool InitializeBackEnd(string icode)
        {
            Result = new SilResult();
            ReturnValue = null;
            _ready = false;
            if (!Loaded)
            {
                _breakpoints.Clear();
                try
                {
                    List<SilSymbol> table = new List<SilSymbol>();
                    IcodeStack = IcodeXml.Read(icode ?? string.Empty, table);
                    _symbolTable = table;
                    Loaded = true;
                }
                catch (Exception ex)
                {
                    IcodeStack = new List<SilToken>();
                    _symbolTable = new List<SilSymbol>();
                    RunningObject = new RunningObject();
                    LineNumber = 0;
                    _fail(SilResult.ExecutionResultType.FatalAborted, ErrBadIcode, string.Format("the icode cannot be loaded: {0}", ex.Message));
                    return false;
                }
            }
            StackFrame frame = new StackFrame();
            _slots = new SilSymbol[_symbolTable.Count];
            foreach (SilSymbol template in _symbolTable)
            {
                SilSymbol symbol = new SilSymbol(template.Index, null, false);
                symbol.Name = template.Name;
                symbol.DataType = template.DataType;
                _slots[template.Index] = symbol;
                frame.Symbols[symbol.Name] = symbol;
            }
            RunningObject = new RunningObject();
            RunningObject.StackFrames.Frames.Add(frame);
            _pc = 0;
            _executionCount = 0;
            _finished = false;
            _standsOnStop = false;
            _ready = true;
            LineNumber = IcodeStack.Count > 0 ? IcodeStack[0].Token.line_n : 0;
            Result.ResultType = SilResult.ExecutionResultType.Ready;
            return true;
        }

        /// <summary>on: stop after each statement. The other two flags are accepted and ignored.</summary>
        public void SetSingleStep(bool on, bool stepInto, bool notify)
        {
            _singleStep = on;
        }

        /// <summary>Sets a breakpoint on a 1-based line; a temporary one is cleared when hit.</summary>
        public bool SetBreakpoint(int line, bool temporary)
        {
            if (line < 1) return false;
            _breakpoints[line] = temporary;
            return true;
        }

        public bool ClearBreakpoint(int line)
        {
            return _breakpoints.Remove(line);
        }

        public int GetExecutionCount()
        {
            return _executionCount;
        }

        /// <summary>
        /// Sets a symbol of the running frame by its listed name ("${order}" or "total"); a name
        /// without "${}" that only exists as an input sets that input. Numbers and text are kept
        /// as values, dictionaries and lists become built-in objects, anything else a .NET value.
        /// </summary>
        public bool SetSymbol(string name, object value)
        {
            if (!_ready || string.IsNullOrEmpty(name)) return false;
            Dictionary<string, SilSymbol> symbols = RunningObject.StackFrames.Frames[0].Symbols;
            SilSymbol symbol;
            if (!symbols.TryGetValue(name, out symbol) && !symbols.TryGetValue("${" + name + "}", out symbol))
            {
                symbol = new SilSymbol(-1, null, false);
                symbol.Name = name;
                symbols.Add(name, symbol);
            }
            symbol.SetValue(SilValues.FromNative(value));
            return true;
        }

        /// <summary>Runs from the current statement; returns Result.CallResult.</summary>
        public bool Execute(bool resume)
        {
            if (!_ready)
            {
                Result = new SilResult();
                _fail(SilResult.ExecutionResultType.FatalAborted, ErrBadIcode, "no icode is loaded");
                return false;
            }
            if (_finished) return Result.CallResult;

            Result = new SilResult();
            int ran = 0;
            SilToken current = null;
            try
            {
                while (_pc < IcodeStack.Count)
                {
                    current = IcodeStack[_pc];
                    Token t = current.Token;
                    if (t.new_statement)
                    {
                        if (ran > 0 && _singleStep)
                        {
                            return _pause(SilResult.ExecutionResultType.SingleStep, t.line_n);
                        }
                        bool temporary;
                        if ((ran > 0 || !_standsOnStop) && _breakpoints.TryGetValue(t.line_n, out temporary))
                        {
                            if (temporary) _breakpoints.Remove(t.line_n);
                            return _pause(SilResult.ExecutionResultType.Breakpoint, t.line_n);
                        }
                        if (_executionCount >= MaxStatements)
                        {
                            throw new SilRuntimeException(ErrStepLimit, string.Format("step limit of {0} statements reached", MaxStatements), true);
                        }
                        _executionCount++;
                        ran++;
                        LineNumber = t.line_n;
                    }
                    if (_step(t)) return Result.CallResult;
                }
                return _finish(SilResult.ExecutionResultType.EndOfExecution);
            }
            catch (SilRuntimeException ex)
            {
                if (current != null) LineNumber = current.Token.line_n;
                _fail(ex.ResourceExceeded ? SilResult.ExecutionResultType.ResourceExceededEx : SilResult.ExecutionResultType.FatalAborted, ex.Code, ex.Message);
            }
            catch (Exception ex)
            {
                if (current != null) LineNumber = current.Token.line_n;
                _fail(SilResult.ExecutionResultType.FatalAborted, ErrBadIcode, string.Format("internal error: {0}", ex.Message));
            }
            _finished = true;
            return false;
        }

        /// <summary>Executes one token; true when execution has ended.</summary>
        private bool _step(Token t)
        {
            if (t.type == TokenType.Oper)
            {
                _store(t.res, _operate(t));
                _pc++;
            }
            else if (t.type == TokenType.IfTest || t.type == TokenType.WhileTest)
            {
                bool pass = t.op == 0 ? SilValues.Truth(_read(t.op1)) :
                    SilValues.Compare(SilToken.LogicalOperNames[t.op - 1], _read(t.op1), _read(t.op2));
                if (pass) _pc++;
                else _jump(t.jump_TF_label.jumpToFalse);
            }
            else if (t.type == TokenType.Else || t.type == TokenType.Goto)
            {
                _jump(t.jump_TF_label.Target);
            }
            else if (t.type == TokenType.BuiltInFunction)
            {
                string text = _read(t.op1).GetString(true);
                if (_engine != null && _engine.ConsoleEvent != null) _engine.ConsoleEvent("print", text + "\r\n");
                _pc++;
            }
            else if (t.type == TokenType.Return)
            {
                ReturnValue = t.op1 == null ? null : _read(t.op1);
                _finish(SilResult.ExecutionResultType.ReturnStatement);
                return true;
            }
            else if (t.type == TokenType.Exit || t.type == TokenType.Stop)
            {
                _finish(t.type == TokenType.Exit ? SilResult.ExecutionResultType.ExitStatement : SilResult.ExecutionResultType.StopStatement);
                return true;
            }
            else
            {
                throw new SilRuntimeException(ErrBadIcode, string.Format("unknown token {0}", t.type));
            }
            return false;
        }

        private MemoryObjectMorph _operate(Token t)
        {
            MemoryObjectMorph a = _read(t.op1);
            switch (t.op)
            {
                case SilToken.OpAssign: return a;
                case SilToken.OpNegate: return SilValues.Negate(a);
                case SilToken.OpNot: return SilValues.Bool(!SilValues.Truth(a));
            }
            MemoryObjectMorph b = _read(t.op2);
            if (t.op == SilToken.OpAnd) return SilValues.Bool(SilValues.Truth(a) & SilValues.Truth(b));
            if (t.op == SilToken.OpOr) return SilValues.Bool(SilValues.Truth(a) | SilValues.Truth(b));
            if (t.op > SilToken.OpCompareBase) return SilValues.Bool(SilValues.Compare(SilToken.MathOperNames[t.op - 1], a, b));
            return SilValues.Arithmetic(SilToken.MathOperNames[t.op - 1], a, b);
        }

        private void _jump(int target)
        {
            _pc = target == -1 ? IcodeStack.Count : target - 1;
        }

        private MemoryObjectMorph _read(SilSymbol operand)
        {
            SilSymbol symbol = operand.IsConstant ? operand : _slots[operand.Index];
            if (symbol.ValueObject == null)
            {
                throw new SilRuntimeException(ErrUnassigned, string.Format("symbol '{0}' has no value", symbol.Name));
            }
            return symbol.ValueObject;
        }

        private void _store(SilSymbol operand, MemoryObjectMorph value)
        {
            _slots[operand.Index].SetValue(value);
        }

        private bool _pause(SilResult.ExecutionResultType type, int line)
        {
            LineNumber = line;
            Result.ResultType = type;
            _standsOnStop = true;
            return true;
        }

        private bool _finish(SilResult.ExecutionResultType type)
        {
            Result.ResultType = type;
            _finished = true;
            return true;
        }

        private void _fail(SilResult.ExecutionResultType type, int code, string text)
        {
            Result.CallResult = false;
            Result.ResultType = type;
            Result.Errors.Items.Add(new ErrorManagerItem(code, text));
        }
    }
}
