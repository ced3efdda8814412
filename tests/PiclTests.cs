/*
 * Runs picl through its assembly entry point with Console.In and Console.Out swapped for in-memory
 * readers and writers, then checks the exit code, the captured output, the input left unread and
 * the clipboard. Run restores the console in a finally block and records the output and the unread
 * input even when the entry point throws. The last test calls ParseCommandLine directly to pin
 * down its grouping, case and unknown-option rules.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Xunit;

// The tests share one clipboard and one console.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace picl.Tests
{
	public class PiclTests
	{
		private static readonly string NL = Environment.NewLine;

		/// <summary>
		/// Both fields are overwritten by every Run, so a test must check them before its next call
		/// to Run.
		/// </summary>
		private string _output;
		private string _unread;

		// A standard input that fails when it is read.
		private class BrokenReader : TextReader
		{
			public override string ReadLine()
			{
				throw new IOException("read failed");
			}
		}

		private int Run(string input, params string[] args)
		{
			return Run(new StringReader(input), args);
		}

		// Runs picl through its own entry point; under Mono on X11 the clipboard stays in this process.
		private int Run(TextReader reader, params string[] args)
		{
			TextReader oldIn = Console.In;
			TextWriter oldOut = Console.Out;
			StringWriter writer = new StringWriter();
			Console.SetIn(reader);
			Console.SetOut(writer);
			try
			{
				// The args array is wrapped in an object[] so it reaches Main as its single
				// string[] parameter rather than as separate arguments; the cast expects Main to
				// return int.
				return (int)typeof(Picl).Assembly.EntryPoint.Invoke(null, new object[] {args});
			}
			finally
			{
				// Reading the rest of the input lets tests such as the -c and -n cases prove that
				// picl left stdin untouched.
				_unread = reader.ReadToEnd();
				Console.SetIn(oldIn);
				Console.SetOut(oldOut);
				_output = writer.ToString();
			}
		}

		[Fact]
		public void CopiesInputWithoutTheLastLineBreak()
		{
			Assert.Equal(0, Run("a\nb\n"));
			Assert.Equal("", _output);
			// With input "a\nb\n", the lines come back joined by Environment.NewLine as
			// "a"+NL+"b", and the final break is dropped.
			Assert.Equal("a" + NL + "b", Clipboard.GetText());

			// Empty input, or one blank line, leaves the clipboard empty.
			foreach(string input in new string[] {"", "\n"})
			{
				Clipboard.SetText("old");
				Assert.Equal(0, Run(input));
				Assert.False(Clipboard.ContainsText());
			}
		}

		[Fact]
		public void AppendPutsInputOnANewLine()
		{
			Clipboard.SetText("x");
			Assert.Equal(0, Run("y\n", "-a"));
			Assert.Equal("x" + NL + "y", Clipboard.GetText());

			Clipboard.Clear();
			Assert.Equal(0, Run("y\n", "-a"));
			Assert.Equal("y", Clipboard.GetText());
		}

		[Fact]
		public void ClearBeatsEveryOtherOption()
		{
			Clipboard.SetText("x");
			Assert.Equal(0, Run("in\n", "-c", "-a", "-n", "-o"));
			Assert.False(Clipboard.ContainsText());
			Assert.Equal("", _output);
			Assert.Equal("in\n", _unread);
		}

		[Fact]
		public void PrintsTheClipboard()
		{
			Clipboard.SetText("p" + NL + "q");
			// The printed clipboard gets one trailing line break, so an empty clipboard prints
			// only NL.
			Assert.Equal(0, Run("", "-n", "-o"));
			Assert.Equal("p" + NL + "q" + NL, _output);

			// Options ignore case; the clipboard is set before it is printed.
			Assert.Equal(0, Run("z\n", "-O"));
			Assert.Equal("z" + NL, _output);

			Clipboard.Clear();
			Assert.Equal(0, Run("", "-n", "-o"));
			Assert.Equal(NL, _output);
		}

		[Fact]
		public void NoInputLeavesTheClipboard()
		{
			Clipboard.SetText("keep");
			Assert.Equal(0, Run("new\n", "-n"));
			Assert.Equal("keep", Clipboard.GetText());
			Assert.Equal("", _output);
			Assert.Equal("new\n", _unread);
		}

		[Fact]
		public void HelpForQuestionMarkUnknownOptionAndPlainWord()
		{
			foreach(string arg in new string[] {"-?", "-x", "word"})
			{
				Assert.Equal(1, Run("", arg));
				// The version text is expected on the second line of the help output, at index 1
				// of the split.
				Assert.Equal("PICL ver 1.0.0", _output.Split(new string[] {NL}, StringSplitOptions.None)[1]);
			}
		}

		[Fact]
		public void ReadErrorIsReported()
		{
			Assert.Equal(1, Run(new BrokenReader(), "-o"));
			// The expected output is the exception type in parentheses followed by its message,
			// then a line holding 1.
			Assert.Equal("(tests)(System.IO.IOException) read failed" + NL + "1" + NL, _output);
		}

		[Fact]
		public void ParseCommandLineRules()
		{
			string[] established = {"a", "c"};
			// When the last argument is true, the grouped "-abc" is expected to give the single
			// key "A" in upper case.
			Hashtable ht = new ParseCommandLine(new string[] {"-abc"}, "-", established, true).Parse();
			Assert.Equal(new object[] {"A"}, new ArrayList(ht.Keys).ToArray());

			// A lone "-" makes UNESTABLISHED the only key, and the "-a" after it is not kept.
			ht = new ParseCommandLine(new string[] {"-", "-a"}, "-", established, true).Parse();
			Assert.Equal(new object[] {ParseCommandLine.UNESTABLISHED}, new ArrayList(ht.Keys).ToArray());

			// When the last argument is false, "a" keeps its case and "-C" does not match "c", so
			// it counts as unestablished.
			ht = new ParseCommandLine(new string[] {"-a", "-C"}, "-", established, false).Parse();
			Assert.True(ht.ContainsKey("a"));
			Assert.True(ht.ContainsKey(ParseCommandLine.UNESTABLISHED));
		}
	}
}
