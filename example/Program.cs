// Plays vvvv's part: creates both Base64 (String) nodes, hands them spreads and a logger, and shows their Output.
extern alias Node001;
extern alias Node002;
using System;
using System.IO;
using System.Linq;
using VVVV.Core.Logging;
using VVVV.PluginInterfaces.V2;

// "--linebreaks" can appear anywhere in args and sets the Base64 node's single LineBreaks slice.
// Every other argument is taken as a file path.
var LineBreaks = args.Contains("--linebreaks");
var Files = args.Where(a => a != "--linebreaks").ToArray();
// Each call opens a fresh set of streams on the same files, so the two nodes never share a stream.
// File.OpenRead throws if a path cannot be opened.
Spread<Stream> Open() => new Spread<Stream>(Files.Select(f => (Stream)File.OpenRead(f)).ToArray());

var Base64 = new Node001::VVVV.Nodes.StringBase64Node { FInput = Open(), FInputLineBreaks = new Spread<bool>(LineBreaks), FInputConvert = new Spread<bool>(true), FOutput = new Spread<string>() };
var Text = new Node002::VVVV.Nodes.StringBase64Node { FInput = Open(), FInputFilename = new Spread<string>(Files), FInputTick = new Spread<bool>(true), FOutput = new Spread<string>(), FLogger = new ConsoleLogger() };
// SpreadMax is the file count, so each node produces one output slice per file.
Base64.Evaluate(Files.Length);
Text.Evaluate(Files.Length);
for (int i = 0; i < Files.Length; i++)
	Console.WriteLine(Files[i] + "\n" + Base64.FOutput[i] + "\n" + Text.FOutput[i]);

class ConsoleLogger : ILogger
{
	/// <summary>
	/// Writes the LogType name before the message.
	/// </summary>
	public void Log(LogType Type, string Message) { Console.WriteLine(Type + " " + Message); }
}
