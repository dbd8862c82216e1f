/*
 * Loads a scenario script by id and parses it into ScenarioEntry commands. The scan runs left to
 * right. A bracketed command becomes an entry built by CommandSub, a run between 「 and 」 becomes a
 * text entry, and any other character is skipped. Parsing stops at remaining text that begins with
 * "end". Command names and argument keys are lowercased; argument values keep their case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public struct ScenarioEntry
{
    public string CommandName; // commnad_string
    public Dictionary<string, object> Arguments;

    /// <summary>
    /// Writes one "key : value" line per argument, e.g. {name:"a"} gives "name : a\n"; with null
    /// Arguments it returns an empty string.
    /// </summary>
    public string FlattenAsColonLines()
    {
        if (Arguments == null)
        {
            return string.Empty;
        }

        string str = string.Empty;
        foreach (KeyValuePair<string, object> pair in Arguments)
        {
            str += pair.Key + " : ";
            str += pair.Value.ToString() + "\n";
        }
        return str;
    }

    public ScenarioEntry(string commandName, Dictionary<string, object> arguments)
    {
        // Lowercasing here makes lookups of command names case-insensitive; a null name throws.
        CommandName = commandName.ToLower();
        Arguments = arguments;
    }
}

public class StoryMaster : MonoBehaviour 
{
    private const char BRA_TEXT_START = '「';
    private const char BRA_TEXT_END = '」';
    private const char BRA_COMMAND_START = '[';
    private const char BRA_COMMAND_END = ']';

    /// <summary>
    /// These literal escape sequences inside text blocks are turned into Environment.NewLine.
    /// </summary>
    private string[] NEW_LINE = { "¥n", "\\n" };

    /// <summary>
    /// 시나리오 명령어를 스트링으로 리턴
    /// </summary>
    public void GetScenarioList(string _storyID, System.Action<List<ScenarioEntry>> _call)
    {
        // The callback runs when the coroutine finishes. It gets null for null or empty text and
        // the parsed list otherwise.
        StartCoroutine(SpriteLoader.LoadScenarioText(_storyID, (string scenarioText) => 
        {
            if(string.IsNullOrEmpty(scenarioText) == true)
            {
                _call(null);
                return;
            }

            _call(Scenario_Split(scenarioText));
        }));
    }

    /// <summary>
    /// 시나리오 가공 하여 ScenarioEntry 리스트 리턴
    /// </summary>
    private List<ScenarioEntry> Scenario_Split(string _scenario)
    {
        List<ScenarioEntry> scenario_cmd = new List<ScenarioEntry>();

        // Leading CR, LF and spaces are trimmed before each step, so blank lines between entries
        // are ignored.
        for (string _sceneTXT = _scenario; _sceneTXT.Length > 0; _sceneTXT = _sceneTXT.TrimStart(new char[] { '\r', '\n', ' ' }))
        {
            _sceneTXT = _sceneTXT.TrimStart(new char[] { '\r', '\n', ' ' });

            // Everything after the first point where the remaining text starts with "end" is
            // ignored.
            if (_sceneTXT.StartsWith("end"))
            {
                break;
            }

            if (_sceneTXT[0] == BRA_COMMAND_START)
            {
                // The whole bracketed command is passed to CommandSub, brackets included, e.g.
                // "[bg name=a]".
                string _text = _sceneTXT.Substring(0, _sceneTXT.IndexOf(BRA_COMMAND_END) + 1);
                scenario_cmd.Add(CommandSub(_text));
                _sceneTXT = _sceneTXT.Remove(0, _sceneTXT.IndexOf(BRA_COMMAND_END) + 1);
            }
            else if (_sceneTXT[0] == BRA_TEXT_START)
            {
                // Only the characters between 「 and the first 」 are kept.
                string _text = _sceneTXT.Substring(1, _sceneTXT.IndexOf(BRA_TEXT_END) - 1);
                for (int i = 0; i < NEW_LINE.Length; i++)
                {
                    _text = _text.Replace(NEW_LINE[i], System.Environment.NewLine);
                }

                Dictionary<string, object> _dic = new Dictionary<string, object>();
                _dic.Add(ScenarioCommand.text.ToString(), _text);

                scenario_cmd.Add(new ScenarioEntry(ScenarioCommand.text.ToString(), _dic));

                _sceneTXT = _sceneTXT.Remove(0, _sceneTXT.IndexOf(BRA_TEXT_END) + 1);
            }
            else
            {
                // Any other character is dropped one at a time.
                _sceneTXT = _sceneTXT.Remove(0, 1);
            }
        }

        return scenario_cmd;
    }

    /// <summary>
    ///  ScenarioEntry 데이터 가공
    /// </summary>
    private static ScenarioEntry CommandSub(string _txt)
    {
        // The command name ends at the first space, or at ']' if there is none: "[bg name=a]"
        // gives length 2 ("bg") and "[wait]" gives 4 ("wait").
        int instruct_len = (_txt.Contains(" ")) == false ? _txt.IndexOf(BRA_COMMAND_END) - 1 : _txt.IndexOf(" ") - 1;
        string instruct = _txt.Substring(1, instruct_len);
        char[] trimChars = new char[] { ' ', '"', '“', '”', ']', '[', BRA_TEXT_END, BRA_TEXT_START };

        // Every space, quote and bracket is removed, including any inside values: "[bg name=a,
        // x=1]" becomes "bgname=a,x=1" and then "name=a,x=1".
        _txt = trimChars.Aggregate(_txt, (s, c) => s.Replace(c.ToString(), string.Empty));
        _txt = _txt.Substring(instruct.Length);

        Dictionary<string, object> _dic = new Dictionary<string, object>();

        if (_txt.Length > 0)
        {
            string[] args = _txt.Split(',');
            for (int i = 0; i < args.Length; i++)
            {
                // Each comma-separated argument is split at its first '='. An argument with no '='
                // gets an empty value, and a repeated key makes Add throw.
                int splitSub = (args[i].Contains("=") == true) ? args[i].IndexOf("=") : args[i].Length;
                string arg = args[i].Substring(0, splitSub).ToLower();
                string val = (splitSub < args[i].Length) ? args[i].Substring(splitSub + 1) : string.Empty;
                _dic.Add(arg, val);
            }
        }

        return new ScenarioEntry(instruct, _dic);
    }
}
