/*
 * Tests the two StringBase64Node variants, kept apart by extern alias, only through their pins.
 * Base64Node builds the first variant with one stream per text, and TextNode builds the second
 * with this class as its logger, so logged messages land in FLines. Each test sets the pins, calls
 * Evaluate with the slice count and reads FOutput. Some tests swap the inputs between frames to
 * show which slices are computed again.
 */
extern alias Node001;
extern alias Node002;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using VVVV.Core.Logging;
using VVVV.PluginInterfaces.V2;
using Xunit;

public class StringBase64NodeTests : ILogger
{
	/// <summary>
	/// Holds only the Message of each log call, in call order; the LogType is dropped.
	/// </summary>
	List<string> FLines = new List<string>();

	void ILogger.Log(LogType Type, string Message) { FLines.Add(Message); }

	static Spread<Stream> Streams(params string[] Texts)
	{
		return new Spread<Stream>(Texts.Select(t => (Stream)new MemoryStream(Encoding.UTF8.GetBytes(t))).ToArray());
	}

	static Node001::VVVV.Nodes.StringBase64Node Base64Node(bool LineBreaks, params string[] Texts)
	{
		return new Node001::VVVV.Nodes.StringBase64Node { FInput = Streams(Texts), FInputLineBreaks = new Spread<bool>(LineBreaks), FInputConvert = new Spread<bool>(true), FOutput = new Spread<string>() };
	}

	Node002::VVVV.Nodes.StringBase64Node TextNode(params string[] Texts)
	{
		return new Node002::VVVV.Nodes.StringBase64Node { FInput = Streams(Texts), FInputFilename = new Spread<string>(""), FInputTick = new Spread<bool>(true), FOutput = new Spread<string>(), FLogger = this };
	}

	[Fact]
	public void ConvertTurnsEachStreamIntoBase64()
	{
		var Node = Base64Node(false, "hello", "");
		Node.Evaluate(2);
		Node.Evaluate(2); // a second frame reads the same streams again
		Assert.Equal(new[] { "aGVsbG8=", "" }, new[] { Node.FOutput[0], Node.FOutput[1] });
	}

	[Fact]
	public void LinebreaksSplitBase64Into76CharacterLines()
	{
		var Node = Base64Node(true, new string('x', 100));
		Node.Evaluate(1);
		// 100 bytes encode to 4 × ceil(100/3) = 136 characters, which split into a 76-character
		// line and a 60-character line.
		Assert.Equal(new[] { 76, 60 }, Node.FOutput[0].Split("\r\n").Select(l => l.Length));
	}

	[Fact]
	public void SliceWithConvertOffKeepsItsLastText()
	{
		var Node = Base64Node(false, "a", "b");
		Node.Evaluate(2);
		Node.FInput = Streams("c", "d");
		// Slice 0 has Convert off, so it keeps "YQ==" from "a". Slice 1 encodes the new "d" as
		// "ZA==".
		Node.FInputConvert = new Spread<bool>(false, true);
		Node.Evaluate(2);
		Assert.Equal(new[] { "YQ==", "ZA==" }, new[] { Node.FOutput[0], Node.FOutput[1] });
	}

	[Fact]
	public void TickOutputsEachStreamAsTextAndLogsItsLength()
	{
		var Node = TextNode("hello", "äb");
		Node.Evaluate(2);
		FLines.Clear();
		Node.Evaluate(2); // a second frame reads the same streams again
		Assert.Equal(new[] { "hello", "äb" }, new[] { Node.FOutput[0], Node.FOutput[1] });
		// Lengths count UTF-8 bytes, so "äb" gives 3, not 2. Each slice logs two lines.
		Assert.Equal(new[] { "InputLength 5", "5", "InputLength 3", "3" }, FLines);
	}

	[Fact]
	public void SliceWithTickOffKeepsItsLastText()
	{
		var Node = TextNode("a", "b");
		Node.Evaluate(2);
		Node.FInput = Streams("c", "d");
		// Tick is off on slice 1, so it keeps "b" even though its stream now holds "d".
		Node.FInputTick = new Spread<bool>(true, false);
		Node.Evaluate(2);
		Assert.Equal(new[] { "c", "b" }, new[] { Node.FOutput[0], Node.FOutput[1] });
	}
}
