/*
 * Turns each slice's input stream into a Base64 string when asked: Evaluate walks the spread and,
 * where Convert is set, reads the whole stream through BytestreamToArray and writes the text to
 * the matching output slice.
 */
#region usings
using System;
using System.ComponentModel.Composition;

using VVVV.PluginInterfaces.V1;
using VVVV.PluginInterfaces.V2;
using System.IO;


using VVVV.Core.Logging;
#endregion usings

namespace VVVV.Nodes
{
	#region PluginInfo
	[PluginInfo(Name = "Base64",
	            Category = "String",
	            Help = "Basic template with one string in/out",
	            Tags = "")]
	#endregion PluginInfo
	public class StringBase64Node : IPluginEvaluate
	{
		#region fields & pins
		[Input("File")]
		public ISpread<Stream> FInput;
		[Input("Add Linebreaks")]
		public ISpread<bool> FInputLineBreaks;
		[Input("Convert")]
		public ISpread<bool> FInputConvert;
		[Output("Output")]
		public ISpread<string> FOutput;

		[Import()]
		public ILogger FLogger;
		#endregion fields & pins

		//called when data for any output pin is requested
		public void Evaluate(int SpreadMax)
		{

			// The output is resized to SpreadMax each frame, but slices whose Convert flag is
			// false are not written here.
			FOutput.SliceCount = SpreadMax;
			for (int i = 0; i<SpreadMax; i++)
			{
				if (FInputConvert[i])
				{
					if (FInputLineBreaks[i])
					{
						// InsertLineBreaks breaks the Base64 text into lines of 76 characters.
						FOutput[i] = Convert.ToBase64String(BytestreamToArray(FInput[i]), Base64FormattingOptions.InsertLineBreaks);
					}
					else
					{
						FOutput[i] = Convert.ToBase64String(BytestreamToArray(FInput[i]));
					}
				}
			}
		}

		public static byte[] BytestreamToArray(Stream input)
		{
			byte[] ret;
			BinaryReader binReader = new System.IO.BinaryReader(input);
			// Reads the whole stream from its start, which the last frame's read left at its end.
			input.Position = 0;
			// ReadBytes takes an int count, so the long stream Length is cast down.
			ret = binReader.ReadBytes((Int32)input.Length);
			return ret;
		}
	}
}
