// Stand-in for the 1.x API of the command-line parser library (CommandLine, CommandLine.Text),
// which no registry serves; only the members that src/ calls exist. It parses for real:
// "-w=20", "-w 20", "--width=20" and "--width 20" into the option fields, free arguments into the
// value list; on an error or "--help" it writes the help to the settings' writer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace CommandLine
{
    public interface ICommandLineParser
    {
        bool ParseArguments(string[] args, object options);
    }

    public class CommandLineParserSettings
    {
        public TextWriter HelpWriter;

        public CommandLineParserSettings(TextWriter helpWriter)
        {
            HelpWriter = helpWriter;
        }
    }

    public abstract class CommandLineOptionsBase
    {
        internal List<string> ParsingErrors = new List<string>();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class OptionAttribute : Attribute
    {
        public string ShortName;
        public string LongName;
        public bool Required;
        public string HelpText;

        public OptionAttribute(string shortName, string longName)
        {
            ShortName = shortName;
            LongName = longName;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class ValueListAttribute : Attribute
    {
        public Type ConcreteType;
        public int MaximumElements = -1;

        public ValueListAttribute(Type concreteType)
        {
            ConcreteType = concreteType;
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class HelpOptionAttribute : Attribute
    {
        public string LongName = "help";
        public string HelpText;
    }

    public class CommandLineParser : ICommandLineParser
    {
        CommandLineParserSettings _settings;

        public CommandLineParser(CommandLineParserSettings settings)
        {
            _settings = settings;
        }

        public bool ParseArguments(string[] args, object options)
        {
            List<string> errors = new List<string>();
            List<FieldInfo> given = new List<FieldInfo>();
            FieldInfo listField = null;
            ValueListAttribute listAttr = null;
            MethodInfo helpMethod = null;
            HelpOptionAttribute helpAttr = null;
            foreach (FieldInfo f in options.GetType().GetFields())
            {
                ValueListAttribute a = (ValueListAttribute)Attribute.GetCustomAttribute(f, typeof(ValueListAttribute));
                if (a != null)
                {
                    listField = f;
                    listAttr = a;
                }
            }
            foreach (MethodInfo m in options.GetType().GetMethods())
            {
                HelpOptionAttribute a = (HelpOptionAttribute)Attribute.GetCustomAttribute(m, typeof(HelpOptionAttribute));
                if (a != null)
                {
                    helpMethod = m;
                    helpAttr = a;
                }
            }
            IList<string> values = null;
            if (listField != null)
            {
                values = (IList<string>)Activator.CreateInstance(listAttr.ConcreteType);
                listField.SetValue(options, values);
            }

            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                if (helpAttr != null && arg == "--" + helpAttr.LongName)
                {
                    WriteHelp(options, helpMethod);
                    return false;
                }
                if (arg.Length < 2 || arg[0] != '-')
                {
                    if (values == null || (listAttr.MaximumElements >= 0 && values.Count >= listAttr.MaximumElements))
                        errors.Add("too many values: " + arg);
                    else
                        values.Add(arg);
                    continue;
                }
                bool isLong = arg.StartsWith("--");
                string name = arg.Substring(isLong ? 2 : 1);
                string value = null;
                int eq = name.IndexOf('=');
                if (eq >= 0)
                {
                    value = name.Substring(eq + 1);
                    name = name.Substring(0, eq);
                }
                FieldInfo field = FindOption(options, name, isLong);
                if (field == null)
                {
                    errors.Add("unknown option: " + arg);
                    continue;
                }
                OptionAttribute oa = (OptionAttribute)Attribute.GetCustomAttribute(field, typeof(OptionAttribute));
                // In this stub a bool option needs a value like any other ("-v true"), unlike the
                // 1.x library, which treats bool fields as switches that take no value.
                if (value == null)
                {
                    if (i + 1 >= args.Length)
                    {
                        errors.Add(OptionName(oa) + ": value missing");
                        continue;
                    }
                    value = args[++i];
                }
                try
                {
                    field.SetValue(options, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
                    given.Add(field);
                }
                catch (Exception)
                {
                    errors.Add(OptionName(oa) + ": bad value '" + value + "'");
                }
            }

            foreach (FieldInfo f in options.GetType().GetFields())
            {
                OptionAttribute oa = (OptionAttribute)Attribute.GetCustomAttribute(f, typeof(OptionAttribute));
                if (oa != null && oa.Required && !given.Contains(f))
                    errors.Add(OptionName(oa) + ": required option missing");
            }

            if (errors.Count == 0)
                return true;
            CommandLineOptionsBase b = options as CommandLineOptionsBase;
            if (b != null)
                b.ParsingErrors = errors;
            WriteHelp(options, helpMethod);
            return false;
        }

        static FieldInfo FindOption(object options, string name, bool isLong)
        {
            foreach (FieldInfo f in options.GetType().GetFields())
            {
                OptionAttribute oa = (OptionAttribute)Attribute.GetCustomAttribute(f, typeof(OptionAttribute));
                if (oa != null && (isLong ? oa.LongName : oa.ShortName) == name)
                    return f;
            }
            return null;
        }

        internal static string OptionName(OptionAttribute oa)
        {
            return "-" + oa.ShortName + ", --" + oa.LongName;
        }

        void WriteHelp(object options, MethodInfo helpMethod)
        {
            if (helpMethod != null && _settings.HelpWriter != null)
                _settings.HelpWriter.Write((string)helpMethod.Invoke(options, null));
        }
    }
}

namespace CommandLine.Text
{
    public class HeadingInfo
    {
        string _text;

        public HeadingInfo(string programName, string version)
        {
            _text = programName + " " + version;
        }

        public override string ToString()
        {
            return _text;
        }
    }

    public class CopyrightInfo
    {
        string _text;

        public CopyrightInfo(string author, int year)
        {
            _text = "Copyright (C) " + year + " " + author;
        }

        public override string ToString()
        {
            return _text;
        }
    }

    public class HelpText
    {
        HeadingInfo _heading;
        List<string> _preOptions = new List<string>();
        StringBuilder _options = new StringBuilder();

        public bool AdditionalNewLineAfterOption;
        public CopyrightInfo Copyright;

        public HelpText(HeadingInfo heading)
        {
            _heading = heading;
        }

        public void AddPreOptionsLine(string value)
        {
            _preOptions.Add(value);
        }

        public void AddOptions(object options)
        {
            foreach (FieldInfo f in options.GetType().GetFields())
            {
                OptionAttribute oa = (OptionAttribute)Attribute.GetCustomAttribute(f, typeof(OptionAttribute));
                if (oa != null)
                    AddOption(CommandLineParser.OptionName(oa), oa.HelpText);
            }
            foreach (MethodInfo m in options.GetType().GetMethods())
            {
                HelpOptionAttribute ha = (HelpOptionAttribute)Attribute.GetCustomAttribute(m, typeof(HelpOptionAttribute));
                if (ha != null)
                    AddOption("--" + ha.LongName, ha.HelpText);
            }
        }

        void AddOption(string name, string helpText)
        {
            _options.AppendLine("  " + name.PadRight(16) + helpText);
            if (AdditionalNewLineAfterOption)
                _options.AppendLine();
        }

        public string RenderParsingErrorsText(CommandLineOptionsBase options)
        {
            return string.Join(Environment.NewLine, options.ParsingErrors.ToArray());
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(_heading.ToString());
            if (Copyright != null)
                sb.AppendLine(Copyright.ToString());
            foreach (string line in _preOptions)
                sb.AppendLine(line);
            sb.AppendLine();
            sb.Append(_options.ToString());
            return sb.ToString();
        }

        public static implicit operator string(HelpText help)
        {
            return help.ToString();
        }
    }
}
