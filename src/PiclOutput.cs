/*
 * Writes the clipboard's text plus a newline to the given writer, and disposes that writer when
 * finalized.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace picl
{
	public class PiclOutput
	{
		protected TextWriter _output;
		public PiclOutput()
		{
			_output = null;
		}
		public PiclOutput(TextWriter output)
		{
			_output = output;
		}
		~PiclOutput()
		{
			if(_output != null)
			{
				_output.Dispose();
			}
		}
		public virtual void Exec()
		{
			// With no clipboard text, a blank line goes to Console.Out, not to _output.
			if(Clipboard.ContainsText())
				_output.WriteLine(Clipboard.GetText());
			else
				Console.Out.WriteLine("");
		}
	}
}
