// Stand-in for vvvv's plug-in interfaces, which no registry serves: only the members that the nodes use,
// and the Spread that the host hands to the pins.
using System;
using System.Collections.Generic;

namespace VVVV.PluginInterfaces.V1
{
	public interface IPluginEvaluate
	{
		void Evaluate(int SpreadMax);
	}
}

namespace VVVV.PluginInterfaces.V2
{
	public class PluginInfoAttribute : Attribute
	{
		public string Name, Category, Help, Tags;
	}

	public class InputAttribute : Attribute
	{
		public InputAttribute(string Name) { }
	}

	public class OutputAttribute : Attribute
	{
		public OutputAttribute(string Name) { }
	}

	public interface ISpread<T>
	{
		int SliceCount { get; set; }
		T this[int Index] { get; set; }
	}

	// Slice i is slice i modulo SliceCount.
	public class Spread<T> : ISpread<T>
	{
		List<T> FSlices;

		public Spread(params T[] Slices) { FSlices = new List<T>(Slices); }

		public int SliceCount
		{
			get { return FSlices.Count; }
			set
			{
				while (FSlices.Count < value) FSlices.Add(default(T));
				FSlices.RemoveRange(value, FSlices.Count - value);
			}
		}

		public T this[int Index]
		{
			get { return FSlices[Index % FSlices.Count]; }
			set { FSlices[Index % FSlices.Count] = value; }
		}
	}
}

namespace VVVV.Core.Logging
{
	public enum LogType { Debug }

	public interface ILogger
	{
		void Log(LogType Type, string Message);
	}
}
