#region usings
using System;
using System.ComponentModel.Composition;
using System.IO;

using VVVV.PluginInterfaces.V1;
using VVVV.PluginInterfaces.V2;
using VVVV.Utils.VColor;
using VVVV.Utils.VMath;
using VVVV.NodeLoader;
using VVVV.Core.Logging;
using VVVV.Nodes;
#endregion usings

namespace VVVV.Nodes
{
	#region PluginInfo
	[PluginInfo(Name = "Base64", Category = "String", Help = "Basic template with one string in/out", Tags = "")]
	#endregion PluginInfo
	public class StringBase64Node : IPluginEvaluate

	{
		#region fields & pins
		[Input("File")]
		public ISpread<Stream> FInput;
		[Input("File Name")]
		public ISpread<string> FInputFilename;
		[Input("Tick")] 
		public ISpread<bool> FInputTick;
		[Output("Output")]
		public ISpread<string> FOutput;
		
		[Import()]
		public ILogger FLogger;

		#endregion fields & pins

		//called when data for any output pin is requested
		public void Evaluate(int SpreadMax)
		{
			// Slices with Tick false are not rewritten and keep their previous output text.
			FOutput.SliceCount = SpreadMax;
			
			for (int i = 0; i < SpreadMax; i++) 
			{
				if (FInputTick [i] == true) 
				{
					FLogger.Log (LogType.Debug, "InputLength " + FInput[i].Length.ToString());
					byte[] fileContent = BytestreamToArray (FInput [i]);
					FLogger.Log (LogType.Debug, fileContent.Length.ToString());
					// Encoding.Default depends on the machine's code page, so the same bytes can
					// decode differently per system.
					FOutput[i] = System.Text.Encoding.Default.GetString(fileContent);
				} 
			}
		}

		/// <summary>
		/// Reads the whole stream from its start, which the last frame's read left at its end; the count is
		/// cast to int, so streams over int.MaxValue bytes overflow the cast.
		/// </summary>
		public static byte[] BytestreamToArray (System.IO.Stream input) {
			//https://stackoverflow.com/questions/221925/creating-a-byte-array-from-a-stream
			
			BinaryReader breader = new BinaryReader (input);
			input.Position = 0;
			return breader.ReadBytes ((int)input.Length);
		}
	}
}
