// Stand-in for the maker's StialRuntime rule engine (not available): the engine that keeps one
// rule per item, the rule (script, compile result, icode, runtime) and its command interface.
using System;
using System.Collections.Generic;
using System.Net;
using System.Xml;
using FileUtilities;
using GenericUtilities;

namespace StialRuntime
{
    /// <summary>Keeps the rules of the items it was asked for; one of them is active.</summary>
    public class RulesEngine
    {
        private Dictionary<string, SilRule> _rules = new Dictionary<string, SilRule>();
        private SilRule _activeRule;

        /// <summary>
        /// The maker's engine reads rules from the store; this stand-in keeps them in memory.
        /// </summary>
        public RulesEngine(RulesDB rulesDB)
        {
        }

        /// <summary>Receives ("print", text + "\r\n") for each print statement of a running rule.</summary>
        public EventNotification ConsoleEvent { get; set; }

        public SilRule ActiveRule
        {
            get { return _activeRule; }
            set { _activeRule = value; }
        }

        /// <summary>
        /// Makes the rule of the item active and returns it: a new empty rule the first time an
        /// ItemID is seen, the same rule object afterwards.
        /// </summary>
        public SilRule FindRule(GenericItem item, object context)
        {
            string id = item == null || item.ItemID == null ? string.Empty : item.ItemID;
            SilRule rule;
            if (!_rules.TryGetValue(id, out rule))
            {
                rule = new SilRule(this, id, item == null ? string.Empty : item.ItemName);
                _rules.Add(id, rule);
            }
            _activeRule = rule;
            return rule;
        }

        /// <summary>Makes a new empty rule (kept under the id "$default") active and returns it.</summary>
        public SilRule CreateDefaultRule(object context)
        {
            SilRule rule = new SilRule(this, "$default", "default_rule");
            _rules["$default"] = rule;
            _activeRule = rule;
            return rule;
        }
    }

    /// <summary>One rule: its script, the result of its last compile, its icode and runtime.</summary>
    public class SilRule
    {
        private string _script = string.Empty;
        private string _compilationResult = string.Empty;
        private string _icode = string.Empty;

        public SilRule(RulesEngine engine, string id, string name)
        {
            ID = id;
            Name = name;
            Runtime = new SilRuntime(engine);
            Stial = new Stial(this);
        }

        public string ID { get; private set; }
        public string Name { get; private set; }
        public SilRuntime Runtime { get; private set; }
        public Stial Stial { get; private set; }

        public string Script
        {
            get { return _script; }
            set { _script = value ?? string.Empty; }
        }

        /// <summary>The compile result XML of the last Compile ("" before).</summary>
        public string CompilationResult
        {
            get { return _compilationResult; }
        }

        /// <summary>The icode XML of the last successful Compile ("" before or after a failure).</summary>
        public string Icode
        {
            get { return _icode; }
            set { _icode = value ?? string.Empty; }
        }

        /// <summary>Compiles Script; true when it compiled. The runtime must be loaded again.</summary>
        public bool Compile()
        {
            SilCompiler compiler = new SilCompiler();
            List<string> errors = compiler.Compile(_script);
            _compilationResult = compiler.ResultXml(errors);
            _icode = errors.Count == 0 ? IcodeXml.Write(compiler.Tokens, compiler.Symbols) : string.Empty;
            Runtime.Loaded = false;
            return errors.Count == 0;
        }
    }

    /// <summary>Command interface of a rule. "formatIcode" puts the icode listing in Text.</summary>
    public class Stial
    {
        private SilRule _rule;

        public Stial(SilRule rule)
        {
            _rule = rule;
            Text = string.Empty;
        }

        /// <summary>
        /// The answer of the last call: &lt;compiler&gt;&lt;result&gt;&lt;data&gt;HTML-encoded text&lt;/data&gt;
        /// &lt;/result&gt;&lt;/compiler&gt;, or &lt;compiler&gt;&lt;result&gt;&lt;error&gt;text&lt;/error&gt;... on failure.
        /// </summary>
        public string Text { get; private set; }

        public bool Call(string command, string parameter)
        {
            try
            {
                switch (command)
                {
                    case "formatIcode":
                        if (_rule.Icode.Length == 0) return _answer("error", "the rule has no icode; compile it first");
                        return _answer("data", WebUtility.HtmlEncode(IcodeXml.Format(_rule.Icode)));
                    default:
                        return _answer("error", string.Format("unknown command '{0}'", command));
                }
            }
            catch (Exception ex)
            {
                return _answer("error", ex.Message);
            }
        }

        private bool _answer(string element, string text)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement result = (XmlElement)doc.AppendChild(doc.CreateElement("compiler")).AppendChild(doc.CreateElement("result"));
            result.AppendChild(doc.CreateElement(element)).InnerText = text;
            Text = doc.OuterXml;
            return element == "data";
        }
    }
}
